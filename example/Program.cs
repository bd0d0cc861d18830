// The start: does the engine's part for the three games in turn: the falling game, the car garage
// and the race. For each it builds in code what the scenes would hold (art as blank placeholders),
// clicks through the menu, loads what the click asked for and runs the engine stand-in's frames.
using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Objects built by Make wait in asleep, inactive, until Wake switches them on together. Objects
/// from Hidden are never added, so they stay off until a script turns them on.
/// </summary>
static class Program
{
	static readonly List<GameObject> asleep = new List<GameObject>();

	/// <summary>An object of the scene, built inactive so its fields are set before Awake.</summary>
	static GameObject Make(string name, string tag = "Untagged")
	{
		// The tag is given at creation, so it is already set when Wake activates the object.
		// Lookups by tag, such as Camera.main's search for "MainCamera", depend on it.
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		asleep.Add(go);
		return go;
	}

	/// <summary>An object that stays hidden until a script shows it.</summary>
	static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Adds the component and fills its fields through set at once, while a Make object is still
	/// inactive. It returns the component so a caller can keep it or go on from it, as the death
	/// line does with its transform.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set) where T : Component, new()
	{
		var component = go.AddComponent<T>();
		set(component);
		return component;
	}

	/// <summary>Wakes what was built, as a loaded scene is, and runs the first frame.</summary>
	static void Wake()
	{
		// Clearing after activation means the next scene's Make calls start a fresh batch, and
		// objects of an earlier scene are not switched on again.
		foreach (var go in asleep)
		{
			go.SetActive(true);
		}
		asleep.Clear();
		Host.Step();
	}

	static void Main()
	{
		// The three games share one process. PlayerPrefs is a static dictionary, so a value one
		// game writes is still there in the next unless overwritten, as "total_doller" is in the
		// garage and the race.
		Falling();
		Garage();
		Race();
	}

