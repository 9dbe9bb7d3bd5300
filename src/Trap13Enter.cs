/*
 * Like Trap02Controller: each enable replays the animation after delay seconds, and entering the
 * trigger stops it.
 */
using UnityEngine;
using System.Collections;

public class Trap13Enter : MonoBehaviour {

	public float delay;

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
