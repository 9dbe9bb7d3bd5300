/*
 * Destroys its game object as soon as this component or object is disabled.
 */
using UnityEngine;

public class EatenCoinController : MonoBehaviour {
	
	void OnDisable()
	{
		Destroy(gameObject);
	}
}
