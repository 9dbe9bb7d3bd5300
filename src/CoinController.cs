/*
 * Each activation moves coinBody back to the parent's origin, unrotated, and shows it.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {

	public Transform coinBody;

	void OnEnable()
	{
		coinBody.localPosition = Vector3.zero;
		coinBody.localRotation = Quaternion.identity;
		coinBody.gameObject.SetActive(true);
	}
}
