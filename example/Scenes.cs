using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files "menu" and "game" would hold: the objects, joined and set as the editor would.
/// Blank sprites and empty placeholder objects stand in for the art.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.scenes ["menu"] = Menu;
		Engine.scenes ["game"] = Game;
	}

	static GameObject Obj (string name, Transform parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0, params Type[] parts) {
		GameObject g = new GameObject (name, parts);
		g.tag = tag;
		if (parent != null) g.transform.SetParent (parent, false);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
	static GameObject Ui (string name, Transform parent) { return Obj (name, parent, "Untagged", 0, 0, 0, typeof (RectTransform)); }
	static Text Label (string name, Transform parent, string text) {
		Text t = Ui (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}
	static Image Picture (string name, Transform parent, Sprite sprite = null) {
		Image i = Ui (name, parent).AddComponent<Image> ();
		i.sprite = sprite;
		return i;
	}
	static Sprite Art (string name) { return new Sprite { name = name }; }
	static T Solid<T> (string name, string tag, float x = 0, float y = 0, float z = 0) where T : Component {
		return Obj (name, null, tag, x, y, z, typeof (Collider)).AddComponent<T> ();
	}
	static GameObject Prefab (string name, params Type[] parts) { return Engine.Prefab (Obj (name, null, "Untagged", 0, 0, 0, parts)); }

	static void Menu () {
		Transform canvas = Ui ("Canvas", null).transform;
		GameObject main = Ui ("MainMenu", canvas), levels = Ui ("LevelMenu", canvas);
		MenuManager mm = Obj ("MenuManager").AddComponent<MenuManager> ();
		mm.MainMenu = main.GetComponent<RectTransform> ();
		mm.LevelMenu = levels.GetComponent<RectTransform> ();
		mm.blocked = Art ("blocked");
		mm.lvlImage = Art ("level");
		mm.star = new Sprite[] { Art ("0 stars"), Art ("1 star"), Art ("2 stars"), Art ("3 stars"), Art ("no stars") };
		mm.lvlCount = new int[] { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900 };
		mm.playerInfo.LevelMax = 10;
		mm.lvlButton = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			GameObject b = mm.lvlButton [i] = Ui ("Level" + (i + 1), levels.transform);
			b.AddComponent<Image> ().sprite = mm.lvlImage;
			Label ("Text", b.transform, (i + 1).ToString ());
			Picture ("Image", b.transform);
			Label ("countIm", b.transform, mm.lvlCount [i] + " coins");
		}
		mm.wind0 = Ui ("wind0", main.transform);
		mm.wind1 = Ui ("wind1", main.transform);
		mm.wind2 = Ui ("wind2", main.transform);
		Label ("Title", mm.wind0.transform, "PLAY");
		Label ("Title", mm.wind2.transform, "LEVELS");
		mm.textLoading = Label ("Loading", canvas, "LOADING...").gameObject;
		mm.textLoading.GetComponent<Text> ().enabled = false;
		mm.coinsText = Label ("Coins", canvas, "");
		mm.coinsText2 = Label ("Coins2", mm.wind1.transform, "");

		BuyManager bm = mm.gameObject.AddComponent<BuyManager> ();
		bm.Count = new int[] { 50, 100, 150, 200, 300, 400, 500, 600, 800, 1000, 0 };
		bm.hpImage = Picture ("HealthBar", mm.wind1.transform);
		bm.enImage = Picture ("EnergyBar", mm.wind1.transform);
		bm.fdImage = Picture ("FoodBar", mm.wind1.transform);
		bm.hpCount = Label ("HealthPrice", mm.wind1.transform, "");
		bm.enCount = Label ("EnergyPrice", mm.wind1.transform, "");
		bm.fdCount = Label ("FoodPrice", mm.wind1.transform, "");

		music mu = Obj ("Music").AddComponent<music> ();
		mu.musicbox = Ui ("MusicBox", canvas).GetComponent<RectTransform> ();
		mu.musicbox.localPosition = new Vector3 (0, 270, 0);
		mu.arrowU = Ui ("ArrowUp", mu.musicbox);
		mu.arrowD = Ui ("ArrowDown", mu.musicbox);
	}

	static void Game () {
		GameObject scoreText = Prefab ("ScoreText", typeof (TextMesh)), explosion = Prefab ("Explosion");
		GameObject ragdoll = Prefab ("Ragdoll", typeof (Rigidbody));
		Engine.resources ["Car/"] = new UnityEngine.Object[] { Engine.Prefab (Vehicle ("Taxi", scoreText)), Engine.Prefab (Vehicle ("Bus", scoreText)) };

		// The player, its trigger, head hitbox, jump point and bazooka.
		GameObject player = Obj ("Player", null, "playercat", 0, 0, 0, typeof (Rigidbody), typeof (Animation), typeof (Collider));
		PlayerTriggerCollider ptc = Obj ("PlayerTrigger", player.transform, "Player", 0, 0, 0, typeof (Collider)).AddComponent<PlayerTriggerCollider> ();
		ptc.rb = player.GetComponent<Rigidbody> ();
		ptc.gameObject.AddComponent<iCantFly> ();
		attackPeople head = Obj ("HeadHitbox", player.transform, "Untagged", 0, 0.5f, 0.7f, typeof (Collider)).AddComponent<attackPeople> ();
		head.rb = ptc.rb;
		head.gameObject.SetActive (false);
		GameObject bazooka = Obj ("Bazooka", player.transform, "Untagged", 0, 1, 0);
		Obj ("Street", null, "Untagged", 0, -1, 0, typeof (Collider));

		// The UI: game screen, pause, win and lose screens, tutorial and mission texts.
		Transform canvas = Ui ("Canvas", null).transform;
		GameObject gameMenu = Ui ("GameMenu", canvas), screen = Ui ("ScreenGame", gameMenu.transform);
		GameObject pause = Ui ("ScreenPause", canvas), win = Ui ("ScreenWin", canvas), lose = Ui ("ScreenLose", canvas);
		Label ("Title", pause.transform, "PAUSE");
		Label ("Title", win.transform, "YOU WIN!");
		Label ("Title", lose.transform, "YOU LOSE!");
		win.AddComponent<menGo> ();
		lose.AddComponent<menGo> ();
		Label ("TUTOR1", canvas, "BUTT PEOPLE WITH THE HEAD BUTTON, EAT STRAW, JUMP ON TRAMPOLINES").gameObject.AddComponent<TutorSc> ();
		Obj ("PinnedPanel", canvas, "Untagged", 5, 5, 0, typeof (RectTransform)).AddComponent<CreateOnAwake> ();
		Label ("Shadow", Label ("Title", screen.transform, "CITY").transform, "").gameObject.AddComponent<textMirror> ();

		GameObject gmo = Obj ("GameManager");
		GameManager gm = gmo.AddComponent<GameManager> ();
		PlayerController pc = gmo.AddComponent<PlayerController> ();
		shootControl sc = gmo.AddComponent<shootControl> ();
		gm.plc = pc;
		gm.screenGame = screen;
		gm.screenPause = pause;
		gm.screenWin = win;
		gm.screenLose = lose;
		gm.PL = player;
		gm.gameURL = "https://example.com/game";
		gm.star = new Sprite[] { Art ("1 star"), Art ("2 stars"), Art ("3 stars") };
		pause.SetActive (false);
		win.SetActive (false);
		lose.SetActive (false);

		pc.player = player;
		pc.turnSpeed = 2;
		pc.attackSpeed = 3;
		pc.jumpSpeed = 3;
		pc.trJump = Obj ("JumpPoint", player.transform, "Untagged", 0, 1, 0.5f).transform;
		pc.trForward = Obj ("Forward", player.transform, "Untagged", 0, 0, 1).transform;
		pc.trCenter = Obj ("Center", player.transform).transform;
		pc.barHealth = Picture ("HealthBar", screen.transform);
		pc.barEnergy = Picture ("EnergyBar", screen.transform);
		pc.barFood = Picture ("FoodBar", screen.transform);
		pc.counterXP = Label ("XP", screen.transform, "0");
		pc.starText = Label ("Stars", screen.transform, "0");
		pc.TEXTMISS = Label ("Mission", screen.transform, "");
		pc.textmission = Label ("MissionTitle", screen.transform, "").gameObject;
		pc.winXP = Label ("WinXP", win.transform, "");
		pc.btnFood = Ui ("BtnFood", screen.transform);
		pc.PTC = ptc;
		pc.anim = player.GetComponent<Animation> ();
		pc.trman = head.gameObject;
		pc.btrash = true;
		GameObject city = Obj ("City");
		Obj ("Buildings", city.transform);
		pc.ScenePrefab = Engine.Prefab (city);

		sc.bazooka = bazooka;
		sc.bullet = Prefab ("Bullet", typeof (Rigidbody), typeof (Collider));
		sc.bullet.AddComponent<bulletScript> ().explosion = explosion;
		sc.speed = 20;
		sc.btnShoot = Ui ("BtnShoot", screen.transform);
		sc.bulletText = Label ("AmmoCount", screen.transform, "0");
		sc.shootPoints = new Transform[] { Obj ("ShootPoint1", bazooka.transform, "Untagged", -0.3f, 0, 1).transform, Obj ("ShootPoint2", bazooka.transform, "Untagged", 0.3f, 0, 1).transform };
		sc.bazookaAnim = new Animation[] { Obj ("Barrel1", bazooka.transform, "Untagged", 0, 0, 0, typeof (Animation)).GetComponent<Animation> (), Obj ("Barrel2", bazooka.transform, "Untagged", 0, 0, 0, typeof (Animation)).GetComponent<Animation> () };

		foreach (string s in new string[] { "soundWin", "soundEat", "soundCity", "soundJump", "soundPunch", "soundPunch1", "soundCoin", "soundGoat", "soundHealth", "soundKick", "soundManScream", "soundOuch", "soundBack", "soundDeath", "soundBaz", "soundCar", "soundShoot" })
			Obj (s, null, "Untagged", 0, 0, 0, typeof (AudioSource));
		GameObject.Find ("soundCity").GetComponent<AudioSource> ().Play ();
		Obj ("LANRIDORFlurry").AddComponent<LANRIDORFlurry> ();
		Obj ("GBNHZshow").AddComponent<GBNHZshow> ();

		// The debug camera looks down on the ground, where a click spawns a pedestrian.
		GameObject cam = Obj ("Camera", null, "Untagged", 0, -10, 0, typeof (Camera));
		cam.transform.rotation = Quaternion.Euler (90, 0, 0);
		CameraGUI gui = cam.AddComponent<CameraGUI> ();
		gui.AI = Prefab ("Pedestrian", typeof (Animator));
		gui.AI.AddComponent<AI> ();
		gui.nextScene = "menu";
		Obj ("Ground", null, "Ground", 0, -20, 0, typeof (Collider));

		// People to butt, a bot with its health pips, food, coins, destructibles and clutter.
		for (int i = 0; i < 3; i++) {
			canBeDestroy man = Breakable ("Man", 3 + i, 10, scoreText, typeof (NavMeshAgent));
			man.isMan = true;
			man.RagdollThis = ragdoll;
		}
		ManAI bot = Solid<ManAI> ("Bot", "ai_man", -3, 0, 3);
		bot.healthMax = bot.healthCurrent = 20;
		HealthIndicator hi = Obj ("HealthBar", bot.transform, "Untagged", 0, 2, 0).AddComponent<HealthIndicator> ();
		hi.botc = bot;
		hi.ind = new GameObject[10];
		hi.indb = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			hi.ind [i] = Obj ("Pip" + i, hi.transform);
			hi.indb [i] = Obj ("EmptyPip" + i, hi.transform);
		}
		for (int i = 0; i < 10; i++) Solid<carrotScript> ("Straw", "food", 5, 0, i);
		for (int i = 0; i < 50; i++) Solid<starRot> ("Coin", "star", -5, 0, i);
		for (int i = 0; i < 15; i++) Breakable ("Streetlight", 5, 20, scoreText).isStreetlight = true;
		for (int i = 0; i < 15; i++) Breakable ("Hydrant", 6, 20, scoreText).isHydrant = true;
		for (int i = 0; i < 20; i++) Breakable ("Trash", 7, 5, scoreText).isTrash = true;
		for (int i = 0; i < 2; i++) Obj ("Litter", null, "TR", 8, 0, i);

		// A parked car, the bazooka ammo spawner and its pickup, springs and water.
		GameObject parked = Vehicle ("ParkedCar", scoreText);
		parked.transform.position = new Vector3 (-8, 0, 8);
		parked.GetComponent<Car> ().enabled = false;
		BazSpawber spawner = Obj ("AmmoSpawner", null, "Untagged", 2, 0, 2).AddComponent<BazSpawber> ();
		spawner.StartTransform = spawner.transform;
		spawner.itNeed = true;
		spawner.spawnTimer = 3;
		spawner.baz = Prefab ("Ammo", typeof (Collider));
		spawner.baz.AddComponent<BazTakeScript> ();
		spawner.baz.AddComponent<quarterObjects> ();
		Obj ("Ammo", spawner.transform, "Untagged", 0, 0, 0, typeof (Collider)).AddComponent<BazTakeScript> ();
		for (int i = 1; i <= 5; i++) {
			springScript spring = Solid<springScript> ("Spring" + i, "Untagged", 10 * i, -1, -10);
			spring.jumpForce = 500;
			spring.platform = Obj ("Platform", spring.transform, "Untagged", 0, 0.6f, 0);
			spring.spring = Obj ("Coil", spring.transform);
		}
		Solid<WaterFail> ("Water", "Untagged", 0, -2, -40);

		// Traffic: a spawner whose waypoints make a loop, fed with the car prefabs of Resources "Car/".
		spawnbotonwp traffic = Obj ("Traffic").AddComponent<spawnbotonwp> ();
		traffic.maxbot = 4;
		traffic.RandomCount = 2;
		traffic.res_car = player.transform;
		traffic.lowDist = 20;
		traffic.HightDist = 100;
		float[] wx = { 20, 20, 40, 40, 30, 10 }, wz = { 40, 60, 60, 40, 70, 50 };
		int[] next = { 1, 2, 3, 0, 2, 1 };
		WP[] wps = new WP[6];
		for (int i = 0; i < 6; i++) {
			wps [i] = Obj ("WP" + i, traffic.transform, "Untagged", wx [i], 0, wz [i]).AddComponent<WP> ();
			wps [i].next_wps = new System.Collections.Generic.List<Transform> ();
		}
		for (int i = 0; i < 6; i++) wps [i].next_wps.Add (wps [next [i]].transform);
		Obj ("Chaser", null, "Untagged", 0, 0, -30, typeof (NavMeshAgent)).AddComponent<carAI> ().target = player.transform;
		CarTrigger ct = Solid<CarTrigger> ("CarTriggerZone", "Untagged", -10, 0, 20);
		ct.car = Obj ("StreetCar", null, "Untagged", -10, 0, 22);
		ct.carm = new GameObject[] { Obj ("StreetCarBody", ct.car.transform, "Untagged", 0, 0, 0, typeof (MeshRenderer)) };

		// Pedestrian paths: four nodes in a square, each facing the next, one of them at a traffic light.
		TrafficLight light = Obj ("TrafficLight", null, "Untagged", 98, 0, 0, typeof (Light)).AddComponent<TrafficLight> ();
		float[] nx = { 100, 100, 105, 105 }, nz = { 0, 5, 5, 0 };
		GameObject[] nodes = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			nodes [i] = Obj ("Node" + (i + 1), null, "Node", nx [i], 0, nz [i], typeof (MeshRenderer), typeof (Collider), typeof (Rigidbody));
			nodes [i].transform.rotation = Quaternion.Euler (0, 90 * i, 0);
			Waypoint wp = nodes [i].AddComponent<Waypoint> ();
			wp.possibleNodes = new GameObject[4];
			wp.trafficNode = i == 0;
			wp.trafficLight = light.gameObject;
		}
		AI walker = Obj ("Walker", null, "Untagged", 100, 0, -3, typeof (Animator)).AddComponent<AI> ();
		walker.curNode = nodes [0];
		walker.speed = 2;

		// Scenery: a mill, level-of-detail objects, a probe with the objects it shows, the prefab holder.
		Obj ("Mill").AddComponent<millRotate> ();
		optimizeLOD lod = Obj ("LOD", null, "Untagged", 0, 0, 0).AddComponent<optimizeLOD> ();
		lod.dist = 30;
		lod.iupd = 1;
		lod.on = true;
		Obj ("TreeNear", null, "gd", 10, 0, 0);
		Obj ("TreeFar", null, "gd", 100, 0, 100);
		Obj ("Dog", null, "dog", 0, 0, 10);
		Obj ("Bird", null, "bird", 0, 50, 200);
		Solid<quarterShowHideScript> ("Probe", "Untagged", 50, 0, -50);
		for (int i = 1; i <= 2; i++) Solid<quarterObjects> ("House" + i, "Untagged", 50 + i, 0, -50).gameObject.layer = 8;
		prefabmaster pm = Obj ("Prefabs").AddComponent<prefabmaster> ();
		pm.blood = pm.bloodman = pm.bloodwoman = ragdoll;
	}

	static canBeDestroy Breakable (string name, float x, int score, GameObject scoreText, params Type[] parts) {
		GameObject g = Obj (name, null, "rat", x, 0, 15, parts);
		g.AddComponent<Collider> ();
		g.AddComponent<Rigidbody> ().isKinematic = true;
		canBeDestroy c = g.AddComponent<canBeDestroy> ();
		c.score = score;
		c.scoreText = scoreText;
		return c;
	}

	static GameObject Vehicle (string name, GameObject scoreText) {
		GameObject car = Obj (name, null, "car", 0, 0, 0, typeof (NavMeshAgent), typeof (Rigidbody), typeof (Collider));
		car.GetComponent<NavMeshAgent> ().speed = 5;
		car.AddComponent<Car> ();
		carDestroy cd = car.AddComponent<carDestroy> ();
		cd.score = 100;
		cd.scoreText = scoreText;
		return car;
	}
}
