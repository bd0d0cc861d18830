/*
 * Checks the racing game's menu, track and car pickers, purchase, sound toggles, in-race buttons,
 * lap counting and opponent car in simulated scenes. Race builds one race scene into the player,
 * gates, rival and rivalCar fields. Menu and Pause build buttons with their windows, and passing a
 * shared menu lets several buttons act on one set of windows. The tests set and check PlayerPrefs
 * and static fields such as arrow_track.portion_no, the CarCheckpoint counters and
 * PlayerCa.is_gameover directly between clicks.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	/// <summary>
	/// Filled by Race and read by the race tests that call it.
	/// </summary>
	GameObject player;
	checkpoints[] gates;
	ckp_enemy rival;
	enemy_car rivalCar;

	/// <summary>A race scene: the Player car, three checkpoints in order and one opponent.</summary>
	void Race()
	{
		// All three gates share one lap text and game-over window. Each gate's cars array holds
		// the opponent followed by two null slots, and totalcheckpost 3 matches the three gates.
		// Wake runs last, so tests start with the scene already started.
		player = Make("car", "Player");
		Add<BoxCollider>(player);
		var lap = Add<GUIText>(Make("lap"));
		var over = new GameObject("gameover");
		over.SetActive(false);
		var opponent = Make("rival");
		Add<Rigidbody>(opponent);
		Add<BoxCollider>(opponent);
		Add<AudioSource>(opponent);
		rivalCar = Add<enemy_car>(opponent, e =>
		{
			e.FrontLeftWheel = Add<WheelCollider>(Make("left"));
			e.FrontRightWheel = Add<WheelCollider>(Make("right"));
			// Two gear ratios; R7 expects gear 1 once the wheels reach 2000 rpm.
			e.GearRatio = new[] { 2f, 1f };
			e.value1 = 1;
		});
		rival = Add<ckp_enemy>(opponent, c => c.totalcheckpost = 3);
		gates = new checkpoints[3];
		for (var i = 0; i < 3; i++)
		{
			var gate = Make("checkpoint" + i, "checkpoint");
			Add<Renderer>(gate);
			Add<BoxCollider>(gate);
			gates[i] = Add<checkpoints>(gate, c => { c.Lap = lap; c.cars = new[] { opponent, null, null }; c.window_gameovar = over; });
		}
		Add<CarCheckpoint>(player, c => c.checkPointArray = System.Array.ConvertAll(gates, g => g.transform));
		Add<Positioncheck>(player, p => { p.enemies = new[] { rival }; p.text_position = Add<GUIText>(Make("place")); });
		Add<PlayerCa>(player);
		Add<startsetting>(Make("start"));
		Wake();
	}

	mainmenu Menu(Status btn, mainmenu shared = null)
	{
		return Add<mainmenu>(Make(btn.ToString()), m =>
		{
			m.btn = btn;
			// Unity object truthiness: with no shared menu each button gets new windows, otherwise
			// it reuses the shared menu's three so one instance shows every switch.
			m.window_select_track = shared ? shared.window_select_track : new GameObject("track");
			m.window_select_car = shared ? shared.window_select_car : new GameObject("car");
			m.window_select_setting = shared ? shared.window_select_setting : new GameObject("setting");
			m.lock_car = new GameObject("lock");
			m.buy_car = new GameObject("buy");
			m.auto = new GameObject("auto");
			m.manual = new GameObject("manual");
			m.loading = new GameObject("loading");
			m.text_total_doller = Add<GUIText>(Make("money"));
		});
	}

	[Fact]
	public void R1_MainMenuSwitchesWindowsAndStartsTheChosenTrack()
	{
		// Preset prefs: 250 money, simulation 1 for automatic, and car 1 selected.
		PlayerPrefs.SetInt("total_doller", 250);
		PlayerPrefs.SetInt("simulation", 1);
		PlayerPrefs.SetInt("currentcar", 1);
		var next = Menu(Status.Next);
		var home = Menu(Status.home, next);
		var setting = Menu(Status.Setting, next);
		var auto = Menu(Status.simulation_auto);
		var manual = Menu(Status.simulation_manual, auto);
		// Manual reuses auto's auto and manual objects so both buttons toggle the same pair.
		manual.auto = auto.auto;
		manual.manual = auto.manual;
		var start = Menu(Status.Start);
		start.loading.SetActive(false);
		Wake();
		Assert.Equal("250$", setting.text_total_doller.text);
		Assert.False(next.lock_car.activeSelf || next.buy_car.activeSelf || start.lock_car.activeSelf);
		Assert.True(auto.auto.activeSelf);
		Assert.False(auto.manual.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
		Click(next);
		Assert.True(next.window_select_track.activeSelf);
		Assert.False(next.window_select_car.activeSelf || next.window_select_setting.activeSelf);
		Click(home);
		Assert.True(next.window_select_car.activeSelf);
		Assert.False(next.window_select_track.activeSelf);
		Click(setting);
		Assert.True(next.window_select_setting.activeSelf);
		Assert.False(next.window_select_car.activeSelf);
		Click(manual);
		Assert.True(auto.manual.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("simulation"));
		Click(auto);
		Assert.True(auto.auto.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("simulation"));
		// Track index 1 is expected to load "level_2" and store that name as current_level.
		arrow_track.portion_no = 1;
		Click(start);
		Assert.True(start.loading.activeSelf);
		Assert.Equal("level_2", Application.loadedLevelName);
		Assert.Equal("level_2", PlayerPrefs.GetString("current_level"));
		// The More button is expected to open the developer's store page.
		Click(Menu(Status.More));
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", Application.openedURL);
	}

	[Fact]
	public void R2_TrackPickerStaysWithinItsTracks()
	{
		var textures = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		var picture = Add<GUITexture>(Make("picture"));
		var number = Add<GUIText>(Make("number"));
		var lockG = new GameObject("lock");
		var play = new GameObject("play");
		var nextGo = Make("next");
		var backGo = Make("back");
		var nextTexture = nextGo.AddComponent<GUITexture>();
		var backTexture = backGo.AddComponent<GUITexture>();
		// Both arrows share the textures, picture, text, lock and play objects and each other's
		// GUITextures, so either can hide the other.
		arrow_track Arrow(GameObject go, Arrow_track btn) => Add<arrow_track>(go, a =>
		{
			a.btn = btn;
			a.tex_track = textures;
			a.gui_track = picture;
			a.text_trackno = number;
			a.lock_g = lockG;
			a.play_g = play;
			a.shop_type = "track";
			a.gui_next = nextTexture;
			a.gui_back = backTexture;
		});
		var next = Arrow(nextGo, Arrow_track.Next);
		var back = Arrow(backGo, Arrow_track.Back);
		// A track index of 2 set before Wake is expected to be reset to 0, shown as "1", with Back
		// hidden and track0 unlocked.
		arrow_track.portion_no = 2;
		Wake();
		Assert.Equal(0, arrow_track.portion_no);
		Assert.Equal("1", number.text);
		Assert.False(backGo.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("track0"));
		Click(next);
		Assert.Same(textures[1], picture.texture);
		Assert.True(nextGo.activeSelf && backGo.activeSelf);
		Assert.False(lockG.activeSelf);
		Assert.Equal("2", number.text);
		// From index 1, two Next clicks stop at 2, the last track, and hide Next. Three Back
		// clicks likewise stop at 0.
		Click(next);
		Click(next);
		Assert.Equal(2, arrow_track.portion_no);
		Assert.Equal("3", number.text);
		Assert.False(nextGo.activeSelf);
		Click(back);
		Click(back);
		Click(back);
		Assert.Equal(0, arrow_track.portion_no);
		Assert.Same(textures[0], picture.texture);
		Assert.False(backGo.activeSelf);
		// On Android, Escape is expected to return to the mainmenu scene.
		Application.platform = RuntimePlatform.Android;
		Input.keysDown.Add(KeyCode.Escape);
		Host.Step();
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void R3_CarPickerAndPurchase()
	{
		PlayerPrefs.SetInt("total_doller", 1000);
		arrow_track.portion_no = 0;
		var cars = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		var picture = Add<GUITexture>(Make("picture"));
		var lockG = new GameObject("lock");
		var buyGo = Make("buy");
		Add<GUITexture>(buyGo);
		var start = new GameObject("start");
		var purchase = Add<CarPurchase>(buyGo, p =>
		{
			// With 1000 money, car 1 at 600 can be bought, leaving 400, but car 2 at 2000 cannot,
			// so nothing changes when it is clicked.
			p.price = new[] { 0, 600, 2000 };
			p.text_total = Add<GUIText>(Make("money"));
			p.lock_ = lockG;
			p.start_ = start;
		});
		// The arrows share the buy object with the purchase button, so its visibility follows the
		// car on show.
		arrow_cars Arrow(Arrow_track btn) => Add<arrow_cars>(Make(btn.ToString()), a =>
		{
			a.btn = btn;
			a.tex_track = cars;
			a.gui_track = picture;
			a.lock_g = lockG;
			a.buy_g = buyGo;
			a.play_g = start;
		});
		var next = Arrow(Arrow_track.Next);
		var back = Arrow(Arrow_track.Back);
		Wake();
		Assert.Equal("1000", purchase.text_total.text);
		Click(next);
		Assert.Equal(1, arrow_cars.portion_no);
		Assert.Same(cars[1], picture.texture);
		Assert.True(lockG.activeSelf && buyGo.activeSelf);
		Assert.False(start.activeSelf);
		Click(purchase);
		Assert.Equal(400, PlayerPrefs.GetInt("total_doller"));
		Assert.Equal(1, PlayerPrefs.GetInt("is_car_buyed1"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
		Assert.Equal("400$", purchase.text_total.text);
		Assert.False(lockG.activeSelf || buyGo.activeSelf);
		Assert.True(start.activeSelf);
		Click(next);
		Click(next);
		Assert.Equal(2, arrow_cars.portion_no);
		Assert.True(lockG.activeSelf && buyGo.activeSelf);
		Click(purchase);
		Assert.Equal(400, PlayerPrefs.GetInt("total_doller"));
		Assert.Equal(0, PlayerPrefs.GetInt("is_car_buyed2"));
		Assert.True(lockG.activeSelf);
		// Returning to the bought car 1 and to the free car 0 shows start. The track index stays
		// 0, showing car and track indexes are kept apart.
		Click(back);
		Assert.True(start.activeSelf);
		Assert.False(lockG.activeSelf);
		Click(back);
		Click(back);
		Assert.Equal(0, arrow_cars.portion_no);
		Assert.True(start.activeSelf);
		Assert.Equal(0, arrow_track.portion_no);
	}

	[Fact]
	public void R4_SoundButtonsToggleTheirPrefsAndTheMusic()
	{
		// Music plays at wake. The music button toggles the Music pref, playback and texture 0 or
		// 1, while the sound button changes only the sound pref.
		var music = Make("Music");
		var source = Add<AudioSource>(music);
		Add<bg_music>(music);
		var textures = new[] { new Texture2D(), new Texture2D() };
		btns_sound Toggle(string type)
		{
			var go = Make(type + "Button");
			return Add<btns_sound>(go, b => { b.Type = type; b.btns_texture = textures; b.btns_gui = Add<GUITexture>(go); });
		}
		var musicButton = Toggle("Music");
		var soundButton = Toggle("sound");
		Wake();
		Assert.True(source.isPlaying);
		Assert.Same(textures[0], musicButton.btns_gui.texture);
		Click(musicButton);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(source.isPlaying);
		Assert.Same(textures[1], musicButton.btns_gui.texture);
		Click(musicButton);
		Assert.True(source.isPlaying);
		Assert.Same(textures[0], musicButton.btns_gui.texture);
		Click(soundButton);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(source.isPlaying);
	}

	/// <summary>
	/// A saved Music value of 1 starts playback at wake, and 0 keeps it silent.
	/// </summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void R4_TheMusicFollowsTheSavedChoiceOnALaterLaunch(int saved, bool plays)
	{
		PlayerPrefs.SetInt("Music", saved);
		var source = Add<AudioSource>(Make("Music"));
		Add<bg_music>(source.gameObject);
		var button = Make("MusicButton");
		Add<btns_sound>(button, b => { b.Type = "Music"; b.btns_texture = new[] { new Texture2D(), new Texture2D() }; b.btns_gui = Add<GUITexture>(button); });
		Wake();
		Assert.Equal(plays, source.isPlaying);
	}

	PauseMenu Pause(sPause btn)
	{
		// Every PauseMenu gets its own windows; tests share one, as with resume.window_Pause,
		// where two buttons must act on it.
		return Add<PauseMenu>(Make(btn.ToString()), p =>
		{
			p.btn = btn;
			p.window_Pause = new GameObject("pause");
			p.window_select_track = new GameObject("track");
			p.window_select_car = new GameObject("car");
			p.window_select_setting = new GameObject("setting");
		});
	}

	[Fact]
	public void R5_InRaceButtons()
	{
		// mainmenu is registered so the Home button can load it.
		Application.levels.Add("mainmenu");
		Add<MotionBlur>(Make("Main Camera", "MainCamera"));
		var car = Make("car", "Player");
		var speed = Add<CarControllerV2>(car, c => c.maxSpeed = 100);
		Add<NitroController>(car, n => { n.nitroA = new GameObject("a"); n.nitroB = n.nitroA; n.nitroSound = Add<AudioSource>(car); });
		// The roll of 30 degrees lets the reset check prove it clears z while keeping the yaw of
		// 90.
		car.transform.eulerAngles = new Vector3(0, 90, 30);
		var pause = Pause(sPause.Pause);
		var resume = Pause(sPause.Resume);
		resume.window_Pause = pause.window_Pause;
		var nitro = Pause(sPause.Nitro);
		var reset = Pause(sPause.reset);
		var play = Pause(sPause.Play);
		Wake();
		pause.window_Pause.SetActive(false);
		Click(pause);
		Assert.True(pause.window_Pause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Click(resume);
		Assert.False(pause.window_Pause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Nitro hides its own button and raises maxSpeed from 100 to 150.
		Click(nitro);
		Assert.False(nitro.gameObject.activeSelf);
		Assert.Equal(150, speed.maxSpeed);
		// Starting from y 0, the first reset lifts the car to y 2 and the immediate second one
		// adds nothing. After 2.1 seconds a third reset lifts it to 4.
		Click(reset);
		Click(reset);
		Assert.Equal(new Vector3(0, 2, 0), car.transform.position);
		Assert.Equal(0, car.transform.eulerAngles.z, 3);
		Assert.Equal(90, car.transform.eulerAngles.y, 3);
		Host.Run(2.1f);
		Click(reset);
		Assert.Equal(new Vector3(0, 4, 0), car.transform.position);
		Click(play);
		Assert.True(play.window_select_setting.activeSelf);
		Assert.False(play.window_select_track.activeSelf || play.window_select_car.activeSelf);
		PlayerPrefs.SetString("current_level", "level_3");
		// Time is stopped first so the check shows Replay restarts time as well as loading
		// current_level.
		Time.timeScale = 0;
		Click(Pause(sPause.Replay));
		Assert.Equal("level_3", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		var home = Pause(sPause.Home);
		// Home after game over loads mainmenu and writes unlocklevel1 as 1.
		home.is_gameover = true;
		Click(home);
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel1"));
	}

	[Fact]
	public void PauseIsIgnoredAfterTheFinish()
	{
		var pause = Pause(sPause.Pause);
		pause.window_Pause.SetActive(false);
		Wake();
		// With the static game-over flag set, Pause must leave the window hidden and time running.
		PlayerCa.is_gameover = true;
		Click(pause);
		Assert.False(pause.window_Pause.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void R6_CheckpointsCountTheLapAndFinishTheRace()
	{
		Race();
		// The rival starts four checkpoints ahead. The rival at gate 1 and the player at gate 2
		// out of order leave the player's count at 0.
		rival.ch_points = 4;
		rivalCar.audio.Play();
		var place = player.GetComponent<Positioncheck>().text_position;
		var lap = gates[0].Lap;
		Assert.Equal("0/1", lap.text);
		gates[1].SendMessage("OnTriggerEnter", rival.collider);
		gates[2].SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(0, CarCheckpoint.ch_checkpoints);
		foreach (var gate in new[] { 0, 1, 2 })
		{
			gates[gate].SendMessage("OnTriggerEnter", player.collider);
			Assert.Equal("0/1", lap.text);
		}
		Assert.Equal("2", place.text);
		// The next gate to pass is expected at alpha 0.8 and a passed one at 0.2.
		Assert.Equal(0.8f, gates[0].renderer.material.color.a);
		Assert.Equal(0.2f, gates[2].renderer.material.color.a);
		Assert.False(gates[0].window_gameovar.activeSelf);
		// Passing gate 0 after 0, 1 and 2 finishes the single lap: the text reads 1/1, the player
		// becomes first, the game-over window opens and the rival's engine sound stops.
		gates[0].SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal("1/1", lap.text);
		Assert.Equal("1", place.text);
		Assert.True(gates[0].window_gameovar.activeSelf);
		Assert.True(PlayerCa.is_gameover);
		Assert.False(rivalCar.audio.isPlaying);
	}

	[Fact]
	public void AReplayedRaceStartsAtLapZero()
	{
		Race();
		foreach (var gate in new[] { 0, 1, 2, 0 })
		{
			gates[gate].SendMessage("OnTriggerEnter", player.collider);
		}
		// A full lap leaves static state behind. After clearing and rebuilding, the lap,
		// checkpoint and game-over statics must be reset, and the start gate must not count a lap.
		Host.Clear();
		Race();
		Assert.Equal(0, CarCheckpoint.currentLap);
		Assert.Equal(0, CarCheckpoint.currentCheckpoint);
		Assert.Equal(0, CarCheckpoint.ch_checkpoints);
		Assert.False(PlayerCa.is_gameover);
		gates[0].SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal("0/1", gates[0].Lap.text);
	}

	[Fact]
	public void R7_OpponentsWaitDriveAndStopAfterTheirLastLap()
	{
		Race();
		var body = rivalCar.rigidbody;
		rivalCar.FrontLeftWheel.rpm = rivalCar.FrontRightWheel.rpm = 1000;
		body.velocity = new Vector3(0, 0, 50);
		// Center of mass y is -1. Motor torque stays 0 at 3.9 seconds and is 300 by 4.1, with drag
		// 0.2.
		Assert.Equal(-1, body.centerOfMass.y);
		Host.Run(3.9f);
		Assert.Equal(0, rivalCar.FrontLeftWheel.motorTorque);
		Host.Run(0.2f);
		Assert.Equal(300, rivalCar.FrontLeftWheel.motorTorque);
		Assert.Equal(0.2f, body.drag, 3);
		// With wheel rpm 1000 and first gear ratio 2, the expected pitch is 1 + 2000/3000, about
		// 1.667.
		Assert.Equal(1 + 2000f / 3000, rivalCar.audio.pitch, 3);
		rivalCar.FrontLeftWheel.rpm = rivalCar.FrontRightWheel.rpm = 2000;
		Host.Step();
		Assert.Equal(1, rivalCar.CurrentGear);
		// The rival exits gates 0, 1, 2, 0, 1; it is still driving before each exit and stops
		// after the fifth.
		for (var i = 0; i < 5; i++)
		{
			Assert.True(rivalCar.is_car_start);
			rival.SendMessage("OnTriggerExit", gates[i % 3].collider);
		}
		Assert.Equal(5, rival.ch_points);
		Assert.False(rivalCar.is_car_start);
		Assert.Equal(0, rivalCar.FrontRightWheel.motorTorque);
		// Speed is kept for 0.9 seconds after the stop, then zeroed by 1.1, with mass 100 and the
		// body asleep.
		Host.Run(0.9f);
		Assert.Equal(50, body.velocity.z);
		Host.Run(0.2f);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.Equal(100, body.mass);
		Assert.True(body.IsSleeping());
	}

	[Fact]
	public void R8_CheckRotationLogsATargetInFront()
	{
		var target = new GameObject("target").transform;
		// A target at z -5 logs nothing starting with "front". Moved to z 5, it is logged as
		// "front   =  5" after one frame.
		target.position = new Vector3(0, 0, -5);
		var check = Add<checkrotation>(Make("check"), c => { c.ReferenceTransform = new GameObject("me").transform; c.TargetTransform = target; });
		Wake();
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("front"));
		target.position = new Vector3(0, 0, 5);
		Host.Step();
		Assert.Equal("front   =  5", Debug.logs[Debug.logs.Count - 1]);
	}
}
