// The start: does the engine's part for the race. It builds in code what the main menu and the
// race scene would hold (art as blank placeholders), clicks through the menu, then drives the
// player through every checkpoint, running the engine stand-in's frames.
using System;
using UnityEngine;

static class Program
{
	static GameObject Make(string name, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set) where T : Component, new()
	{
		var component = go.AddComponent<T>();
		set(component);
		return component;
	}

	static void Wake(params GameObject[] objects)
	{
		foreach (var go in objects)
		{
			go.SetActive(true);
		}
		Host.Step();
	}

	static void Main()
	{
		Host.Reset();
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
		Wake(trackPicture, trackNumber, nextTrack, backTrack, start, money, buy, nextCar);

		nextTrack.SendMessage("OnMouseUp");
		Console.WriteLine("Track picked: " + number.text);
		nextCar.SendMessage("OnMouseUp");
		buy.SendMessage("OnMouseUp");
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
		var rival = Add<ckp_enemy>(opponent, c => c.totalcheckpost = 4);
		var lap = new GameObject("lap").AddComponent<GUIText>();
		var gameOver = new GameObject("game over window");
		gameOver.SetActive(false);
		var gates = new GameObject[4];
		for (var i = 0; i < gates.Length; i++)
		{
			gates[i] = Make("checkpoint " + i, "checkpoint");
			gates[i].transform.position = new Vector3(0, 0, 50 * i);
			gates[i].AddComponent<Renderer>();
			gates[i].AddComponent<BoxCollider>();
			Add<checkpoints>(gates[i], c => { c.Lap = lap; c.cars = new[] { opponent, null, null }; c.window_gameovar = gameOver; });
		}
		Add<CarCheckpoint>(player, c => c.checkPointArray = Array.ConvertAll(gates, g => g.transform));
		var place = Add<Positioncheck>(player, p => { p.enemies = new[] { rival }; p.text_position = new GameObject("place").AddComponent<GUIText>(); });
		var starter = Make("start setting");
		starter.AddComponent<startsetting>();
		var pause = Make("pause button");
		pause.AddComponent<GUITexture>();
		Add<PauseMenu>(pause, p => { p.btn = sPause.Pause; p.window_Pause = new GameObject("pause window"); });
		Wake(camera, player, opponent, starter, pause, gates[0], gates[1], gates[2], gates[3]);

		// Drive through every checkpoint and back over the first, which ends the one-lap race.
		foreach (var gate in new[] { 0, 1, 2, 3, 0 })
		{
			for (var frame = 0; frame < 50; frame++)
			{
				player.transform.position = Vector3.Lerp(player.transform.position, gates[gate].transform.position, 0.1f);
				Host.Step();
			}
			gates[gate].SendMessage("OnTriggerEnter", player.collider);
			Console.WriteLine("Passed " + gates[gate].name + ", lap " + lap.text + ", place " + place.text_position.text);
		}
		Console.WriteLine("Game-over window shown: " + gameOver.activeSelf);
	}
}
