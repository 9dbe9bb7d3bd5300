/*
 * Slides the object from fromTrans to toTrans when enabled, then hides itself and calls
 * AudioPlayer's RewardLife.
 */
using UnityEngine;
using System.Collections;

public class ResurrectSprite : MonoBehaviour {
	public Transform fromTrans;
	public Transform toTrans;
	public float speed = 0.5f;
	void OnEnable() {
		StartCoroutine(Move());
	}

	IEnumerator Move() {
		float time = 0;
		while (time <= 1) {
			// With speed 0.5 the move takes about two seconds of scaled time.
			time += Time.deltaTime * speed;
			transform.position = Vector3.Lerp(fromTrans.position, toTrans.position, time);
			yield return 1;
		}
		gameObject.SetActive(false);

		AudioPlayer.self.RewardLife();
	}
}
