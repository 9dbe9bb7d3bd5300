/*
 * Drives the camera: until StartRun it circles a spline path looking at wanderTarget, then
 * FixedUpdate eases height, distance and side offset toward the level's CameraAttribute and trails
 * the player. LateUpdate blends fog, background colour and far plane toward that attribute every
 * frame.
 */
using UnityEngine;

public class smoothfollow : MonoBehaviour {
	
	public static smoothfollow self;
	
	public CameraAttribute attribute1;
	public CameraAttribute attribute2;
	public CameraAttribute attribute3;
	public CameraAttribute attribute4;
	public CameraAttribute forestAttribute;
	public CameraAttribute curAttribute;
	
	public bool iflook;
	public float wanderSpeed = 0.05f;
	 
	public SplineController pathController;
	public Transform wanderTarget;
	private bool isWander;
	private float wanderTime;
	public Transform positionTrans;
	
	private Transform target;
	private Transform tr;
		
	private float curHeight = 0.0f;
	private float curDistance = 0.0f;
	private float curShift=0.0f;
	
    private float curFogStart =0f;
    private float curFogEnd = 0f;
	private float curCameraFar = 0f;
    private Color curFogColor;
	private Color curBackgroundColor; 
	
	public float fogSpeed;
	
	public float targetShift;
	
	private float wantedHeight;
	private float currentHeight;
	
	public BloomAndLensFlares[] bloomComps;
	
	private int curLevel;
	
	void Awake() {
		self = this;
		tr=transform;
		// Every listed bloom component is destroyed as soon as the camera wakes.
		for(int i=0;i<bloomComps.Length;i++){
			Destroy(bloomComps[i]);
		}
	}
	
	void Start () {
		target = Player.self.transform;
		
		Reset();
	}
	
	private Vector3 lookPosition;
	public Vector3 lookVector;
	
	void LateUpdate(){
		if(isWander){
			// wanderTime wraps to 0..1, so the default 0.05 per second loops the path every 20 s.
			wanderTime+=Time.deltaTime*wanderSpeed;
			tr.position=pathController.getPoint(Mathf.Repeat(wanderTime,1));
			lookPosition=target.position;
			tr.LookAt(wanderTarget);
		}
		
		// Each value closes deltaTime*fogSpeed of its gap per frame, easing in exponentially; the
		// far plane moves five times faster.
		curFogStart=Mathf.Lerp(curFogStart,curAttribute.fogStart,Time.deltaTime*fogSpeed);
        curFogEnd=Mathf.Lerp(curFogEnd,curAttribute.fogEnd,Time.deltaTime*fogSpeed); 
        curFogColor= Color.Lerp(curFogColor,curAttribute.fogColor,Time.deltaTime*fogSpeed); 
		curBackgroundColor=Color.Lerp(curBackgroundColor,curAttribute.backgroudColor,Time.deltaTime*fogSpeed);
		
		curCameraFar=Mathf.Lerp(curCameraFar,curAttribute.cameraFarValue,Time.deltaTime*5f*fogSpeed);
		
        RenderSettings.fogStartDistance=curFogStart;
        RenderSettings.fogEndDistance=curFogEnd; 
        RenderSettings.fogColor=curFogColor; 
		camera.backgroundColor=curBackgroundColor;
		camera.farClipPlane= curCameraFar;
	}
	
	void FixedUpdate () {
		if(iflook){
			if(Player.self.gameState==GameState.levelEnd){
				curHeight=Mathf.Lerp(curHeight,curAttribute.levelEndHeight,Time.deltaTime*5);
			}else if(Player.self.downLastTime>0){
				curHeight=Mathf.Lerp(curHeight,curAttribute.slideHeight,Time.deltaTime*5);
			}else{
				curHeight=Mathf.Lerp(curHeight,curAttribute.height,Time.deltaTime*5);
			}
			curDistance = Mathf.Lerp(curDistance,curAttribute.distance,Time.deltaTime*5);			
			curShift=Mathf.Lerp(curShift,targetShift,Time.deltaTime*5);
			NormalFollow();
		}
		
		
		
	}
	
	void NormalFollow(){
		
		// During a jump wantedHeight keeps its pre-jump value, and the height only follows it
		// while wantedHeight minus the player's y exceeds currentHeight; otherwise currentHeight
		// is held.
		if(!Player.self.doingJump){
			wantedHeight = target.position.y +curHeight;
			currentHeight = tr.position.y;
			currentHeight = Mathf.Lerp(currentHeight,wantedHeight,curAttribute.heightDamping*Time.deltaTime);
		}else if(wantedHeight-target.position.y>currentHeight){
			currentHeight = tr.position.y;
			currentHeight = Mathf.Lerp(currentHeight,wantedHeight,curAttribute.heightDamping*Time.deltaTime);
		}
		
		// The goal sits curDistance behind and curShift right of the player at that height; the
		// camera covers 10×deltaTime of the gap, about 20% at a 0.02 s step.
		Vector3 wantedPosition =  target.position;      
		wantedPosition -= target.forward * (curDistance);
		wantedPosition += target.right*curShift;
		wantedPosition=new Vector3(wantedPosition.x, currentHeight , wantedPosition.z);
		
	
		tr.position = Vector3.Lerp(tr.position,wantedPosition,Time.deltaTime*10);
		
		//        Rotation   
		transform.forward=Vector3.Slerp(transform.forward,target.forward+lookVector,Time.deltaTime*curAttribute.rotationDamping);
	}
	

	/// <summary>
	/// Levels 1 to 4 pick attribute1..attribute4 and any other number forestAttribute; the level
	/// and the attribute's jumpSpeed are pushed into Player.
	/// </summary>
	public void SetCurAttribute(int _level){
		curLevel=_level;
		Player.self.curLevel=curLevel;
		switch(_level){
		case 1:
			curAttribute=attribute1;
			break;
		case 2:
			curAttribute=attribute2;
			break;
		case 3:
			curAttribute=attribute3;
			break;
		case 4:
			curAttribute=attribute4;
			break;
		default:
			curAttribute=forestAttribute;
			break;
		}	
		if(bloomComps[0]!=null){
			bloomComps[0].bloomIntensity=curAttribute.bloomIntensity;
		}
		targetShift=0;
		Player.self.jumpSpeed=curAttribute.jumpSpeed;
	}
	
	public void Reset(){
		iflook = false;
		isWander=true;
		wanderTime=0;
		SetCurAttribute(1);
		// Size and render values are snapped, not blended, so wandering starts at level 1 settings
		// at once.
		curHeight=curAttribute.height;
		curDistance = curAttribute.distance;	
		
        curFogStart=curAttribute.fogStart;
        curFogEnd=curAttribute.fogEnd;
        curFogColor=curAttribute.fogColor;
		curBackgroundColor=curAttribute.backgroudColor;
		curCameraFar=curAttribute.cameraFarValue;
		
	}
	
	/// <summary>
	/// Switches to following, reloads the player's control settings and sets it from pause to
	/// normal.
	/// </summary>
	public void StartRun(){
		target=Player.self.transform;
		iflook=true;
		isWander=false;
		Player.self.InitControl();
		Player.self.gameState=GameState.normal;
		AudioPlayer.self.GameMusic();
	}
		
}
