/*
 * Moves the runner each physics step through a CharacterController: FixedUpdate runs power-up
 * timers, then NormalRun sets forward speed and applies turn, jump, lane shift, slide and
 * animation from the one gesture stored since the last step, which is then cleared. Lateral
 * position is a signed offset from a pivot along a right axis, re-based at each turn box. Forward
 * progress feeds distance and score; three stalled steps while canHit count as a wall hit and call
 * Dead.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public enum TurnType{none,left,right,both,turned}
	
	CharacterController controller;
		
	public static Player self;
		public GameState gameState;
	public float m_rotationSpeed = 10;
	public float m_shiftSpeed = 400f;
	public float moveSpeed = 15.0f;
	public float accelerationLastTime;
	public float magnetLastTime;
	public float invincibleLastTime;
	public float sensorSpeed;
	public float minSpeed;
	public float maxSpeed;
	public float playDamping = 0.015f;
	private float jumpTime;
	
	private Vector3 moveDirection=Vector3.forward;
	public float m_accelerationSpeed;
	public float jumpSpeed=1000;
	public float jumpGravity=-500;
	
	public float downLastTime;
	
	
	public bool canHit;
	public bool canRun;
	
	public float playTime = 0;
	private float doingJumpTime;
	private bool canJump;
	public bool doingJump;
	public Transform m_headTransform;
	
	private Vector3 forwardDirection;
	public Transform m_curRoad;
	
	private int turnDirection;
	private bool canTurn;
	private TurnType turnType;
	private float turnDelayTime;
	private Transform turnTrans;
	
	private Vector3 motion;
	private Transform tr;
	public Transform rolesTrans;
	public GameObject invincibleObj;
	public GameObject magnetObj;
	public Transform startRoad;
	private Transform reviveTrans;
	
    private Gesture m_gestureId = Gesture.none;

	private ModelControl modelControl;
	
	private Quaternion targetRot;
	
	private Vector3 initLocation;
	private Quaternion initRotation;
	
	public PlayerAttribute attribute;
	public int curLevel;
	
	void Awake(){
		self=this;
		controller=GetComponent<CharacterController>();
		modelControl=rolesTrans.GetComponent<ModelControl>();
		tr=transform;
		attribute=new PlayerAttribute();
		initLocation=tr.position;
		initRotation=tr.rotation;
		
		preLocation=tr.position;
		
		targetRot=tr.rotation;
	}
	
	void Start () {
		Init();
	}
	
	void FixedUpdate () {
		// Paused, dead, frozen or finished: timers still tick and any queued gesture is dropped so
		// it cannot fire on resume.
		if(gameState==GameState.pause||gameState==GameState.dead||Time.timeScale==0||gameState==GameState.levelEnd){
			m_gestureId = Gesture.none;
			applyState();
			return;
		}
		
		applyState();
		NormalRun();
		m_gestureId = Gesture.none;
	}

	public float normalLookHeight;
	
	public Vector3 deathForce;
	
	public float normalShift;
	private float normalTargetShift;
	public float normalShiftGear;
	public float normalMaxShift=10;
	private int normalShiftMaxGear=1;
    private Vector3 normalShiftPivot;
    private Vector3 normalShiftRight;

	public Vector3 cameraLookPoint;
	
	void NormalRun(){
		
		// Idle jogs at 40% of moveSpeed and a boost uses m_accelerationSpeed; otherwise moveSpeed
		// ramps from minSpeed to maxSpeed as playTime grows by playDamping per second, so at 0.015
		// it peaks after about 67 s of unboosted running, and level 3 adds 20.
		if(gameState==GameState.idle)
			moveDirection.z = moveSpeed*0.4f;
		else
			if(accelerationLastTime>0){
			  moveDirection.z = m_accelerationSpeed;
			}else{
				moveDirection.z = moveSpeed;
			    if(curLevel==3) moveDirection.z+=20;
				playTime += Time.deltaTime*playDamping;
				moveSpeed = Mathf.Lerp(minSpeed, maxSpeed, playTime);
			}
		
		// Landing ends a jump with a dust puff; only while grounded does the body ease toward
		// forwardDirection, which is how a chosen turn actually rotates it.
		if(controller.isGrounded){
			if(doingJump){
				doingJump=false;
				DeadFXController.self.OnJump();
			}
			normalLookHeight= m_headTransform.position.y;
			moveDirection.y = 0;
			targetRot=Quaternion.LookRotation(forwardDirection,Vector3.up);			
			tr.rotation=Quaternion.Lerp(tr.rotation,targetRot,m_rotationSpeed*Time.deltaTime);
		}
		
		applyTurn();
		applyJump();
		applyShift();
		applyDown();
		applyAnimation();

		
		// moveDirection is local: x is lane correction, y vertical speed, z forward speed, turned
		// here into this step's world displacement.
		motion=tr.TransformDirection(moveDirection)*Time.deltaTime;
		
		if(canRun){				
			calcMotion();
			controller.Move(motion);
			normalShift = Vector3.Dot(transform.position - normalShiftPivot, normalShiftRight);
		}
	}

	void OnTriggerEnter(Collider other){
		if(gameState==GameState.pause||gameState==GameState.dead||Time.timeScale==0){
			return;
		}
		
		// A turn box opens a one-second turn window; its name sets which sides are allowed, and
		// any name other than the two listed counts as right-only.
		if(other.CompareTag("turn box")){
			if(other.name.Equals("turn_both")){
                turnType = TurnType.both;
			}else if(other.name.Equals("turn_left")){
                turnType = TurnType.left;
			}else{
				turnType = TurnType.right;
			}
			turnTrans=other.transform;
			turnDelayTime=1;
			return ;
		}
	}
	
	void applyState(){		
		magnetLastTime-=Time.deltaTime;
		accelerationLastTime-=Time.deltaTime;
		invincibleLastTime-=Time.deltaTime;
		invincibleObj.SetActive(invincibleLastTime>0);
		magnetObj.SetActive(magnetLastTime>0);
	}
	
	private int currentControl;
	
    private float sensitive;
	
	public bool sensorTest;
	void applyShift(){
		// Lateral speed is proportional to the remaining gap: gap 10, m_shiftSpeed 400 and a 0.02
		// s step give 80 per second, so 1.6 units this step.
		moveDirection.x=(normalTargetShift-normalShift)*m_shiftSpeed*Time.deltaTime;
		// While a turn window is open, swipes are left to applyTurn and the lane target stays put.
		if(turnType!=TurnType.none)
			return ;
		if(currentControl==0 && !sensorTest){
			if(m_gestureId==Gesture.left){
				normalShiftGear--;
			}else if(m_gestureId==Gesture.right){
				normalShiftGear++;
			}
		}else{
			// Tilt, clamped to ±0.3, nudges the gear continuously, scaled by sensorSpeed and
			// sensitive; swipes above step it one lane.
			float value=Mathf.Clamp(Input.acceleration.x,-0.3f,0.3f);
			normalShiftGear+=value*sensorSpeed*sensitive*Time.deltaTime;
		}
		// Gears span -1..1, so swipes target -normalMaxShift, 0 or +normalMaxShift, while tilt can
		// rest anywhere between.
		normalShiftGear=Mathf.Clamp(normalShiftGear,-normalShiftMaxGear,normalShiftMaxGear);
		normalTargetShift=normalShiftGear*normalMaxShift;
        if (Mathf.Abs(normalTargetShift - normalShift) > 0.5f)
            DeadFXController.self.Shifting();
	}
		
	/// <summary>
	/// An up swipe is buffered for 0.2 s, so one made just before landing still jumps once
	/// grounded; a down swipe mid-jump is discarded so no slide starts in the air.
	/// </summary>
	void applyJump(){
		if(controller.isGrounded){
			canJump=true;
		}
		if(m_gestureId==Gesture.up){
			doingJumpTime=0.2f;
		}
		if(m_gestureId==Gesture.down && doingJump)
			m_gestureId=Gesture.none;
		if(canJump && doingJumpTime>0){
			//Player Jump
			moveDirection.y=jumpSpeed;
			m_gestureId=Gesture.none;
			doingJumpTime=-1;
			jumpTime=0;
			canJump=false;
			doingJump=true;
			modelControl.StopPlay();
			modelControl.JumpSound();	
			downLastTime=-1;
		}
		doingJumpTime-=Time.deltaTime;
		// Jump speed follows jumpSpeed + jumpGravity*t, so the defaults 1000 and -500 rise for 2
		// s; other airtime accumulates gravity and ground contact zeroes it.
		if(doingJump){
			jumpTime+=Time.deltaTime;
			moveDirection.y=jumpSpeed+jumpGravity*jumpTime;
		}else if(!controller.isGrounded){
			moveDirection.y+=jumpGravity*Time.deltaTime;
		}else{
			moveDirection.y=0;
		}
	}
	
	/// <summary>
	/// Within the open window the last allowed swipe picks a side; the turn then points
	/// forwardDirection along the player's current right or left axis.
	/// </summary>
	void applyTurn(){
		if(turnType==TurnType.none)
			return ;
		
		// A left-only box ignores a right gesture and a right-only box a left one.
		if(m_gestureId==Gesture.left && turnType!=TurnType.right){
			turnDirection=-1;
		}else if(m_gestureId==Gesture.right && turnType!=TurnType.left){
			turnDirection=1;
		}
		
		// When the window closes, a direction chosen too late is dropped with it.
		if(turnDelayTime>0){
			turnDelayTime-=Time.deltaTime;
		}else{
			turnType=TurnType.none;
			turnDirection=0;
		}
		
		if(turnDirection!=0 ){
			// No turn is made once the player is more than normalMaxShift past the turn point
			// along its forward axis; the chosen direction is kept until the window closes.
			if(Vector3.Dot(tr.position-turnTrans.position,turnTrans.forward)>normalMaxShift){
				return ;
			}
			SetForwardDirection(tr.right*turnDirection);
			turnDirection=0;
			turnType=TurnType.none;
			m_gestureId=Gesture.none;
			// The new right axis is up × forward, and reShift snaps the gear to the lane the
			// player already holds relative to the box.
			SetNormalShiftPivot(turnTrans.position,Vector3.Cross(Vector3.up,forwardDirection),true);
		}
	}
	
	void applyDown(){
		// A down swipe starts a one-second slide only when none is running, and is consumed so it
		// acts once.
		if(m_gestureId==Gesture.down && downLastTime<0){
			m_gestureId=Gesture.none;
			downLastTime=1;
			modelControl.playSlide();
		}
	}
	
	void applyAnimation(){
		// Clip priority is slide, jump, boost skate, then grounded run; a fall without a jump
		// keeps the current clip.
		if(downLastTime>0){
			downLastTime-=Time.deltaTime;
            DeadFXController.self.Sliding();
		}else if(doingJump){
			modelControl.playJump();
		}else if(accelerationLastTime>0){
            modelControl.playSkate();
        }else if(controller.isGrounded){
			modelControl.playRun();
		}	
	}
	Vector3 preLocation;
	int cantMoveCount=0;
	
	/// <summary>
	/// Progress is the displacement since the last call projected on facing. With canHit, three
	/// consecutive steps under 0.1 forward units count as a wall hit; otherwise distance and score
	/// each grow by progress × deltaTime × moveSpeed.
	/// </summary>
	void calcMotion(){
		if(gameState!=GameState.normal)
			return ;
		Vector3 distanceVec=tr.position-preLocation;
		preLocation=tr.position;
		float dirDis=Vector3.Dot(tr.forward,distanceVec);
		if(canHit && dirDis<0.1f){
			cantMoveCount++;
			if(cantMoveCount>=3){
				Dead(true);
				DeadFXController.self.OnHit();
				cantMoveCount=0;
			}
		}else{
			attribute.CurDistance+=dirDis*Time.deltaTime*moveSpeed;
			attribute.CurScore+=dirDis*Time.deltaTime*moveSpeed;
			cantMoveCount=0;
		}
	}
	
	public void FallDead(){
		modelControl.FallSound();
	}
	
	public void ChangeClothes(int index){
	}
	
	public void Dead(bool _isHitWall){	
		// Calls after death are ignored. When Data.self.Tutorial is false the player is revived at
		// once at the TutorialTrigger; otherwise the fail panel is shown.
		if(gameState==GameState.dead)
			return ;
		if(_isHitWall)
			modelControl.HitWallSound();
		else
			modelControl.FallSound();
		gameState=GameState.dead;
		invincibleLastTime=-1;
		magnetLastTime=-1;
		modelControl.EnableRagdoll();
		
		if(!Data.self.Tutorial){ 
			reviveTrans=TutorialTrigger.self.transform;
			TutorialTrigger.self.OnRevive();
			Revive();
		}else{
            PanelManager.self.ShowFail();
		}	
	}
	
	/// <summary>
	/// Moves to reviveTrans or the spawn point, grants 5 s of invincibility and clears lane, turn,
	/// jump, slide and boost state.
	/// </summary>
	public void Revive(){
		Debug.Log("revive");
		modelControl.DisableRagdoll();
		if(reviveTrans==null){
			tr.position=initLocation;
			tr.rotation=initRotation;
		}else{
			tr.position=reviveTrans.position;
			tr.rotation=reviveTrans.rotation;
		}
		preLocation=tr.position;
		invincibleLastTime=5;
		forwardDirection=tr.forward;
		normalShift=0;
		normalShiftGear=0;
		normalTargetShift=0;
		accelerationLastTime=-1;
		magnetLastTime=-1;
        doingJumpTime = -1;
		downLastTime=-1;
		turnDirection=0;
		turnType=TurnType.none;
		m_gestureId=Gesture.none;
		if(Data.self.Tutorial)
			RunningPanel.self.Revive();
		else {
            ChallengeRunningPanel.self.Revive();
        }
	}
	
	/// <summary>
	/// Adds the run's coins to totals, raises records that were beaten and counts one play;
	/// distance and score are truncated to ints.
	/// </summary>
	public void checkMission(){
		Data.self.Coin+=attribute.CurCoin;
		if(Data.self.MaxCoin<attribute.CurCoin){
			Data.self.MaxCoin=attribute.CurCoin;
		}
		if(Data.self.MaxDistance<attribute.CurDistance){
			Data.self.MaxDistance=(int)attribute.CurDistance;
		}
		if(Data.self.MaxScore<attribute.CurScore){
			Data.self.MaxScore=(int)attribute.CurScore;
		}
		Data.self.PlayTime++;
		Data.self.TotalCoin+=attribute.CurCoin;
		Data.self.TotalDistance+=(int)attribute.CurDistance;
        PlayServiceManager.self.SubmitScore("LEADERBOARD_ID_PLACEHOLDER",(int)attribute.CurScore);
        PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
	}
	
	public void SetGestureId(Gesture _gesture){
		if(gameState==GameState.dead ||gameState==GameState.pause){
			return ;
		}
		m_gestureId=_gesture;
	}
	
	public void SetForwardDirection(Vector3 forward){
		forwardDirection=forward;
	}
	
	public Vector3 GetForwardDirection(){
		return forwardDirection;
	}
	public bool isOnGround(){
		return controller.isGrounded;
	}
	
	public void activeMagnetMode(){
		magnetLastTime=9;
	}
	
	public void activeInvincibleMode(){
		invincibleLastTime=9;
	}
	
	public void Restart(){
		Time.timeScale=1;
		InitPlayerLocation();
		
		if (startRoad.gameObject.activeSelf) {
            startRoad.gameObject.SetActive(false);
		}
		startRoad.gameObject.SetActive(true);
		
		smoothfollow.self.Reset();
		Init();
	}
	
	/// <summary>
	/// Leaves the player paused at its current transform with no power-ups and the centre lane;
	/// smoothfollow.StartRun later sets normal.
	/// </summary>
	public void Init(){		
		canHit=false;

		curLevel = 1;
		playTime = 0;
		accelerationLastTime=-1;
		magnetLastTime=-1;
        doingJumpTime = -1;
		downLastTime=-1;
		turnDirection=0;
		turnType=TurnType.none;
		m_gestureId=Gesture.none;
		normalShift=0;
		normalShiftGear=0;
		normalTargetShift=0;
		currentControl=Data.self.CurrentControl;
		sensitive=Data.self.Sensitive;
		reviveTrans=null;
		
		invincibleObj.SetActive(false);
		magnetObj.SetActive(false);		
		
		SetForwardDirection(tr.forward);
		
		gameState=GameState.pause;
		
		controller.enabled=true;
		
		//Animation play idle
		modelControl.DisableRagdoll();
		
		SetNormalShiftPivot(tr.position,tr.right,false);
	}
	
	public void InitControl(){
		currentControl=Data.self.CurrentControl;
		sensitive=Data.self.Sensitive;
	}
	
	public void InitPlayerLocation(){
		tr.position=initLocation;
		tr.rotation=initRotation;
		preLocation=tr.position;
	}
	
	
	/// <summary>
	/// With reShift, an offset under half of normalMaxShift picks the centre gear, else ±1:
	/// normalMaxShift 10 and offset -7 give gear -1.
	/// </summary>
	public void SetNormalShiftPivot(Vector3 pt, Vector3 rt, bool reShift) {
		this.normalShiftPivot = pt;
		this.normalShiftRight = rt;
		this.normalShift = Vector3.Dot(transform.position - this.normalShiftPivot, this.normalShiftRight);
		if (!reShift) {
			return;
		}
		if (Mathf.Abs(normalShift) < normalMaxShift/2) {
            normalShiftGear = 0;
        } else {
			this.normalShiftGear = (int)Mathf.Sign(this.normalShift);
        }
	}
	
	/// <summary>
	/// A transform with children revives the player at its first child.
	/// </summary>
	public void SetReviveTrans(Transform trans){
		if(trans.childCount>0){
			reviveTrans=trans.GetChild(0);
		}else{
			reviveTrans=trans;
		}
	}
	
	void OnEnable(){
		self=this;
	}
}
