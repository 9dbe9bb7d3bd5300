using UnityEngine;

/// <summary>
/// Spins at a fixed, Inspector-set speed about the local up axis.
/// </summary>
public class Rotate1 : MonoBehaviour {
	
	public float rotSpeed = 1f;
	
	// Update is called once per frame
	void Update () {
		transform.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
	}
}