	static void Falling()
	{
		Console.WriteLine("== The falling game ==");
		Host.Reset();

		// The menu "Start": the ad objects, the best score and AllGUI's buttons with the settings box.
		var admob = Make("admobPrefab").AddComponent<AdMob>();
		Make("adbuddizPrefab").AddComponent<AdBuddiz>();
		var best = Make("best").AddComponent<GUIText>();
		Add<ScoreGUI>(best.gameObject, s => s.scoreUI = best);
		// These four are plain active objects, not from Make, and every AllGUI button built by
		// Button shares them.
		var box = new GameObject("box");
		var startButton = new GameObject("startbutton");
		var settingButton = new GameObject("settingbutton");
		var text = new GameObject("text");
		AllGUI Button(string name)
		{
			return Add<AllGUI>(Make(name), g => { g.box = box; g.startbutton = startButton; g.settingbutton = settingButton; g.GUI_text = text; });
		}
		// The buttons are clicked in this order below. Each LoadLevel call overwrites
		// loadedLevelName, so the printed name is the last scene any of them asked for.
		var buttons = new[] { Button("setting"), Button("Level2"), Button("back"), Button("StartGame") };
		Wake();
		Host.Run(2);
		Console.WriteLine(best.text + ", banner shown: " + admob.bannerShown);
		foreach (var button in buttons)
		{
			button.SendMessage("OnMouseDown");
		}
		Console.WriteLine("Scene loaded: " + Application.loadedLevelName + ", banner shown: " + admob.bannerShown);

		// The level: the player, its score, the panels, the death line and an enemy.
		Host.Clear();
		var player = Make("player", "Player");
		player.AddComponent<Animator>();
		player.AddComponent<TrailRenderer>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<AudioSource>();
		var control = Add<PlayerControl>(player, p =>
		{
			p.Protection = new GameObject("Protection");
			p.BoxGUI = Hidden("BoxGUI");
			p.PauseButton = new GameObject("Pause");
			p.audioClip = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		});
		var score = Add<Score>(player, s => s.scoreUI = Make("score text").AddComponent<GUIText>());
		Add<BGLooper>(Make("BGLooper"), l => { l.enemy = new GameObject[4]; l.Props = new GameObject[1]; });
		// Ten "Pipe" panels with 8 by 4 colliders, stacked downward 4 apart: y = 0, -4, …, -36 for
		// i = 0 to 9.
		for (var i = 0; i < 10; i++)
		{
			var pipe = Make("Pipe", "Pipe");
			pipe.AddComponent<BoxCollider2D>().size = new Vector2(8, 4);
			pipe.transform.position = new Vector3(0, -4 * i, 0);
		}
		// The death line sits at y = 40, above the top panel at y = 0. Its warning object starts
		// hidden.
		Add<dealLine>(Make("dealLine"), d => d.exclamatory = Hidden("warning")).transform.position = new Vector3(0, 40, 0);
		var enemy = Make("bird", "Enemy");
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<BoxCollider2D>();
		enemy.AddComponent<enemyAi>();
		Wake();

		// Hold the screen's right half, pass two score lines, then hit the enemy.
		Input.touches = new[] { new Touch(new Vector2(Screen.width, 100), TouchPhase.Stationary) };
		Host.Run(0.5f);
		Input.touches = new Touch[0];
		Console.WriteLine("Steered right by touch: speed " + control.rigidbody2D.velocity.x);
		// One collider tagged "score" stands for a score line, and sending it twice counts as
		// passing two.
		var line = new GameObject("score line") { tag = "score" }.AddComponent<BoxCollider2D>();
		player.SendMessage("OnTriggerEnter2D", line);
		player.SendMessage("OnTriggerEnter2D", line);
		Console.WriteLine(score.scoreUI.text);
		// The Collision2D wraps the bird's collider, so its gameObject is the object tagged
		// "Enemy".
		player.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.collider2D));
		Host.Run(3);
		Console.WriteLine("Game-over panel shown: " + control.BoxGUI.activeSelf);
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}

	static void Garage()
	{
		Console.WriteLine("== The car garage ==");
		Host.Reset();
		// 1000 covers the 600 that carPrice gives the second car.
		PlayerPrefs.SetInt("total_doller", 1000);

		// The menu: Play opens the garage panel, whose buttons work on CarSelect on "Main Camera".
		var menu = new GameObject("menu");
		// The garage buttons are parented under this hidden object. Each is active itself yet out
		// of the active hierarchy until Play shows the panel, which the printed activeInHierarchy
		// checks.
		var garage = Hidden("garage");
		GameObject InGarage(string name)
		{
			var go = Make(name);
			go.transform.parent = garage.transform;
			return go;
		}
		ManuButtons Manu(GameObject go, ManuButtons.HomeUIBtn btns)
		{
			go.AddComponent<AudioSource>();
			// buttonClick is the AudioSource added just above. Each call also makes its own hidden
			// pause window.
			return Add<ManuButtons>(go, b => { b.btns = btns; b.buttonClick = go.audio; b.Gradge = garage; b.MainMenue = menu; b.pauseWindow = Hidden("pause window"); });
		}
		var play = Manu(Make("play"), ManuButtons.HomeUIBtn.Play);
		var buy = InGarage("buy");
		buy.AddComponent<GUITexture>();
		var buyCar = Add<BuyCar>(buy, b =>
		{
			b.carPrice = new[] { 0, 600 };
			b.totalDoller = InGarage("money").AddComponent<GUIText>();
			b.buttonClick = b.buySound = buy.AddComponent<AudioSource>();
		});
		Add<CarSelect>(Make("Main Camera", "MainCamera"), s =>
		{
			s.pos = new GameObject("car spot").transform;
			s.cars = new[] { Hidden("Police car"), Hidden("Racer car") };
			s.totalDoller = Make("money shown").AddComponent<GUIText>();
			s.nextBtn = InGarage("next");
			s.purchaseBtn = buy;
			s.lockTexture = Make("lock").AddComponent<GUITexture>();
			s.price = Make("price").AddComponent<GUIText>();
			s.buyCar = buyCar;
		});
		// Next is clicked before buy, so the purchase acts on the car the arrow moves to.
		var next = Add<CarArrow>(InGarage("next arrow"), a => { a.button = CarArrow.CarSelection.Next; a.buttonClick = a.gameObject.AddComponent<AudioSource>(); });
		var total = Add<TotalDollar>(InGarage("total"), t => t.totalDollar = t.gameObject.AddComponent<GUIText>());
		var playGame = Manu(InGarage("play game"), ManuButtons.HomeUIBtn.PlayGame);
		Wake();

		play.SendMessage("OnMouseUp");
		Host.Step();
		Console.WriteLine("Garage shown: " + garage.activeInHierarchy + ", money " + total.totalDollar.text);
		next.SendMessage("OnMouseUp");
		buy.SendMessage("OnMouseUp");
		Console.WriteLine("Car " + PlayerPrefs.GetInt("car") + " bought, money left: " + buyCar.totalDoller.text);
		playGame.SendMessage("OnMouseUp");
		Console.WriteLine("Scene loaded: " + Application.loadedLevelName);

		// The race: the car with its nitro, a Nitro pickup, the nitro button and pause buttons.
		Host.Clear();
		Make("Main Camera", "MainCamera").AddComponent<MotionBlur>();
		var car = Make("car", "Player");
		car.AddComponent<BoxCollider>();
		car.AddComponent<AudioSource>();
		var controller = Add<CarControllerV2>(car, c => { c.maxSpeed = 100; c.EngineTorque = 1000; });
		Add<NitroController>(car, n => { n.nitroA = Hidden("flame A"); n.nitroB = Hidden("flame B"); n.nitroSound = car.audio; });
		var nitroButton = Hidden("nitro button");
		// The nitro button starts hidden with PauseMenu set to Nitro. The pickup holds it as
		// nitroBtn.
		Add<PauseMenu>(nitroButton, p => p.btn = sPause.Nitro);
		var pickup = Add<Nitro>(Make("nitro pickup"), n => n.nitroBtn = nitroButton);
		pickup.transform.position = new Vector3(0, 0, 30);
		var pause = Manu(Make("pause"), ManuButtons.HomeUIBtn.Pause);
		var resume = Manu(Make("resume"), ManuButtons.HomeUIBtn.Resume);
		// Without this, resume would have its own window from Manu; sharing pause's window lets
		// Resume act on what Pause opened.
		resume.pauseWindow = pause.pauseWindow;
		Wake();

		// Each frame the car covers a tenth of the remaining gap to the pickup at z 30. After 50
		// frames the gap is 30 × 0.9^50 ≈ 0.15.
		for (var frame = 0; frame < 50; frame++)
		{
			car.transform.position = Vector3.Lerp(car.transform.position, pickup.transform.position, 0.1f);
			Host.Step();
		}
		// The trigger is sent directly with the car's BoxCollider, whatever the distance.
		pickup.SendMessage("OnTriggerEnter", car.collider);
		Host.Step();
		Console.WriteLine("Nitro button shown: " + nitroButton.activeSelf + ", max speed " + controller.maxSpeed);
		nitroButton.SendMessage("OnMouseUp");
		Console.WriteLine("Nitro on: max speed " + controller.maxSpeed);
		pause.SendMessage("OnMouseUp");
		Console.WriteLine("Paused: timeScale " + Time.timeScale);
		resume.SendMessage("OnMouseUp");
		Console.WriteLine("Resumed: timeScale " + Time.timeScale);
	}

	static void Race()
	{
		Console.WriteLine("== The race ==");
		Host.Reset();
		// 1500 covers the 1000 that price gives car 1.
		PlayerPrefs.SetInt("total_doller", 1500);

		// The main menu: the track picker, the Start button and the car picker with its purchase.
		var trackPicture = Make("track picture");
		var trackNumber = Make("track number");
		var nextTrack = Make("next track");
		var backTrack = Make("back track");
		var tracks = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		var picture = trackPicture.AddComponent<GUITexture>();
		var number = trackNumber.AddComponent<GUIText>();
		var nextArrow = nextTrack.AddComponent<GUITexture>();
		var backArrow = backTrack.AddComponent<GUITexture>();
		// Both arrows share the three textures, the picture, the number text and the arrow
		// textures, differing only in btn. Each gets its own lock and play objects.
		foreach (var (go, btn) in new[] { (nextTrack, Arrow_track.Next), (backTrack, Arrow_track.Back) })
		{
			Add<arrow_track>(go, a =>
			{
				a.btn = btn;
				a.tex_track = tracks;
				a.gui_track = picture;
				a.text_trackno = number;
				a.lock_g = new GameObject("track lock");
				a.play_g = new GameObject("track play");
				a.gui_next = nextArrow;
				a.gui_back = backArrow;
			});
		}
		var start = Make("start");
		Add<mainmenu>(start, m => { m.btn = Status.Start; m.lock_car = new GameObject("lock"); m.loading = new GameObject("loading"); });
		var money = Make("money");
		var lockCar = new GameObject("car lock");
		var buy = Make("buy");
		buy.AddComponent<GUITexture>();
		// lock_ is the same object as the car arrow's lock_g, and start_ is the start button that
		// the arrow also shows as play_g.
		var purchase = Add<CarPurchase>(buy, p =>
		{
			p.price = new[] { 0, 1000 };
			p.text_total = money.AddComponent<GUIText>();
			p.lock_ = lockCar;
			p.start_ = start;
		});
		var nextCar = Make("next car");
		Add<arrow_cars>(nextCar, a =>
		{
			a.tex_track = new[] { new Texture2D(), new Texture2D() };
			a.gui_track = Make("car picture").AddComponent<GUITexture>();
			a.lock_g = lockCar;
			a.buy_g = buy;
			a.play_g = start;
		});
		Wake();

		nextTrack.SendMessage("OnMouseUp");
		Console.WriteLine("Track picked: " + number.text);
		// In arrow_cars.ActionUp, Next moves portion_no from 0 to 1, the last of two pictures.
		// "is_car_buyed1" reads 0 while unset, so lock and buy are shown and start hidden.
		nextCar.SendMessage("OnMouseUp");
		buy.SendMessage("OnMouseUp");
		// portion_no is a static of arrow_cars, reset to 0 only by the Next arrow's Start.
		Console.WriteLine("Car " + arrow_cars.portion_no + " bought, money left: " + purchase.text_total.text);
		start.SendMessage("OnMouseUp");
		Console.WriteLine("Scene loaded: " + Application.loadedLevelName);

		// The race that Start asked for.
		Host.Clear();
		var camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<MotionBlur>();
		var player = Make("Player car", "Player");
		player.AddComponent<BoxCollider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<CarControllerV2>();
		// Both flame fields point to one object.
		Add<NitroController>(player, n => { n.nitroA = n.nitroB = new GameObject("flames"); n.nitroSound = player.audio; });
		player.AddComponent<PlayerCa>();
		var opponent = Make("Opponent");
		opponent.AddComponent<Rigidbody>();
		opponent.AddComponent<AudioSource>();
		Add<enemy_car>(opponent, e =>
		{
			e.FrontLeftWheel = new GameObject("left wheel").AddComponent<WheelCollider>();
			e.FrontRightWheel = new GameObject("right wheel").AddComponent<WheelCollider>();
			e.GearRatio = new[] { 3f, 2f, 1f };
			e.value1 = 1;
		});
		// totalcheckpost is 4, the number of gates built below.
		var rival = Add<ckp_enemy>(opponent, c => c.totalcheckpost = 4);
		var lap = new GameObject("lap").AddComponent<GUIText>();
		var gameOver = Hidden("game over window");
		// Four gates tagged "checkpoint", 50 apart on z: 0, 50, 100, 150.
		var gates = new GameObject[4];
		for (var i = 0; i < gates.Length; i++)
		{
			gates[i] = Make("checkpoint " + i, "checkpoint");
			gates[i].transform.position = new Vector3(0, 0, 50 * i);
			gates[i].AddComponent<Renderer>();
			gates[i].AddComponent<BoxCollider>();
			// Every gate shares the lap text and the game-over window. cars lists the opponent
			// with two null slots.
			Add<checkpoints>(gates[i], c => { c.Lap = lap; c.cars = new[] { opponent, null, null }; c.window_gameovar = gameOver; });
		}
		// ConvertAll keeps order, so checkPointArray[i] is gate i. CarCheckpoint.Start zeroes its
		// static counters when woken.
		Add<CarCheckpoint>(player, c => c.checkPointArray = Array.ConvertAll(gates, g => g.transform));
		// check_positon gives 1 plus each non-null rival whose ch_points exceeds
		// CarCheckpoint.ch_checkpoints, so with one rival the place is 1 or 2.
		var place = Add<Positioncheck>(player, p => { p.enemies = new[] { rival }; p.text_position = new GameObject("place").AddComponent<GUIText>(); });
		var starter = Make("start setting");
		// startsetting's Start sets is_game_start, which enemy_car needs to drive.
		starter.AddComponent<startsetting>();
		var pause = Make("pause button");
		pause.AddComponent<GUITexture>();
		Add<PauseMenu>(pause, p => { p.btn = sPause.Pause; p.window_Pause = new GameObject("pause window"); });
		Wake();

		// Drive through every checkpoint and back over the first, which ends the one-lap race.
		foreach (var gate in new[] { 0, 1, 2, 3, 0 })
		{
			for (var frame = 0; frame < 50; frame++)
			{
				// From one gate toward the next, 50 apart, the car ends about 50 × 0.9^50 ≈ 0.26
				// short after 50 frames.
				player.transform.position = Vector3.Lerp(player.transform.position, gates[gate].transform.position, 0.1f);
				Host.Step();
			}
			// The trigger is sent directly with the player's BoxCollider, whatever the remaining
			// distance.
			gates[gate].SendMessage("OnTriggerEnter", player.collider);
			Console.WriteLine("Passed " + gates[gate].name + ", lap " + lap.text + ", place " + place.text_position.text);
		}
		Console.WriteLine("Game-over window shown: " + gameOver.activeSelf);
	}
}
