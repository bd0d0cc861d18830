/*
 * Drives the car game's menu, garage, pickup and small scene scripts through the UnityEngine host
 * loop, then checks the results in PlayerPrefs, Application, Time and the objects' state. Each
 * test builds its objects with the SceneTest helpers, sets the scripts' public fields by hand and
 * calls Wake. It then acts through Click, SendMessage, Host.Step or Host.Run. Prefabs are made
 * inactive, so the Find functions, which search only the Live list, pass them over until
 * Instantiate copies them. Timed checks use the default 0.02 s frame, so Run(seconds) steps
 * Math.Round(seconds / 0.02) times.
 */
using UnityEngine;
using Xunit;

public class CarGameTests : SceneTest
{
	/// <summary>
	/// The object is deactivated right after it is built, while it has no scripts, so no script on
	/// it is ever awoken. GameObject.Find and FindGameObjectsWithTag skip it, and Instantiate
	/// activates each copy.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>The garage: CarSelect on "Main Camera", BuyCar on the purchase button, two cars.</summary>
	CarSelect Garage(int money, int price)
	{
		// The balance is written to PlayerPrefs before Wake, so any script that reads it at
		// startup already sees it; C5 expects 700 to show.
		PlayerPrefs.SetInt("total_doller", money);
		var purchase = Make("purchase");
		Add<GUITexture>(purchase);
		var buy = Add<BuyCar>(purchase, b =>
		{
			// Car 0 costs nothing and car 1 costs price. The tests expect the lock and price label
			// to show only on car 1.
			b.carPrice = new[] { 0, price };
			b.totalDoller = Add<GUIText>(Make("money"));
			// One AudioSource serves as both the click and the buy sound, so the isPlaying checks
			// on buySound read that same source.
			b.buttonClick = Add<AudioSource>(purchase);
			b.buySound = b.buttonClick;
		});
		return Add<CarSelect>(Make("Main Camera", "MainCamera"), s =>
		{
			s.pos = new GameObject("pos").transform;
			s.cars = new[] { Prefab("Police"), Prefab("Racer") };
			s.totalDoller = Add<GUIText>(Make("total"));
			s.nextBtn = new GameObject("next");
			s.purchaseBtn = purchase;
			s.lockTexture = Add<GUITexture>(Make("lock"));
			s.price = Add<GUIText>(Make("price"));
			s.buyCar = buy;
		});
	}

	CarArrow Arrow(CarArrow.CarSelection button)
	{
		var go = Make("arrow");
		Add<GUITexture>(go);
		return Add<CarArrow>(go, a =>
		{
			// Gradge stays active while the main menu and level list start inactive. C4 switches
			// between the three panels starting from this state.
			a.button = button;
			a.buttonClick = Add<AudioSource>(go);
			a.Gradge = new GameObject("garage");
			a.MainMenue = new GameObject("menu");
			a.selectLevel = new GameObject("levels");
			a.MainMenue.SetActive(false);
			a.selectLevel.SetActive(false);
		});
	}

	static T Button<T>(GameObject go) where T : MonoBehaviour, new()
	{
		// The texture and audio source are added before the script so that the guiTexture and
		// audio getters, which return the first live match, find them.
		Add<GUITexture>(go);
		Add<AudioSource>(go);
		return Add<T>(go);
	}

	ManuButtons Manu(ManuButtons.HomeUIBtn btns)
	{
		var go = Make("button");
		var button = Button<ManuButtons>(go);
		button.btns = btns;
		button.buttonClick = go.audio;
		button.Gradge = new GameObject("garage");
		button.MainMenue = new GameObject("menu");
		button.pauseWindow = new GameObject("pause");
		return button;
	}

	ButtonPlay Play(ButtonPlay.HomeUIBtn btns)
	{
		var go = Make("button");
		var button = Button<ButtonPlay>(go);
		button.btns = btns;
		button.buttonClick = go.audio;
		button.text = Add<GUIText>(Make("count"));
		return button;
	}

