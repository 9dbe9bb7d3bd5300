// Stand-in for NGUI's tweens: a value moves from `from` to `to` over `duration` seconds, frame by
// frame. TweenColor drives its own color, TweenScale its object's localScale.
using UnityEngine;

public abstract class UITweener<V> : MonoBehaviour
{
	public float duration = 1;
	public V from, to;
	float factor;
	bool forward = true;

	/// <summary>Back to the start of the forward run.</summary>
	public void Reset()
	{
		factor = 0;
		Sample(0);
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	protected static T Begin<T>(GameObject go, float duration, V from, V to) where T : UITweener<V>
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.from = from;
		tween.to = to;
		tween.factor = 0;
		tween.forward = true;
		tween.enabled = true;
		tween.Sample(0);
		return tween;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		Sample(forward ? factor : 1 - factor);
		if (factor >= 1) enabled = false;
	}

	protected abstract void Sample(float t);
}

public class TweenColor : UITweener<Color>
{
	public Color color;

	public static TweenColor Begin(GameObject go, float duration, Color from, Color to) => Begin<TweenColor>(go, duration, from, to);

	protected override void Sample(float t) => color = Color.Lerp(from, to, t);
}

public class TweenScale : UITweener<Vector3>
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 from, Vector3 to) => Begin<TweenScale>(go, duration, from, to);

	protected override void Sample(float t) => transform.localScale = Vector3.Lerp(from, to, t);
}
