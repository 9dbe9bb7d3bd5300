using UnityEngine;

/// <summary>
/// Spins slowly about its forward axis at a speed chosen again on every enable.
/// </summary>
public class SkillRotate : MonoBehaviour {
	
	Transform tr;
	float rotSpeed;
	
	void Awake () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		tr.RotateAround(transform.forward, Time.deltaTime*rotSpeed);
	}

	void OnEnable()
	{
		rotSpeed = Random.Range(0.3f, 0.7f);
	}
}