	[Fact]
	public void C1_MenuButtonsNavigate()
	{
		var play = Manu(ManuButtons.HomeUIBtn.Play);
		var counted = Play(ButtonPlay.HomeUIBtn.Play);
		Wake();
		play.Gradge.SetActive(false);
		Click(play);
		Assert.True(play.Gradge.activeSelf);
		Assert.False(play.MainMenue.activeSelf);
		Assert.True(play.buttonClick.isPlaying);
		// "socre" starts at 4, and each Play click on a ButtonPlay or ManuuButtons is expected to
		// add one and show the new count in the shared text: 4, then 5, then 6.
		PlayerPrefs.SetInt("socre", 4);
		Click(counted);
		Assert.Equal("garage", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("socre"));
		Assert.Equal("5", counted.text.text);
		var manuu = Button<ManuuButtons>(Make("manuu"));
		manuu.buttonClick = manuu.audio;
		manuu.text = counted.text;
		Click(manuu);
		Assert.Equal(6, PlayerPrefs.GetInt("socre"));
		Assert.Equal("6", manuu.text.text);
		Click(Manu(ManuButtons.HomeUIBtn.SelectLevel));
		Assert.Equal("level", Application.loadedLevelName);
		Click(Manu(ManuButtons.HomeUIBtn.BackHome));
		Assert.Equal("mainmenu1", Application.loadedLevelName);
		Click(Play(ButtonPlay.HomeUIBtn.BackHome));
		Assert.Equal("mainmenue", Application.loadedLevelName);
		// The time scale is set to 0 first, so the 1 asserted after GaregeBack shows that this
		// button restores it.
		Time.timeScale = 0;
		Click(Manu(ManuButtons.HomeUIBtn.GaregeBack));
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void C2_TheCarChosenInTheGaragePicksTheRaceScene()
	{
		Garage(0, 500);
		var next = Arrow(CarArrow.CarSelection.Next);
		var playGame = Manu(ManuButtons.HomeUIBtn.PlayGame);
		Wake();
		Click(playGame);
		Assert.Equal("PoliceCar", Application.loadedLevelName);
		Click(next);
		Click(playGame);
		Assert.Equal("RacerCar", Application.loadedLevelName);
		Click(Play(ButtonPlay.HomeUIBtn.Level2));
		Assert.Equal("SnowMountain", Application.loadedLevelName);
		var restart = Manu(ManuButtons.HomeUIBtn.Restart);
		Time.timeScale = 0;
		Click(restart);
		Assert.Equal("SnowMountain", Application.loadedLevelName);
		// Four loads are counted: the two PlayGame clicks, the Level2 click and the Restart click.
		// Restart keeps the same scene name, so only this count shows that a reload happened.
		Assert.Equal(4, Application.loadCount);
		Assert.Equal(1, Time.timeScale);
		var manuu = Button<ManuuButtons>(Make("restart"));
		manuu.btns = ManuuButtons.HomeUIBtn.Restart;
		manuu.buttonClick = manuu.audio;
		manuu.pauseWindow = restart.pauseWindow;
		Click(manuu);
		Assert.Equal("SnowMountain", Application.loadedLevelName);
		var replay = Play(ButtonPlay.HomeUIBtn.Restart);
		replay.pauseWindow = restart.pauseWindow;
		Click(replay);
		Assert.Equal("SnowMountain", Application.loadedLevelName);
		// With "car" set back to 0, the same Level2 button is expected to load the police car's
		// scene instead.
		PlayerPrefs.SetInt("car", 0);
		Click(Manu(ManuButtons.HomeUIBtn.Level2));
		Assert.Equal("PoliceCity", Application.loadedLevelName);
	}

	[Fact]
	public void C3_PauseFreezesTimeAndResumeRestoresIt()
	{
		var pause = Manu(ManuButtons.HomeUIBtn.Pause);
		var resume = Manu(ManuButtons.HomeUIBtn.Resume);
		resume.pauseWindow = pause.pauseWindow;
		Wake();
		Click(pause);
		Assert.True(pause.pauseWindow.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Click(resume);
		Assert.False(pause.pauseWindow.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void C4_BrowsingTheGarageShowsOneCarAndItsLock()
	{
		var garage = Garage(0, 500);
		var next = Arrow(CarArrow.CarSelection.Next);
		var back = Add<SelectLevel>(Make("back"), s => { s.button = SelectLevel.CarSelection.Back; s.buttonClick = Add<AudioSource>(Make("click")); });
		var levels = Arrow(CarArrow.CarSelection.SelctLevel);
		Wake();
		Assert.False(garage.lockTexture.enabled);
		Assert.False(garage.price.enabled);
		Click(next);
		// Destroy with no delay takes effect only at the end of a Host.Step. This frame lets any
		// replaced car copy go before the check that exactly one clone remains.
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal("Racer(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name.EndsWith("(Clone)")).name);
		Assert.True(garage.lockTexture.enabled);
		Assert.True(garage.purchaseBtn.guiTexture.enabled);
		Assert.False(garage.nextBtn.activeSelf);
		Assert.True(garage.price.enabled);
		Assert.Equal("Price 500", garage.price.text);
		// A second Next on the last car is expected to leave the index at 1.
		Click(next);
		Assert.Equal(1, garage.index);
		Click(back);
		Assert.Equal(0, PlayerPrefs.GetInt("car"));
		Assert.True(garage.nextBtn.activeSelf);
		Click(levels);
		Assert.True(levels.selectLevel.activeSelf);
		Assert.False(levels.Gradge.activeSelf);
		levels.button = CarArrow.CarSelection.BackGarage;
		Click(levels);
		Assert.True(levels.Gradge.activeSelf);
		Assert.False(levels.selectLevel.activeSelf);
		levels.button = CarArrow.CarSelection.BackMenue;
		Click(levels);
		Assert.True(levels.MainMenue.activeSelf);
		Assert.False(levels.Gradge.activeSelf);
	}

	[Fact]
	public void C5_BuyingACarSpendsTheMoneyAndUnlocksIt()
	{
		var garage = Garage(700, 500);
		var money = Add<TotalDollar>(Make("money"), t => t.totalDollar = Add<GUIText>(Make("text")));
		Wake();
		Assert.Equal("700", money.totalDollar.text);
		// NextCar moves to car 1, priced at 500. Buying it from 700 should leave 200 and store
		// unlock1 = 1.
		garage.NextCar();
		Click(garage.buyCar);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock1"));
		Assert.Equal(200, PlayerPrefs.GetInt("total_doller"));
		Assert.Equal("200", garage.buyCar.totalDoller.text);
		Assert.False(garage.lockTexture.enabled);
		Assert.False(garage.price.enabled);
		Assert.True(garage.nextBtn.activeSelf);
		Assert.True(garage.buyCar.buySound.isPlaying);
		// A ResetGame added afterwards is expected to clear unlock1 back to 0 when it wakes.
		Add<ResetGame>(Make("reset"));
		Wake();
		Assert.Equal(0, PlayerPrefs.GetInt("unlock1"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyChangesNothing()
	{
		// 499 is one short of the 500 price, so nothing is spent, the car stays locked and the buy
		// sound stays silent.
		var garage = Garage(499, 500);
		Wake();
		garage.NextCar();
		Click(garage.buyCar);
		Assert.Equal(0, PlayerPrefs.GetInt("unlock1"));
		Assert.Equal(499, PlayerPrefs.GetInt("total_doller"));
		Assert.True(garage.lockTexture.enabled);
		Assert.False(garage.buyCar.buySound.isPlaying);
	}

	[Fact]
	public void OnAndroidATouchReleasedOnTheButtonActsAndTheMouseDoesNot()
	{
		var play = Manu(ManuButtons.HomeUIBtn.SelectLevel);
		play.guiTexture.pixelInset = new Rect(0, 0, 100, 50);
		Wake();
		Application.platform = RuntimePlatform.Android;
		// On Android the mouse click is expected to do nothing. The touches below are read during
		// the Update of each Host.Step.
		Click(play);
		// Against the inset (0, 0, 100, 50), a touch at x 150 lies outside and one at x 50 lies
		// inside. So only the second release is expected to load the level.
		Input.touches = new[] { new Touch(new Vector2(150, 10), TouchPhase.Ended) };
		Host.Step();
		Assert.Equal("", Application.loadedLevelName);
		Input.touches = new[] { new Touch(new Vector2(50, 10), TouchPhase.Ended) };
		Host.Step();
		Assert.Equal("level", Application.loadedLevelName);
	}

	[Fact]
	public void C6_MusicStartsByTheSavedChoiceAndToggles()
	{
		var go = Make("music");
		var music = Button<MusicControl>(go);
		music.music = go.audio;
		music.buttonClick = Add<AudioSource>(Make("click"));
		Wake();
		Assert.True(music.music.isPlaying);
		Click(music);
		Assert.False(music.music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("GMusic"));
		Click(music);
		Assert.True(music.music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("GMusic"));
		// With GMusic saved as 0, a new MusicControl is expected to stop the shared music when it
		// wakes, so the saved choice wins over the earlier toggle.
		PlayerPrefs.SetInt("GMusic", 0);
		Add<MusicControl>(Make("again"), m => { m.music = music.music; });
		Wake();
		Assert.False(music.music.isPlaying);
	}

	[Fact]
	public void C7_NitroPickupShowsTheButtonAndNitroBoostsForSevenSeconds()
	{
		Add<MotionBlur>(Make("Main Camera", "MainCamera"));
		var car = Make("car", "Player");
		Add<BoxCollider>(car);
		var controller = Add<CarControllerV2>(car, c => { c.maxSpeed = 100; c.EngineTorque = 1000; });
		var nitro = Add<NitroController>(car, n =>
		{
			n.nitroA = new GameObject("flameA");
			n.nitroB = new GameObject("flameB");
			n.nitroSound = Add<AudioSource>(car);
		});
		var pickup = Add<Nitro>(Make("pickup"), n => n.nitroBtn = new GameObject("nitroBtn"));
		pickup.nitroBtn.SetActive(false);
		Wake();
		pickup.SendMessage("OnTriggerEnter", car.collider);
		// Assert.False(pickup) relies on Object's bool operator, which turns false once the object
		// is destroyed. A destroy with no delay happens only at the end of a step, so this step
		// must run first.
		Host.Step();
		Assert.True(pickup.nitroBtn.activeSelf);
		Assert.False(pickup);
		// GameObject.SendMessage logs this line only when no script on the target has the method.
		// Its absence means the blur call reached a receiver.
		Assert.DoesNotContain("SendMessage turnOnMotiobBlur has no receiver!", Debug.logs);
		car.SendMessage("turnOnNitro");
		// 150 and 1500 are 1.5 times the configured 100 and 1000.
		Assert.Equal(150, controller.maxSpeed);
		Assert.Equal(1500, controller.EngineTorque);
		Assert.True(nitro.nitroA.activeSelf && nitro.nitroB.activeSelf);
		Assert.True(nitro.nitroSound.isPlaying);
		// Run(6.9f) is 345 frames of 0.02 s and Run(0.2f) adds 10 more. So the boost must still
		// hold at 6.9 s and be gone by 7.1 s, which brackets seven seconds.
		Host.Run(6.9f);
		Assert.Equal(150, controller.maxSpeed);
		Host.Run(0.2f);
		Assert.Equal(100, controller.maxSpeed);
		Assert.Equal(1000, controller.EngineTorque);
		Assert.False(nitro.nitroA.activeSelf || nitro.nitroSound.isPlaying);
	}

	[Fact]
	public void C8_SparksShowForASecondOnUntaggedTriggers()
	{
		var spark = Add<SparkScript>(Make("car"), s => { s.spark = new GameObject("spark"); s.nitroSound = Add<AudioSource>(Make("sound")); });
		spark.spark.SetActive(false);
		var wall = Add<BoxCollider>(Make("wall"));
		var road = Add<BoxCollider>(Make("road", "Finish"));
		Wake();
		// The trigger on the object tagged Finish is expected to give no spark, while the untagged
		// wall is expected to give one.
		spark.SendMessage("OnTriggerEnter", road);
		Assert.False(spark.spark.activeSelf);
		spark.SendMessage("OnTriggerEnter", wall);
		Assert.True(spark.spark.activeSelf);
		Assert.True(spark.nitroSound.isPlaying);
		// Run(1.1f) is 55 frames, or 1.1 s, just past the one second the spark should show.
		Host.Run(1.1f);
		Assert.False(spark.spark.activeSelf);
		Assert.False(spark.nitroSound.isPlaying);
	}

	[Fact]
	public void C9_PathsCollectTheirNodesAndPathFollowTracksTheNode()
	{
		var root = Make("path");
		var paths = Add<Paths>(root);
		var corners = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10) };
		foreach (var corner in corners)
		{
			var node = Make("node");
			node.transform.position = corner;
			node.transform.parent = root.transform;
		}
		var follow = Add<PathFollow>(Make("car"), f => f.path = paths);
		follow.transform.position = new Vector3(5, 0, 1);
		Wake();
		Assert.Equal(3, paths.nodes.Length);
		Assert.Equal(corners[2], paths.nodes[2].position);
		// Debug.lines is emptied at the start of each Step, so this finds only lines drawn since
		// then. Among them should be the closing line from the last corner back to the first, each
		// end raised one unit on y.
		Assert.Contains(Debug.lines, l => l.start == corners[2] + Vector3.up && l.end == corners[0] + Vector3.up);
		Assert.Equal(0, follow.currentNode);
		Assert.Equal(corners[0], follow.nextNodeMarker.position);
		// From (12, 0, 3) the follower is expected to advance to node 1 and move its marker onto
		// that node's position.
		follow.transform.position = new Vector3(12, 0, 3);
		Host.Step();
		Assert.Equal(1, follow.currentNode);
		Assert.Equal(corners[1], follow.nextNodeMarker.position);
		// The expected result is the part after the backslash, cut at its first dot.
		Assert.Equal("b", Paths.GetFileNameWithoutExtension("a\\b.c.d"));
	}

	[Fact]
	public void C10_SmallScriptsDoWhatTheirCodeSays()
	{
		var arrow = Button<LevelArrow>(Make("arrow"));
		arrow.buttonClick = arrow.audio;
		arrow.selectr_texture = new Texture2D();
		var hidden = Add<OffestCubeMap>(Make("map"), m => m.x = new[] { new GameObject("a") });
		var cubeGo = Make("Cube");
		var box = Add<BoxCollider>(cubeGo, b => b.size = new Vector3(3, 3, 3));
		var cube = Add<CubeScript>(cubeGo, c => c.angle = 50);
		var light = Add<LightScript>(Make("light"));
		var pivot = new GameObject("pivot");
		var orbit = Add<Rotaion>(Make("orbit"), r => { r.abc = pivot; r.speed = 90; });
		orbit.transform.position = new Vector3(1, 0, 0);
		var prefab = Prefab("cube");
		prefab.AddComponent<Renderer>();
		Add<Forloop>(Make("loop"), f => { f.abc = new[] { prefab, prefab }; f.cloure = Color.blue; });
		Wake();
		Click(arrow, "OnMouseEnter");
		Assert.Same(arrow.selectr_texture, arrow.guiTexture.texture);
		Assert.True(arrow.audio.isPlaying);
		Assert.False(hidden.x[0].activeSelf);
		// The 3 by 3 by 3 box is expected to become 3, 2, 3 once the cube script wakes.
		Assert.Equal(new Vector3(3, 2, 3), box.size);
		Assert.Equal(1, cube.transform.eulerAngles.x, 3);
		Host.Step();
		Assert.Equal(cube.transform.eulerAngles.x, light.transform.eulerAngles.y, 3);
		// At speed 90, one 0.02 s frame turns 1.8 degrees, and the expectation assumes two such
		// frames. Turning (1, 0, 0) that far about the y axis through the pivot at the origin
		// gives (cos, 0, -sin) of the angle. Assert.Equal goes through Vector3.Equals, which
		// allows an error of 1e-5.
		var turned = 2 * 1.8f * Mathf.Deg2Rad;
		Assert.Equal(new Vector3(System.MathF.Cos(turned), 0, -System.MathF.Sin(turned)), orbit.transform.position);
		var clones = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "cube(Clone)");
		Assert.Equal(2, clones.Length);
		Assert.Equal(0.9f, clones[0].transform.localScale.y, 3);
		Assert.Equal(0.7f, clones[1].transform.localScale.z, 3);
		// Each copy is expected to turn blue while the prefab stays white, so the colour change
		// must not reach the original's material.
		Assert.All(clones, c => Assert.Equal(Color.blue, c.renderer.material.color));
		Assert.Equal(Color.white, prefab.renderer.material.color);
		Host.Run(2f);
		// After two more seconds the cube's forward is expected to point back along negative z.
		Assert.True(cube.transform.forward.z < -0.1f);
	}

	[Fact]
	public void C10_GizmosAndRaycastPoke()
	{
		var camera = Make("Main Camera", "MainCamera");
		Add<Camera>(camera);
		var poke = Add<TestRayCast>(camera, t => t.pokeForce = 100);
		var gizmos = Add<TestGizmos>(Make("gizmos"), g => g.point = new[] { new GameObject("a").transform, new GameObject("b").transform });
		gizmos.point[1].position = new Vector3(0, 5, 0);
		var target = Make("target");
		Add<BoxCollider>(target);
		var body = Add<Rigidbody>(target);
		target.transform.position = new Vector3(0, 0, 10);
		Wake();
		gizmos.SendMessage("OnDrawGizmos");
		Assert.Equal(5, Gizmos.drawn.Count);
		// The fifth recorded shape should be a blue line from a, at the origin, to b at (0, 5, 0),
		// with 0 as its last field.
		Assert.Equal(("line", Color.blue, Vector3.zero, new Vector3(0, 5, 0), 0f), Gizmos.drawn[4]);
		// By the Transform defaults the camera sits at the origin facing +z, so a click at the
		// screen centre aims at the target at (0, 0, 10). The later click at the corner is
		// expected to miss and leave the velocity as it was.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.mouseButtonsDown.Add(0);
		Host.Step();
		Assert.Equal(new Vector3(0, 0, 2), body.velocity);
		Input.mousePosition = Vector3.zero;
		Input.mouseButtonsDown.Add(0);
		Host.Step();
		Assert.Equal(new Vector3(0, 0, 2), body.velocity);
	}

	[Fact]
	public void L1_LinkButtonsOpenTheirAddresses()
	{
		var allgui = Add<AllGUI>(Make("Website"));
		var like = Play(ButtonPlay.HomeUIBtn.Like);
		var more = Manu(ManuButtons.HomeUIBtn.More);
		var rate = Add<mainmenu>(Make("rate"), m => m.btn = Status.Rateus);
		// AllGUI picks its address by its object's name, as renaming it to Reviews and clicking
		// again shows. Each check reads the last address that Application records as opened.
		Click(allgui, "OnMouseDown");
		Assert.Equal("http://www.valdanex.example/", Application.openedURL);
		allgui.name = "Reviews";
		Click(allgui, "OnMouseDown");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.valdanex.falldown", Application.openedURL);
		Click(like);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.drivinggame", Application.openedURL);
		Click(more);
		Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
		Click(rate);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", Application.openedURL);
	}
}
