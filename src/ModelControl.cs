/*
 * Plays the character's named animation clips with matching sounds on request, stopping the run
 * loop for jumps and slides, and swaps the model for a spawned ragdoll on death and back again.
 */
using UnityEngine;

public class ModelControl : MonoBehaviour {

	public  string runName;
	public  string jumpName;
	public  string slideName;
    public  string skateName;
    public  string idleName;
    public  string cheerName;
	
	
	public AudioSource hitWallSound,slideSound,fallSound,runSound,jumpSound;
		
	public GameObject ragdollPrefab;
	GameObject ragdoll;

	public Animation ani;
	
	
	void Awake () {
		
		ani[runName].speed=1.2f;
		// ClampForever holds the jump's last frame until another clip plays, so a long airtime
		// does not loop the jump.
		ani[jumpName].wrapMode=WrapMode.ClampForever;
		ani[jumpName].speed=0.7f;
	}
		
	void Update(){
		if(Player.self.gameState==GameState.levelEnd){
			Cheer();
		}
	}
	
	public void playRun(){
		ani.Play(runName);
		
		if(!runSound.isPlaying){
			runSound.Play();
		}
	}
	
	public void playJump(){
		ani.Play(jumpName);
		
		if(runSound.isPlaying){
			runSound.Stop();
		}
	}
	
	public void playSlide(){
		ani.Play(slideName);
		
		if(runSound.isPlaying){
			runSound.Stop();
		}
		
		if(!slideSound.isPlaying){
			slideSound.Play();
		}
	}
	public void Cheer(){
		ani.Play(cheerName);
	}
    public void playSkate()
    {
        ani.Play(skateName);
    }
    public void playIdle()
    {
        ani.Play(idleName);
    }
	public void StopPlay(){
		ani.Stop();
	}
	
	public void HitWallSound(){
		if(hitWallSound.isPlaying){
			return;
		}
		hitWallSound.Play();
	}
	
	public void JumpSound(){
		jumpSound.Play();
	}
	
	public void FallSound(){
		if(!fallSound.isPlaying){
			fallSound.Play();
		}
	}
	
	public void EnableRagdoll(){
		// The model hides before the prefab check, so with no prefab it just vanishes until
		// DisableRagdoll shows it again.
		gameObject.SetActive(false);
		if(ragdollPrefab==null)
			return;
		ragdoll = Instantiate(ragdollPrefab,transform.position,transform.rotation)as GameObject;
	}
	
	public void DisableRagdoll(){
		gameObject.SetActive(true);
		playIdle();
		if(ragdoll!=null){
			Destroy(ragdoll);
			ragdoll=null;
		}
	}
    
}
