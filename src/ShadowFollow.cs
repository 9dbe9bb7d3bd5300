/*
 * Copies the followed transform's x and z each frame, keeping its own height; unset, it follows
 * itself.
 */
using UnityEngine;

public class ShadowFollow : MonoBehaviour {

	public Transform followTrans;
	private Transform tr;
	private Vector3 pos;
	void Awake () {
		tr=transform;
		if(followTrans==null)
			followTrans=tr;
	}
	
	void Update () {
		pos=tr.position;
		pos.x=followTrans.position.x;
		pos.z=followTrans.position.z;
		tr.position=pos;
	}
}
