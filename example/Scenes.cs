// Builds what Unity's editor holds for the game: its scenes and prefabs, made of the project's own classes, with
// blank placeholder art (textures, materials and sounds that carry only a name). It only wires them.
using System.Linq;
using UnityEngine;

/// <summary>
/// Every scene here is a build delegate: Engine.Load destroys the previous scene's unkept root
/// objects and runs the delegate under Engine.Deferred, so the objects below are made fresh on each
/// load and their scripts wake only once the whole scene exists.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Shared by the prefabs and scenes built below; Build refills these fields on each call.
	/// </summary>
	static GUISkin skin;
	/// <summary>
	/// Prefabs made by Engine.Asset, so their scripts don't run where they are: MainMenu clones
	/// promo and CoinRun clones music, while startgame and startscript are handed music, ball and
	/// camControl through fields.
	/// </summary>
	static GameObject music, promo, ball, camControl;

	/// <summary>
	/// Scene indices follow the order of AddScene. Classic gives Title 0 and Hole 1..9 at 1..9.
	/// Otherwise Loader is 0 and MainMenu is 1, and Level n is scene n+1, so Level 50 is 51. The
	/// coins start adds Coin Run at 52, the last index, which Play.Start loads.
	/// </summary>
	public static void Build(string start)
	{
		skin = new GUISkin { name = "TP" };
		Engine.AddResource(skin);
		// Registered by name so scripts can fetch them with Resources.Load, as MenuLevelSelection
		// does for LockedLevel, Level, LeftButton and RightButton.
		foreach (string name in new[] { "ButtonGPlay", "Logo", "Button", "1", "2", "3", "Reload", "LockedLevel", "Level", "LeftButton", "RightButton", "Credit", "Sound", "NoSound" })
			Engine.AddResource(Texture(name));
		Engine.AddResource(new AudioClip { name = "CoinPickUp" });
		Engine.AddResource(music = Engine.Asset(Music));
		Engine.AddResource(promo = Engine.Asset(() => Object("CrossPromo", Vector3.zero).Add<CrossPromoOldGUI>(p => { p.background = Texture("PromoBackground"); p.gS = skin; }).gameObject));
		ball = Engine.Asset(Ball);
		camControl = Engine.Asset(CamControl);
		if (start == "classic")
		{
			Engine.AddScene("Title", Title);
			// The lambda ignores i, so all nine holes get the same layout.
			for (int i = 1; i <= 9; i++) Engine.AddScene("Hole " + i, () => Hole(true));
			return;
		}
		Engine.AddScene("Loader", Loader);
		Engine.AddScene("MainMenu", MainMenu);
		for (int i = 1; i <= 50; i++) Engine.AddScene("Level " + i, () => Hole(false));
		if (start == "coins") Engine.AddScene("Coin Run", CoinRun);
	}

	static Texture2D Texture(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };

	static GameObject Object(string name, Vector3 at, Transform parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.position = at;
		return g;
	}

	/// <summary>
	/// Runs setup right after the component is added. Scenes are built under Engine.Deferred and
	/// assets never wake, so values set here are in place before the script's Awake.
	/// </summary>
	static T Add<T>(this GameObject g, System.Action<T> setup = null) where T : Component
	{
		T c = g.AddComponent<T>();
		setup?.Invoke(c);
		return c;
	}

	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false) => g.Add<BoxCollider>(b => { b.size = size; b.isTrigger = trigger; });

	static GameObject Music()
	{
		GameObject g = Object("Music", Vector3.zero, tag: "music");
		g.Add<AudioSource>(a => a.volume = 0.4f);
		g.Add<Utility>(u => u.loadingTexture = Texture("Loading", 1024, 768));
		g.Add<MuteButton>();
		g.Add<musicscript>();
		return g;
	}

	/// <summary>
	/// The texture name drops underscores, so Loading_Screen draws LoadingScreen. Only the screen
	/// passed as active starts visible.
	/// </summary>
	static GameObject Panel(Transform parent, string name, System.Action onClick, bool active)
	{
		GameObject g = Object(name, Vector3.zero, parent);
		g.Add<Panel>(p => { p.image = Texture(name.Replace("_", ""), 1024, 768); p.onClick = onClick; });
		g.SetActive(active);
		return g;
	}

	static void Loader()
	{
		Object("AutoLoad", Vector3.zero).Add<AutoLoad>();
		GameObject g = Object("Loading_Manager", Vector3.zero);
		Loading_Manager manager = g.Add<Loading_Manager>();
		g.Add<Ad>();
		g.Add<DontDestroy_OnLOad>();
		// The screens are children of the manager's object, so destroying or keeping that object
		// takes them along.
		manager.Loading_Screen = Panel(g.transform, "Loading_Screen", null, true);
		manager.Black_Screen = Panel(g.transform, "Black_Screen", null, false);
		// The button screen's click is bound to this manager instance's Show_Ad_Now.
		manager.Button_Screen = Panel(g.transform, "Button_Screen", manager.Show_Ad_Now, false);
	}

	static void MainMenu()
	{
		Transform menuTarget = Object("MenuTarget", Vector3.zero).transform;
		Transform storeTarget = Object("StoreTarget", new Vector3(10, 0, 0)).transform;
		GameObject camera = Object("Main Camera", new Vector3(0, 3, -20), tag: "MainCamera");
		camera.Add<Camera>();
		// Two follow targets 10 m apart: the menu view at the origin and the store view at x 10,
		// where the ball selector also stands.
		camera.Add<SmoothFollow>(f => f.targets = new[] { menuTarget, storeTarget });
		Object("Menu", Vector3.zero).Add<MenuMain>();
		GameObject selector = Object("Selector", storeTarget.position);
		// Inside this lambda, skin is the (name, cost) pair, not the static GUISkin. Each entry
		// makes a child ball with a material of its name and a credit cost of 0, 200 or 1000.
		selector.Add<Selector>(s => s.objects = new[] { ("White", 0), ("Red", 200), ("Gold", 1000) }.Select(skin =>
		{
			GameObject g = Object(skin.Item1 + " Ball", Vector3.zero, selector.transform);
			g.Add<Renderer>(r => r.material = new Material(skin.Item1));
			g.Add<Animation>();
			g.Add<selectanimation>();
			return new Selector.SelectionObject { gameObject = g, name = skin.Item1 + " Ball", creditCost = skin.Item2 };
		}).ToArray());
		// Instantiate names the copy CrossPromo(Clone); this sets it back to the prefab's name.
		UnityEngine.Object.Instantiate(promo).name = "CrossPromo";
	}

	static GameObject Ball()
	{
		GameObject g = Object("ball", Vector3.zero, tag: "ball");
		g.Add<SphereCollider>(s => s.radius = 0.1f);
		g.Add<Rigidbody>(r => r.drag = 1);
		g.Add<AudioSource>();
		g.Add<Renderer>(r => r.material = new Material("Ball"));
		g.Add<ballControl>(b =>
		{
			b.pBar = Enumerable.Range(0, 19).Select(i => Texture("PowerBar" + i)).ToArray();
			b.pBarWrapper = Texture("PowerBarWrapper");
			b.gSkin = skin;
			b.ahhhhSound = new AudioClip { name = "Ahhhh" };
			b.ballHitSound = new AudioClip { name = "BallHit" };
		});
		return g;
	}

	static GameObject CamControl()
	{
		GameObject g = Object("camControl", Vector3.zero);
		Object("BallCamera", new Vector3(0, 1, -3), g.transform, "ballCam").Add<Camera>();
		GameObject shadow = Object("Shadow", Vector3.zero, g.transform);
		shadow.Add<Projector>();
		GameObject arrow = Object("Arrow", new Vector3(0, 0, 0.5f), g.transform);
		Material shown = new Material("Arrow");
		// The arrow's renderer and matArrow hold the same Material instance, with a separate
		// Invisible material as the other choice.
		arrow.Add<Renderer>(r => r.material = shown);
		arrow.Add<arrow>(a => { a.matArrow = shown; a.matInvisible = new Material("Invisible"); });
		g.Add<camPivot>(c => { c.sensitivity = 1; c.bShadow = shadow; });
		return g;
	}

	// One placeholder layout for every hole: a green from z -2 to 14 (x -6..6) with terrain on both sides, the
	// hole 9 m straight ahead of the tee, and the course parts off that line.
	static void Hole(bool classic)
	{
		GameObject manager = Object("GolfGameManager", Vector3.zero);
		manager.Add<GolfGameManager>(m => m.maxPuts = 5);
		// Only the level scenes get MenuHandler, and only the classic holes get testhole; the rest
		// of the layout is shared.
		if (!classic) manager.Add<MenuHandler>();
		manager.Add<SelectedObject>();
		if (classic) Object("testhole", Vector3.zero).Add<testhole>();
		// Box sizes are full extents, so the top faces sit at y 0. Each terrain strip is 6 m wide
		// (x -12..-6 and 6..12) over the same z range as the green.
		Box(Object("Green", new Vector3(0, -0.5f, 6)), new Vector3(12, 1, 16));
		Box(Object("Terrain", new Vector3(-9, -0.5f, 6)), new Vector3(6, 1, 16));
		Box(Object("Terrain", new Vector3(9, -0.5f, 6)), new Vector3(6, 1, 16));
		Object("FallLimit", new Vector3(0, -5, 6)).Add<falllimit>(f => f.drawGizmos = true);
		GameObject tee = Object("Tee", new Vector3(0, 0.15f, 0));
		tee.Add<startscript>(s => { s.ball = ball; s.camControl = camControl; });
		tee.Add<gizmoscript>(s => s.gizmoname = "tee.png");
		GameObject hole = Object("Hole", new Vector3(0, 0.25f, 9));
		// The hole, booster, jumper, portal and wind boxes are triggers, so the ball passes
		// through them and is noticed by overlap rather than stopped.
		Box(hole, new Vector3(1, 0.5f, 2), true);
		hole.Add<AudioSource>();
		hole.Add<triggercontrol>(t => { t.ballInHole = new AudioClip { name = "BallInHole" }; t.apSound = new AudioClip { name = "Applause" }; });
		GameObject boost = Object("Booster", new Vector3(4, 0.25f, 4));
		Box(boost, new Vector3(1, 0.5f, 1), true);
		boost.Add<booster>(b => b.boosterPower = 20);
		GameObject jump = Object("Jumper", new Vector3(-4, 0.25f, 4));
		Box(jump, new Vector3(1, 0.5f, 1), true);
		jump.Add<jumper>(j => j.jumpPower = 4);
		GameObject gate = Object("Portal", new Vector3(4, 0.25f, 10));
		Box(gate, new Vector3(1, 0.5f, 1), true);
		gate.Add<portal>(p => p.portalSpeed = 2);
		// The exit is tagged portalexit and turned 180 degrees about y, so its forward points back
		// toward the tee, along -z.
		Object("PortalExit", new Vector3(-4, 0, 12), tag: "portalexit").transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject wind = Object("WindZone", new Vector3(-4, 0.5f, 9));
		Box(wind, new Vector3(2, 1, 2), true);
		// Child of the zone, at its centre, turned 90 degrees about y so that its forward is +x.
		GameObject indicator = Object("WindIndicator", wind.transform.position, wind.transform);
		indicator.transform.rotation = Quaternion.Euler(0, 90, 0);
		indicator.Add<Renderer>();
		wind.Add<zone>(z => { z.windIndicator = indicator; z.windPower = 30; });
		GameObject water = Object("Water", new Vector3(0, -1, 20));
		water.Add<Renderer>(r => r.material = new Material("Water"));
		water.Add<ScrollUV>();
		GameObject flag = Object("Flag", new Vector3(1, 0, 9));
		flag.Add<Animation>();
		flag.Add<wrapmode>();
		GameObject aim = Object("Camera", Vector3.zero);
		// The camera joystick covers x 20..200 and y 560..740 in GUI coordinates, measured down
		// from the top. Aim reads its horizontal offset.
		aim.Add<JoystickCS>(j => { j.area = new Rect(20, 560, 180, 180); j.texture = Texture("CameraControl"); });
		aim.Add<Aim>();
		GameObject shoot = Object("Shoot", Vector3.zero);
		// The shooting joystick is its mirror at x 824..1004, read by Shoot.
		shoot.Add<JoystickCS>(j => { j.area = new Rect(824, 560, 180, 180); j.texture = Texture("ShootControl"); });
		shoot.Add<Shoot>();
	}

	static void Title()
	{
		GameObject game = Engine.Asset(() => Object("game", Vector3.zero, tag: "game").Add<game>(g =>
		{
			g.noOfHoles = 9;
			// Ten entries for nine holes, the first one 0; holesHits and holesTotal are sized to
			// match.
			g.holes = new[] { 0, 3, 3, 4, 2, 3, 4, 3, 5, 4 };
			g.holesHits = new int[10];
			g.holesTotal = new int[10];
			g.normalSW = 1024;
			g.normalSH = 768;
			g.minigolfSkin = new GUISkin { name = "Minigolf" };
			g.mainMenuBack = Texture("TitleBack", 1024, 768);
			g.scores9 = Texture("Scorecard", 800, 300);
			g.parHits = Texture("ParHits", 200, 90);
			g.holeTotal = Texture("HoleTotal", 200, 90);
			g.totalScoreTex = Texture("TotalScore", 400, 200);
		}).gameObject);
		// startgame gets the game and Music prefabs by reference; neither is placed in the scene
		// by this build.
		Object("startgame", Vector3.zero).Add<startgame>(s => { s.game = game; s.music = music; });
	}

	// The car game's scene that the coin run parts sit in, with its smallest car and coins (Car.cs, Coin.cs): a
	// road straight ahead of the car with a coin every 5 m, the turn zones at the bottom left, forward and back at
	// the bottom right.
	static void CoinRun()
	{
		// The Music that the game keeps (musicscript), as Menu.Start makes it: once, not again on Retry.
		if (GameObject.Find("Music(Clone)") == null) UnityEngine.Object.Instantiate(music);
		// The road spans x -5..5 and z -5..25 with its top at y 0. The coins sit on it at z 5, 10
		// and 15, ahead of the car at z 0.
		Box(Object("Road", new Vector3(0, -0.5f, 10)), new Vector3(10, 1, 30));
		GameObject car = Object("Car", new Vector3(0, 0.5f, 0), tag: "car");
		car.Add<SphereCollider>();
		car.Add<Rigidbody>();
		car.Add<Renderer>(r => r.material = new Material("Car"));
		Car driver = car.Add<Car>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject coin = Object("Coin", new Vector3(0, 0.5f, 5 * i), tag: "Coin");
			Box(coin, new Vector3(1, 1, 1), true);
			coin.Add<Coin>();
		}
		GameObject controls = Object("MobileControls", Vector3.zero);
		// Both controls sit on one object, and the Car reads them through these fields. With these
		// values, x and width give 0.02..0.12 for turning and 0.88..0.98 for driving.
		driver.leftRight = controls.Add<LeftRight>(l => { l.x = 0.02f; l.width = 0.1f; l.left = Texture("Left"); l.right = Texture("Right"); });
		driver.upDown = controls.Add<UpDown>(u => { u.x = 0.88f; u.width = 0.1f; u.up = Texture("Up"); u.down = Texture("Down"); });
		GameObject manager = Object("DGameManager", Vector3.zero);
		manager.Add<DGameManager>(d => d.time = 20);
		manager.Add<MenuControls>(m => { m.left = Texture("ControlsLeft", 400, 400); m.right = Texture("ControlsRight", 400, 400); });
	}
}
