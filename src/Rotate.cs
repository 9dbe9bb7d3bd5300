using UnityEngine;

/// <summary>
/// Spins about the local up axis at a speed picked again on every enable.
/// </summary>
public class Rotate : MonoBehaviour {
	
	Transform tr;
	float rotSpeed;
		
	void Awake () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		tr.RotateAroundLocal(Vector3.up, Time.deltaTime*rotSpeed);
	}

	void OnEnable()
	{
		// A random speed each time, so pooled items do not spin in step.
		rotSpeed = Random.Range(4f, 6f);
	}
}
