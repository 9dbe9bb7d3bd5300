/*
 * Pushes the ragdoll with the player's deathForce every frame for 0.3 s after enabling.
 */
using UnityEngine;

public class RagdollController : MonoBehaviour {

	public Rigidbody rig;
	private float forceTime=0;
	void Update () {
		if(forceTime<0)
			return ;
		
		forceTime-=Time.deltaTime;
		
		rig.AddForce(Player.self.deathForce);
	}
	
	void OnEnable(){
		forceTime=0.3f;
	}
}
