/*
 * Builds every scene in code. Register maps each scene name to a builder that Engine runs when
 * that scene loads: MainScene, the tutorial, and one Level closure per entry of levelNames.
 * MainScene creates things in dependency order: audio sources, inactive road templates, the pool
 * and managers that hold those templates, the player, the game manager, the camera, and then the
 * UI via Ui, which needs the character objects and coin template made earlier. Small helpers (Obj,
 * Add, Label, Trigger) create a named child at a local position and attach components, so each
 * builder is a chain of these calls. The ten levels differ only in their root name,
 * LevelController start time and LevelTrigger level.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, made in code as Unity's editor made them: objects named as the scripts look
/// them up and every field the scripts read wired. Placeholders stand where art, sound and models were.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index i registers as scene "level i+1". The same array goes to GameManager.levelNames, so
	/// the registered names and the names the manager holds cannot drift apart.
	/// </summary>
	public static readonly string[] levelNames =
		{ "level 1", "level 2", "level 3", "level 4", "level 5", "level 6", "level 7", "level 8", "level 9", "level 10" };

	public static void Register()
	{
		Engine.Register("main", MainScene);
		Engine.Register("level Tutorial", Tutorial);
		for (int i = 0; i < levelNames.Length; i++)
		{
			// The for-loop variable is shared across iterations, so each lambda needs its own
			// copy. If i were captured directly, every scene would call Level(10) after the loop
			// ends and build "Level11".
			int level = i;
			Engine.Register(levelNames[i], () => Level(level));
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. With a
	/// null parent they are world coordinates. turn is a yaw in degrees about Y only.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, float turn = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(0, turn, 0);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();
	/// <summary>
	/// Makes a child on the parent's axis, at z only, and returns the new component rather than the
	/// object.
	/// </summary>
	static T Add<T>(string name, Transform parent, float z = 0) where T : Component => Obj(name, parent, 0, 0, z).AddComponent<T>();

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>A trigger object with its collider.</summary>
	static GameObject Trigger(string name, Transform parent, float x, float z)
	{
		GameObject go = Obj(name, parent, x, 0, z);
		Add<Collider>(go);
		return go;
	}

	/// <summary>
	/// The trigger sits at x 0, z units along its parent, and the added component is returned so
	/// its fields can be set inline.
	/// </summary>
	static T Trigger<T>(string name, Transform parent, float z) where T : Component => Trigger(name, parent, 0, z).AddComponent<T>();

	/// <summary>
	/// Derived values: fogEnd is four times fogStart, slideHeight is 3 below height, levelEndHeight
	/// is 4 above it, and the background matches the fog colour. For attribute1 (fog 60, height 8)
	/// this gives fogEnd 240, slideHeight 5 and levelEndHeight 12.
	/// </summary>
	static CameraAttribute Attribute(float fog, Color color, float far, float height, float bloom, float jump) => new CameraAttribute
	{
		fogStart = fog, fogEnd = fog * 4, fogColor = color, backgroudColor = color, cameraFarValue = far,
		height = height, slideHeight = height - 3, levelEndHeight = height + 4, distance = 15,
		heightDamping = 3, rotationDamping = 3, bloomIntensity = bloom, jumpSpeed = jump,
	};

	static void MainScene()
	{
		Add<Data>(Obj("Data"));

		Transform music = Obj("Music").transform;
		AudioPlayer audio = Add<AudioPlayer>(music.gameObject);
		AudioManager volumes = Add<AudioManager>(music.gameObject);
		audio.uiMusic = Add<AudioSource>("UIMusic", music);
		audio.gameMusic = Add<AudioSource>("GameMusic", music);
		// Only the two music sources are in musics. Coin and "trigger skill" sources exist only in
		// effects, with no AudioPlayer field.
		volumes.musics = new System.Collections.Generic.List<AudioSource> { audio.uiMusic, audio.gameMusic };
		volumes.effects = new System.Collections.Generic.List<AudioSource>
		{
			Add<AudioSource>("Coin", music), Add<AudioSource>("trigger skill", music),
			(audio.cheer = Add<AudioSource>("Cheer", music)), (audio.rewardLife = Add<AudioSource>("RewardLife", music)),
			(audio.getTreasure = Add<AudioSource>("GetTreasure", music)),
		};

		// Deactivating the parent keeps every template under it inactive in the hierarchy.
		// Example.Screen lists only active root objects with a RoadUtil, so the templates never
		// appear among the roads.
		Transform prefabs = Obj("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		// Junction is 20 long and ends straight. The turn piece is 20 long and ends at x -10,
		// turned -90 degrees. The two straights are each 50 long and differ only in the power-up
		// added below.
		GameObject junction = Road("RoadJunction", prefabs, 20, 0, 0);
		GameObject turn = Road("RoadTurn", prefabs, 20, -10, -90);
		GameObject straightA = Road("RoadStraightA", prefabs, 50, 0, 0);
		GameObject straightB = Road("RoadStraightB", prefabs, 50, 0, 0);
		Junction(junction);
		// The turn piece's turn box sits at its far end, z 20, tagged like the junction's
		// "turn_both" box.
		Trigger("turn_left", turn.transform, 0, 20).tag = "turn box";
		// Straight A always carries the magnet pickup and straight B the invincibility one, both
		// 15 units in.
		Add<SkillRotate>(Trigger<MagnetTrigger>("Magnet", straightA.transform, 15).gameObject);
		Add<SkillRotate>(Trigger<InvincibleTrigger>("Invincible", straightB.transform, 15).gameObject);
		RagdollController ragdoll = Add<RagdollController>("Ragdoll", prefabs);
		ragdoll.rig = Add<Rigidbody>(ragdoll.gameObject);
		GameObject eatenCoin = Add<EatenCoinController>("EatenCoin", prefabs).gameObject;

		GameObject startRoad = Obj("StartRoad");
		// StartPoint is 50 ahead, matching the length of a straight piece. The same StartRoad is
		// handed to MapManager, Player and MainSceneManager.
		Transform startPoint = Obj("StartPoint", startRoad.transform, 0, 0, 50).transform;
		ObjectPool pool = Add<ObjectPool>(Obj("ObjectPool"));
		// The pool holds all four templates. RoadManager sorts the same objects into three groups:
		// junction, turn piece, and the two straights.
		pool.prefabs = new[] { junction, turn, straightA, straightB };
		RoadManager roads = Add<RoadManager>(Obj("RoadManager"));
		roads.turn1 = new[] { junction };
		roads.normalTurn1 = new[] { turn };
		roads.normal1 = new[] { straightA, straightB };
		MapManager map = Add<MapManager>(Obj("MapManager"));
		map.startPoint = startPoint;
		map.startRoad = startRoad;

		GameObject player = Obj("Player");
		player.layer = LayerMask.NameToLayer("Player");
		Add<CharacterController>(player);
		Player p = Add<Player>(player);
		Transform roles = Obj("Roles", player.transform).transform;
		ModelControl model = Add<ModelControl>(roles.gameObject);
		model.ani = Add<Animation>(roles.gameObject);
		// These six clip names are the same strings assigned to the model's name fields below, so
		// each name field refers to a clip on the Animation.
		model.ani.clips = new[] { "idle", "run", "jump", "slide", "skate", "cheer" };
		model.idleName = "idle"; model.runName = "run"; model.jumpName = "jump";
		model.slideName = "slide"; model.skateName = "skate"; model.cheerName = "cheer";
		Transform sounds = Obj("Sounds", player.transform).transform;
		// This appends to the effects list built above, so the player's sounds come under the same
		// effect volume as the coin and cheer sources.
		volumes.effects.AddRange(new[]
		{
			model.hitWallSound = Add<AudioSource>("HitWall", sounds), model.slideSound = Add<AudioSource>("Slide", sounds),
			model.fallSound = Add<AudioSource>("Fall", sounds), model.runSound = Add<AudioSource>("Run", sounds),
			model.jumpSound = Add<AudioSource>("Jump", sounds),
		});
		// The ragdoll template is the inactive one under Prefabs.
		model.ragdollPrefab = ragdoll.gameObject;
		GameObject[] characters = new GameObject[4];
		// This one array is shared by GameManager.characters and every CharacterButton, so index i
		// means the same object in both.
		for (int i = 0; i < 4; i++) characters[i] = Obj("Character" + i, roles);
		p.rolesTrans = roles;
		p.m_headTransform = Obj("Head", player.transform, 0, 3, 0).transform;
		p.invincibleObj = Obj("InvincibleEffect", player.transform);
		p.magnetObj = Obj("MagnetEffect", player.transform);
		p.startRoad = startRoad.transform;
		p.canRun = true;
		p.minSpeed = 30;
		p.maxSpeed = 60;
		p.m_accelerationSpeed = 80;
		p.sensorSpeed = 20;
		// Pushes up 300 and back 300 along -z, against the direction roads extend.
		p.deathForce = new Vector3(0, 300, -300);
		DeadFXController fx = Add<DeadFXController>("Effects", player.transform);
		fx.hitParticle = Add<ParticleSystem>("Hit", fx.transform);
		fx.fallGroundEffectEmitter = Add<ParticleEmitter>("FallGround", fx.transform);
		fx.shiftEffectEmitter = Add<ParticleEmitter>("Shift", fx.transform);
		fx.slideEffectEmitter = Add<ParticleEmitter>("Slide", fx.transform);
		Add<ShadowFollow>(Obj("Shadow")).followTrans = player.transform;

		GameObject game = Obj("GameManager");
		GameManager manager = Add<GameManager>(game);
		manager.characters = characters;
		manager.levelNames = levelNames;
		Add<MainSceneManager>(game).startRoad = startRoad;
		Add<AdMobController>(game);
		Add<PlayServiceManager>(game);
		Add<SocialManager>(game);
		Add<Scoll>(game);
		Add<FPSCounter>(game);

		// Starts 10 up and 15 behind the origin, matching the distance of 15 in every attribute.
		// The MainCamera tag is what Camera.main in Example.Screen resolves.
		GameObject camera = Obj("Main Camera", null, 0, 10, -15);
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		smoothfollow follow = Add<smoothfollow>(camera);
		follow.bloomComps = new[] { Add<BloomAndLensFlares>(camera) };
		// Far planes and fog differ per set. attribute3 (fog 30, far 250) is the closest,
		// attribute4 (fog 80, far 500) the farthest, and forestAttribute has the nearest fog at
		// 20.
		follow.attribute1 = Attribute(60, new Color(0.6f, 0.8f, 1), 400, 8, 0.5f, 100);
		follow.attribute2 = Attribute(40, new Color(0.9f, 0.7f, 0.4f), 300, 9, 0.8f, 110);
		follow.attribute3 = Attribute(30, new Color(0.3f, 0.3f, 0.5f), 250, 10, 1.2f, 120);
		follow.attribute4 = Attribute(80, new Color(1, 1, 1), 500, 7, 0.3f, 90);
		follow.forestAttribute = Attribute(20, new Color(0.2f, 0.5f, 0.2f), 200, 8, 1, 100);
		follow.fogSpeed = 1;
		follow.wanderTarget = Obj("WanderTarget", null, 0, 0, 20).transform;
		SplineController path = Add<SplineController>(Obj("CameraPath"));
		// The nodes are created out of name order. SplineController sorts its children with
		// GameObjectNameComparer, so child order does not matter. Taken Node0 to Node3, they run
		// (30,0), (0,40), (-30,0), (0,-30), a loop around the start at height 15.
		Obj("Node0", path.transform, 30, 15, 0);
		Obj("Node2", path.transform, -30, 15, 0);
		Obj("Node1", path.transform, 0, 15, 40);
		Obj("Node3", path.transform, 0, 15, -30);
		follow.pathController = path;

		Ui(characters, eatenCoin);
	}

	/// <summary>A road piece: start and end points, one coin in each lane, a trap set and a road end.</summary>
	static GameObject Road(string name, Transform parent, float length, float endX, float endTurn)
	{
		GameObject road = Obj(name, parent);
		ObjectUtil objects = Add<ObjectUtil>(road);
		RoadUtil util = Add<RoadUtil>(road);
		util.m_start = Obj("Start", road.transform).transform;
		// For a straight of length 50, End lands at (0,0,50). For the turn piece it lands at
		// (-10,0,20), facing -90.
		util.m_end = Obj("End", road.transform, endX, 0, length, endTurn).transform;
		// The coins sit at half length. Lanes -1..1 give x -10, 0 and 10, named Coin0 to Coin2.
		objects.coin = Obj("Coins", road.transform, 0, 0, length / 2);
		for (int lane = -1; lane <= 1; lane++)
		{
			GameObject coin = Trigger("Coin" + (lane + 1), objects.coin.transform, lane * 10, 0);
			Add<CoinTrigger>(coin);
			CoinController reset = Add<CoinController>(coin);
			reset.coinBody = Obj("Body", coin.transform).transform;
			Add<Rotate>(reset.coinBody.gameObject);
			// Each coin gets its own MagnetRange trigger at its centre.
			Trigger<CoinMove>("MagnetRange", coin.transform, 0);
		}
		// Traps sit at 70% of the length: z 35 on a straight and z 14 on a 20-long piece.
		Transform traps = Obj("Traps0", road.transform, 0, 0, length * 0.7f).transform;
		objects.traps = new[] { traps.gameObject };
		// Both traps share one spot. The jump trap lets a jump or invincibility through and counts
		// as hitting a wall. The slide trap lets a slide or invincibility through.
		TrapTrigger jumpTrap = Trigger<TrapTrigger>("JumpTrap", traps, 0);
		jumpTrap.jumpThrough = jumpTrap.invincibleThrough = jumpTrap.isHitWall = true;
		TrapTrigger slideTrap = Trigger<TrapTrigger>("SlideTrap", traps, 0);
		slideTrap.slideThrough = slideTrap.invincibleThrough = true;
		// The road-end trigger is always at x 0 and z length. On the turn piece it sits at (0,20),
		// not at the offset End point.
		GameObject end = Trigger("RoadEnd", road.transform, 0, length);
		Add<RoadEndTrigger>(end);
		Add<RoadTriggerUtil>(end);
		Obj("RevivePoint", end.transform);
		return road;
	}

	/// <summary>The junction's two sides, their street ends and its turn box.</summary>
	static void Junction(GameObject road)
	{
		StreetUtil street = Add<StreetUtil>(road);
		street.myRoadUtil = road.GetComponent<RoadUtil>();
		// The two sides branch at z 20: Side1 left at x -10 turned -90, Side2 right at x 10 turned
		// 90.
		street.side1 = Obj("Side1", road.transform, -10, 0, 20, -90).transform;
		street.side2 = Obj("Side2", road.transform, 10, 0, 20, 90).transform;
		for (int i = 1; i <= 2; i++)
		{
			// The street ends sit 5 beyond each side, at x -15 and 15. Index 1 matches Side1 and
			// index 2 matches Side2.
			GameObject end = Trigger("StreetEnd" + i, road.transform, i == 1 ? -15 : 15, 20);
			StreetEndTrigger trigger = Add<StreetEndTrigger>(end);
			trigger.myStreetUtil = street;
			trigger.index = i;
			Add<RoadTriggerUtil>(end);
		}
		Trigger("turn_both", road.transform, 0, 20).tag = "turn box";
	}

	static void Ui(GameObject[] characters, GameObject eatenCoin)
	{
		// Lifting the UI 1000 units keeps it far from the world geometry near the origin.
		Transform ui = Obj("UI", null, 0, 1000, 0).transform;
		Add<Camera>(Obj("UICamera", ui));
		// The Camera is added to this object first, so UICamera.Awake finds it when it reads
		// GetComponent<Camera>.
		Add<UICamera>(ui.FindChild("UICamera").gameObject);
		PanelManager pm = Add<PanelManager>(Obj("PanelManager", ui));
		Transform root = pm.transform;

		BetaPanel main = Add<BetaPanel>("MainPanel", root);
		pm.mainPanel = main.gameObject;
		// Only the main panel is listed to be enabled on awake.
		pm.enableOnAwake = new[] { pm.mainPanel };
		main.signInOutLabel = Label("SignInLabel", main.transform);
		main.signInOutButton = Obj("SignInOut", main.transform);
		main.leaderboardButton = Obj("Leaderboard", main.transform);
		main.achievementButton = Obj("Achievements", main.transform);
		Language("Start", main.transform, "Start", "开始");
		Language("Challenge", main.transform, "Challenge", "挑战");
		Language("Options", main.transform, "Options", "设置");
		Add<BookControl>("Book", main.transform);

		ChoosePanel choose = Add<ChoosePanel>("ChoosePanel", root);
		pm.choosePanel = choose.gameObject;
		choose.reviveLabel = Label("Revive", choose.transform, "x 1");
		choose.colorCrystalLabel = Label("ColorCrystal", choose.transform, "x 1");
		choose.doubleCrystalLabel = Label("DoubleCrystal", choose.transform, "x 2");
		// The colliders sit on the labels themselves, so the label objects are what gets tapped.
		choose.reviveCollider = Add<Collider>(choose.reviveLabel.gameObject);
		choose.colorCrystalCollider = Add<Collider>(choose.colorCrystalLabel.gameObject);
		choose.doubleCrystalCollider = Add<Collider>(choose.doubleCrystalLabel.gameObject);
		choose.skipAnimationCheckBox = Add<UICheckbox>("SkipAnimation", choose.transform);
		Transform select = Obj("Select", choose.transform).transform;
		for (int i = 0; i < 4; i++)
		{
			// The four buttons sit at x -150, -50, 50 and 150, y -100, and all share the one
			// Select marker.
			CharacterButton button = Add<CharacterButton>(Obj("Character" + i, choose.transform, i * 100 - 150, -100, 0));
			button.index = i;
			button.selectTrans = select;
			button.characters = characters;
		}
		Add<HelpPaper>("HelpPaper", choose.transform);

		ChallengePanel challenge = Add<ChallengePanel>("ChallengePanel", root);
		pm.challengePanel = challenge.gameObject;
		challenge.selectedFollow = Add<SelectedFollow>("Marker", challenge.transform);
		Transform levels = Obj("Levels", challenge.transform).transform;
		for (int i = 0; i < 10; i++)
		{
			// Two rows of five named "0" to "9", with x = i%5*100-200 and y 50 for the first row.
			// Item 7, for example, lands at x 0, y -50.
			LevelItem item = Add<LevelItem>(Obj(i.ToString(), levels, i % 5 * 100 - 200, i < 5 ? 50 : -50, 0));
			item.bgSprite = Add<UISprite>("mission_BG", item.transform);
			Transform diamonds = Obj("diamonds", item.transform).transform;
			item.treasureDiamond = Obj("Sprite Green", diamonds);
			item.levelDiamond = Obj("Sprite Blue", diamonds);
		}

		LevelEndPanel levelEnd = Add<LevelEndPanel>("LevelEndPanel", root);
		pm.levelEndPanel = levelEnd.gameObject;
		levelEnd.treasureLabel = Label("Treasure", levelEnd.transform);
		levelEnd.restartButton = Obj("Restart", levelEnd.transform);
		levelEnd.nextButton = Obj("Next", levelEnd.transform);
		// Saved inactive, so Example.Screen, which lists only active panels, skips it until
		// something shows it. The same holds for the challenge fail panel.
		levelEnd.gameObject.SetActive(false);
		pm.tutorialEndPanel = Add<TutorialEndPanel>("TutorialEndPanel", root).gameObject;

		ScorePanel score = Add<ScorePanel>("ScorePanel", root);
		pm.scorePanel = score.gameObject;
		score.maxScoreLabel = Label("MaxScore", score.transform);
		score.maxCoinLabel = Label("MaxCoin", score.transform);
		score.maxDistanceLabel = Label("MaxDistance", score.transform);
		score.totalCoinLabel = Label("TotalCoin", score.transform);
		score.totalDistanceLabel = Label("TotalDistance", score.transform);
		score.totalPlayTime = Label("PlayTime", score.transform);

		OptionsPanel options = Add<OptionsPanel>("OptionsPanel", root);
		pm.settingPanel = options.gameObject;
		options.musicSilder = Add<UISlider>("Music", options.transform);
		options.effectSlider = Add<UISlider>("Effect", options.transform);
		options.sensitiveSlider = Add<UISlider>("Sensitivity", options.transform);
		options.swipeChooseIcon = Obj("Swipe", options.transform);
		options.accelerationChooseIcon = Obj("Acceleration", options.transform);
		options.englishChooseIcon = Obj("English", options.transform);
		options.chineseChooseIcon = Obj("Chinese", options.transform);

		RunningPanel running = Add<RunningPanel>("RunningPanel", root);
		pm.runningPanel = running.gameObject;
		running.coinLabel = Label("Coins", running.transform);
		running.scoreLabel = Label("Score", running.transform);
		running.lifeLabel = Label("Lives", running.transform);
		running.countDownLabel = Label("CountDown", running.transform);
		ResurrectSprite reward = Add<ResurrectSprite>("LifeReward", running.transform);
		reward.fromTrans = Obj("RewardFrom", running.transform, 0, 0, 0).transform;
		// The life reward travels from the panel's origin to (-300, 200), near the coin target at
		// (-350, 200).
		reward.toTrans = Obj("RewardTo", running.transform, -300, 200, 0).transform;
		running.lifeReward = reward.gameObject;
		running.tutorialObj = Obj("Tutorial", running.transform);
		GameObject[] hints = Hints(running.tutorialObj.transform);
		// Hints returns turn, up, down and tilt in that order, and the four fields are taken by
		// those indexes.
		running.turnTur = hints[0]; running.upTur = hints[1]; running.downTur = hints[2]; running.tiltTur = hints[3];
		running.distanceBoard = Obj("DistanceBoard", running.transform);
		running.boardLabel = Label("Label", running.distanceBoard.transform);
		// The distance board fades from transparent to opaque white and scales from 0.1 to full
		// size.
		running.fromColor = new Color(1, 1, 1, 0);
		running.toColor = new Color(1, 1, 1, 1);
		running.fromScale = new Vector3(0.1f, 0.1f, 1);
		running.toScale = Vector3.one;
		running.coinToTransform = Obj("CoinTarget", running.transform, -350, 200, 0).transform;
		running.eatenCoinPrefab = eatenCoin;
		Add<HeadUpdate>(Add<UISprite>("Head", running.transform).gameObject);

		ChallengeRunningPanel challengeRunning = Add<ChallengeRunningPanel>("ChallengeRunningPanel", root);
		pm.challengeRunningPanel = challengeRunning.gameObject;
		challengeRunning.treasureObj = Obj("Treasure", challengeRunning.transform);
		challengeRunning.treasureLabel = Label("Label", challengeRunning.treasureObj.transform);
		challengeRunning.countDownLabel = Label("CountDown", challengeRunning.transform);
		challengeRunning.tutorialObj = Obj("Tutorial", challengeRunning.transform);
		// A fresh set of four labels, parented to the challenge panel's tutorial object.
		hints = Hints(challengeRunning.tutorialObj.transform);
		challengeRunning.turnTur = hints[0]; challengeRunning.upTur = hints[1]; challengeRunning.downTur = hints[2]; challengeRunning.tiltTur = hints[3];
		// Only ShowTutorial turns a hint on here, so the four are saved hidden.
		foreach (GameObject hint in hints) hint.SetActive(false);

		FailPanel fail = Add<FailPanel>("FailPanel", root);
		pm.failPanel = fail.gameObject;
		fail.crystalLabel = Label("Crystal", fail.transform);
		fail.distanceLabel = Label("Distance", fail.transform);
		fail.scoreLabel = Label("Score", fail.transform);

		ChallengeFailPanel challengeFail = Add<ChallengeFailPanel>("ChallengeFailPanel", root);
		pm.challengeFailPanel = challengeFail.gameObject;
		challengeFail.treasureLabel = Label("Treasure", challengeFail.transform);
		challengeFail.gameObject.SetActive(false);

		ResurrectPanel resurrect = Add<ResurrectPanel>("ResurrectPanel", root);
		pm.resurrectPanel = resurrect.gameObject;
		resurrect.slider = Add<UISlider>("Slider", resurrect.transform);
		resurrect.coinLabel = Label("Lives", resurrect.transform);
		resurrect.resurrectCoinLabel = Label("Cost", resurrect.transform);
		resurrect.alertDialog = Obj("Alert", resurrect.transform);
		resurrect.buyButton = Obj("Buy", resurrect.transform);
		resurrect.againButton = Obj("Again", resurrect.transform);

		// Pausing stops the clock in OnEnable, so the pause panel is saved inactive.
		pm.pausePanel = Add<PausePanel>("PausePanel", root).gameObject;
		pm.pausePanel.SetActive(false);
		pm.confirmExitPanel = Add<DialogExit>("ConfirmExitPanel", root).gameObject;
		pm.gameExitPanel = Add<GameExit>("GameExitPanel", root).gameObject;
		OurGamePanel ours = Add<OurGamePanel>("OurGamePanel", root);
		pm.ourGamePanel = ours.gameObject;
		Add<OurGameButton>("Game1", ours.transform).packageName = "com.example.othergame";
		Add<OurGameButton>("Game2", ours.transform);
		Add<GenuineVerify>("Genuine", ours.transform);
		Add<IphoneGameButton>("IphoneGame", ours.transform).url = "https://apps.apple.com/app/id000000000";
		Add<MoneyWarnPanel>("MoneyWarnPanel", root);

		// Loading and Daily sit under UI, not PanelManager, so Example.Screen adds the loading
		// dialog and /UI/Daily/DailyTween by hand.
		LoadingPanel loading = Add<LoadingPanel>("Loading", ui);
		loading.loadingDialog = Obj("Dialog", loading.transform);
		DailyPanel daily = Add<DailyPanel>("Daily", ui);
		daily.dailyTween = Add<TweenScale>("DailyTween", daily.transform);
		// The daily popup scales from 0.1 to 1 over half a second, and is saved inactive so it
		// stays hidden until activated.
		daily.dailyTween.from = new Vector3(0.1f, 0.1f, 1);
		daily.dailyTween.to = Vector3.one;
		daily.dailyTween.duration = 0.5f;
		daily.dailyTween.gameObject.SetActive(false);
	}

	/// <summary>The turn, jump, slide and tilt hints.</summary>
	static GameObject[] Hints(Transform tutorial) => new[]
	{
		Label("Turn", tutorial, "Swipe left or right to turn").gameObject, Label("Up", tutorial, "Swipe up to jump").gameObject,
		Label("Down", tutorial, "Swipe down to slide").gameObject, Label("Tilt", tutorial, "Tilt to change lane").gameObject,
	};

	static void Language(string name, Transform parent, string english, string chinese)
	{
		LanguageLabel label = Add<LanguageLabel>(name, parent);
		// Both language variants are built as children. Which one shows is left to LanguageLabel.
		label.enLabel = Label("en", label.transform, english).gameObject;
		label.cnLabel = Label("cn", label.transform, chinese).gameObject;
	}

	static void Tutorial()
	{
		GameObject root = Obj("LevelTutorial");
		Add<LevelController>(root);
		foreach (TutorialType type in System.Enum.GetValues(typeof(TutorialType)))
			Trigger<TutorialTrigger>(type.ToString(), root.transform, 50 + 50 * (int)type).type = type;
		// Along the tutorial: trap at 120, which only a jump passes, fall at 220, end at 260.
		Trigger<TutorialEndTrigger>("End", root.transform, 260);
		Trigger<TrapTrigger>("Trap", root.transform, 120).jumpThrough = true;
		Trigger<FallTrigger>("Fall", root.transform, 220);
	}

	/// <summary>One builder for the ten levels: treasures, traps, triggers and the level end.</summary>
	static void Level(int index)
	{
		GameObject root = Obj("Level" + (index + 1));
		// The start time grows by 0.1 per level: index 4 ("Level5") gets 0.4.
		Add<LevelController>(root).startPlayTime = index * 0.1f;
		for (int i = 0; i < 10; i++)
			Add<Rotate1>(Trigger<TreasureTrigger>("Treasure" + i, root.transform, 20 + 20 * i).gameObject);
		// The level end at z 400 holds the two diamond markers.
		LevelEndTrigger end = Trigger<LevelEndTrigger>("End", root.transform, 400);
		end.treasureDiamond = Obj("TreasureDiamond", end.transform);
		end.completeDiamond = Obj("CompleteDiamond", end.transform);
		TrapTrigger trap = Trigger<TrapTrigger>("Trap", root.transform, 150);
		// The swinging trap at 150 is passed by jumping or invincibility, counts as a wall hit,
		// and has a 0.5 delay.
		trap.jumpThrough = trap.invincibleThrough = trap.isHitWall = true;
		Add<Animation>(trap.gameObject).clips = new[] { "swing" };
		Add<Trap02Controller>(trap.gameObject).delay = 0.5f;
		TrapTrigger gate = Trigger<TrapTrigger>("Gate", root.transform, 250);
		// The gate at 250 is passed only by sliding, with a delay of 1.
		gate.slideThrough = true;
		Add<Animation>(gate.gameObject).clips = new[] { "close" };
		Add<Trap13Enter>(gate.gameObject).delay = 1;
		Trap08Controller rock = Add<Trap08Controller>("Rock", root.transform, 300);
		// The rock's body is a trigger with a Rigidbody at the rock's origin, z 300.
		rock.body = Trigger("Body", rock.transform, 0, 0).transform;
		Add<Rigidbody>(rock.body.gameObject);
		// The activating trigger sits 30 before the rock, at z 270, and is given the same body.
		Trigger<Trap08ActivateTrigger>("Activate", rock.transform, -30).body = rock.body;
		Trigger<FallTrigger>("Fall", root.transform, 350);
		// index % 5 + 1 cycles 1 to 5 twice: indexes 0 and 5 both give 1, and index 9 gives 5.
		Trigger<LevelTrigger>("LevelTrigger", root.transform, 100).level = index % 5 + 1;
		Trigger<AroundController>("Around", root.transform, 200);
		// The first trigger along the level, at z 10, sets canHit on.
		Trigger<CanHitTrigger>("CanHit", root.transform, 10).canHit = true;
	}
}
