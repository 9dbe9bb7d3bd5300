/*
 * Each enable stops the animation and replays it after delay seconds; entering the trigger stops
 * it.
 */
using UnityEngine;
using System.Collections;

public class Trap02Controller : MonoBehaviour {

	public float delay; // animation delay;

	void OnTriggerEnter()
	{
		animation.Stop();
	}

	void OnEnable()
	{
		StartCoroutine(PlayAnimation());
	}

	IEnumerator PlayAnimation()
	{
		animation.Stop();
		yield return new WaitForSeconds(delay);
		animation.Play();
	}
}
