/*
 * Drives the player's particle effects: a burst on hit, random dust while sliding or shifting on
 * the ground, and a landing puff from an emitter that tracks this object.
 */
using UnityEngine;

public class DeadFXController : MonoBehaviour {
	
	public static DeadFXController self;
	public ParticleSystem hitParticle;
	public ParticleEmitter fallGroundEffectEmitter;
	private Vector3 fallPosition;
	public ParticleEmitter shiftEffectEmitter;
	public ParticleEmitter slideEffectEmitter;
	
	void Awake(){
		self=this;
	}
	void Update () {
		
		if(Player.self.isOnGround()){
			// Height only updates while grounded, so in the air the emitter stays one unit along
			// this object's up axis above the last ground point.
			fallPosition=transform.position+transform.up;
		}
		fallPosition.z=transform.position.z;
		fallPosition.x=transform.position.x;
		fallGroundEffectEmitter.transform.position=fallPosition;
	}
	
	public void OnHit(){
		hitParticle.Emit(50);
	}
	
	public void Sliding(){
		// Random.Range(0,100) gives 0..99, so half the calls emit nothing; the rest emit 1 to 3
		// particles.
		if(!Player.self.isOnGround()|| Random.Range(0,100)<50 ) 
			return ;
		slideEffectEmitter.Emit(Random.Range(1,4));
	}
	
	public void Shifting(){
		if(!Player.self.isOnGround() || Random.Range(0,100)<50 ) 
			return ;
		shiftEffectEmitter.Emit(Random.Range(1,4));
	}
	
	public void OnJump(){
		fallGroundEffectEmitter.Emit(30);
	}
}
