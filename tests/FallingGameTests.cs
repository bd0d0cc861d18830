/*
 * Drives the falling game's scripts in a simulated scene and checks the results. Each test builds
 * game objects, wakes them, and then sends messages, clicks, simulated frames and input. It
 * asserts on PlayerPrefs, object states, velocities and log lines. Button and Player build the
 * fixtures most tests share, and Leaderboard returns the log line written by showing the
 * leaderboard. Button fills the admob and adbuddiz fields with the first call in each test, so
 * later assertions in that test read the same ad objects.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class FallingGameTests : SceneTest
{
	/// <summary>
	/// Set by the first Button call in a test and shared by every button made after it, so banner
	/// state and counters such as interstitials gather across all clicks in one test.
	/// </summary>
	AdMob admob;
	AdBuddiz adbuddiz;

	/// <summary>A button carrying AllGUI, with the objects its buttons move and the ad prefabs.</summary>
	AllGUI Button(string name)
	{
		// Uses Unity's object truthiness, so the two ad objects are created only once per test
		// instance however many buttons are made.
		if (!admob)
		{
			admob = Add<AdMob>(Make("admobPrefab"));
			adbuddiz = Add<AdBuddiz>(Make("adbuddizPrefab"));
		}
		// Every AllGUI gets its own new box, buttons and text objects, so a test must read them
		// through the instance it clicked.
		return Add<AllGUI>(Make(name), g =>
		{
			g.box = new GameObject("box");
			g.startbutton = new GameObject("startbutton");
			g.settingbutton = new GameObject("settingbutton");
			g.GUI_text = new GameObject("text");
			g.StartButton = new GameObject("StartButton");
			g.PauseButton = new GameObject("PauseButton");
		});
	}

	/// <summary>
	/// The player gets its physics, trail, animator and audio components before PlayerControl.
	/// BoxGUI starts inactive so death tests can see it appear. The three clips are indexed by the
	/// tests: 0 on death, 1 when the shield starts and 2 when it ends.
	/// </summary>
	PlayerControl Player()
	{
		var go = Make("player", "Player");
		Add<Animator>(go);
		Add<TrailRenderer>(go);
		Add<Rigidbody2D>(go);
		Add<BoxCollider2D>(go);
		Add<AudioSource>(go);
		var box = new GameObject("BoxGUI");
		box.SetActive(false);
		return Add<PlayerControl>(go, p =>
		{
			p.Protection = new GameObject("Protection");
			p.BoxGUI = box;
			p.PauseButton = new GameObject("PauseButton");
			p.audioClip = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		});
	}

	static string Leaderboard()
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		// Indexes the newest entry, so the log must hold at least one line when this runs; on an
		// empty log Count - 1 is -1 and the index throws.
		return Debug.logs[Debug.logs.Count - 1];
	}

	/// <summary>
	/// A first wake is expected to seed isGravity as "false" and level as 1, make Play Games the
	/// active social platform and mark the player signed in.
	/// </summary>
	[Fact]
	public void F1_FirstLaunchSeedsPrefsOnceAndSignsIn()
	{
		Button("StartGame");
		Wake();
		Assert.Equal("false", PlayerPrefs.GetString("isGravity"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.True(AllGUI.isSignedIn);
		// The level is changed and a second button is woken to show that seeding does not
		// overwrite a value that already exists.
		PlayerPrefs.SetInt("level", 2);
		Button("Restart");
		Wake();
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void F2_SettingsBoxStoresModeAndLevelAndTextColorShowsThem()
	{
		// The setting button is expected to move the box to x 0 and the start and setting buttons
		// to x 10, hide the text and show one AdBuddiz ad. The back button reverses the move on
		// its own objects.
		var setting = Button("setting");
		var back = Button("back");
		var texts = new GUIText[4];
		// The lambda stores the array reference, so filling texts afterwards still reaches the
		// TextColor before Wake.
		var colors = Add<TextColor>(Make("colors"), t => t.text = texts);
		for (var i = 0; i < 4; i++)
		{
			texts[i] = Add<GUIText>(Make("text" + i));
		}
		Wake();
		Click(setting, "OnMouseDown");
		Assert.Equal(0, setting.box.transform.position.x);
		Assert.Equal(10, setting.startbutton.transform.position.x);
		Assert.Equal(10, setting.settingbutton.transform.position.x);
		Assert.False(setting.GUI_text.activeSelf);
		Assert.Equal(1, adbuddiz.shown);
		Click(back, "OnMouseDown");
		Assert.Equal(10, back.box.transform.position.x);
		Assert.True(back.GUI_text.activeSelf);
		Click(Button("tilt"), "OnMouseDown");
		Click(Button("Level2"), "OnMouseDown");
		// One simulated frame runs before the checks, giving TextColor a frame to read the mode
		// and level that were just stored.
		Host.Step();
		// Tilt mode is stored as the string "ture"; F7 and F9 set the same string to select tilt
		// steering.
		Assert.Equal("ture", PlayerPrefs.GetString("isGravity"));
		// Each pair of red texts marks one mode and one level: tilt with level 2 colours texts 0
		// and 3, and touch with level 1 colours texts 1 and 2.
		Assert.Equal(Color.red, texts[0].color);
		Assert.Equal(Color.red, texts[3].color);
		Click(Button("touch"), "OnMouseDown");
		Click(Button("Level1"), "OnMouseDown");
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(Color.red, texts[1].color);
		Assert.Equal(Color.red, texts[2].color);
	}

	[Fact]
	public void F3_BannerShowsInTheMenuAndStartGameHidesItForTheLevel()
	{
		var start = Button("StartGame");
		Wake();
		// The level is set after Wake but before the click, so the loaded scene name "Level2"
		// shows the level is read when StartGame is clicked.
		PlayerPrefs.SetInt("level", 2);
		Assert.False(admob.bannerShown);
		// The banner is hidden at wake and is expected to be shown once 1.5 simulated seconds have
		// passed.
		Host.Run(1.5f);
		Assert.True(admob.bannerShown);
		Click(start, "OnMouseDown");
		Assert.False(admob.bannerShown);
		Assert.Equal("Level2", Application.loadedLevelName);
		// After the menu button is gone, the in-game buttons are woken and two seconds pass
		// without the banner returning.
		Object.Destroy(start.gameObject);
		foreach (var name in new[] { "Pause", "Start", "Back", "Restart" })
		{
			Button(name);
		}
		Wake();
		Host.Run(2);
		Assert.False(admob.bannerShown);
	}

	[Fact]
	public void F4_InGameButtonsPauseResumeGoBackAndRestart()
	{
		// Pause is expected to stop time, show the banner and swap the pause button for the start
		// button. Start undoes all three.
		var pause = Button("Pause");
		Wake();
		Click(pause, "OnMouseDown");
		Assert.Equal(0, Time.timeScale);
		Assert.True(admob.bannerShown);
		Assert.False(pause.PauseButton.activeSelf);
		Assert.True(pause.StartButton.activeSelf);
		var start = Button("Start");
		Click(start, "OnMouseDown");
		Assert.Equal(1, Time.timeScale);
		Assert.False(admob.bannerShown);
		Assert.True(start.PauseButton.activeSelf);
		// Loading Level2 first and recording the load count lets the Restart check prove a fresh
		// load, not just a matching scene name.
		Application.LoadLevel("Level2");
		var loads = Application.loadCount;
		Click(Button("Restart"), "OnMouseDown");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(loads + 1, Application.loadCount);
		// Back is expected to load Start, show exactly one interstitial and bring the banner back.
		Click(Button("Back"), "OnMouseDown");
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Equal(1, admob.interstitials);
		Assert.True(admob.bannerShown);
	}

	[Fact]
	public void F5_LeaderboardSignsInReportsTheBestAndShowsIt()
	{
		var board = Button("Paihang");
		Wake();
		// Starting signed out shows that the click signs in and still produces exactly one log
		// line reporting the stored best score of 42.
		AllGUI.isSignedIn = false;
		PlayerPrefs.SetInt("score", 42);
		// The log is cleared so Assert.Single counts only what this click writes.
		Debug.logs.Clear();
		Click(board, "OnMouseDown");
		Assert.Equal("Leaderboard YOUR_LEADERBOARD_ID: best score 42", Assert.Single(Debug.logs));
		AllGUI.isSignedIn = true;
		// Once signed in, the GameCenter button adds one more leaderboard line.
		Click(Button("GameCenter"), "OnMouseDown");
		Assert.Equal(2, Debug.logs.Count);
	}

	[Fact]
	public void F6_KeysClearPrefsOrQuit()
	{
		Button("StartGame");
		Wake();
		// Holding C for one frame must delete the Init key without asking to quit.
		Input.keysHeld.Add(KeyCode.C);
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("Init"));
		Assert.False(Application.quitAsked);
		Input.keysHeld.Clear();
		foreach (var script in new MonoBehaviour[] { Add<ButtonPlay>(Make("a")), Add<ManuButtons>(Make("b")),
			Add<ManuuButtons>(Make("c")), Add<mainmenu>(Make("d")), Add<PauseMenu>(Make("e")) })
		{
			// The quit flag is reset before each script so every one of the five proves on its own
			// that a pressed Escape quits when its Update runs.
			Application.quitAsked = false;
			Input.keysDown.Add(KeyCode.Escape);
			script.SendMessage("Update");
			Assert.True(Application.quitAsked);
		}
		Application.quitAsked = false;
		// A held Escape over a whole frame is also expected to ask to quit.
		Input.keysHeld.Add(KeyCode.Escape);
		Host.Step();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void F7_SteeringByKeyboardTiltAndTouchIsCappedAndFlips()
	{
		var player = Player();
		Wake();
		// In the editor, a Horizontal axis of -1 gives an x velocity of -5, and the player flips
		// to face left with scale x -1.
		Application.isEditor = true;
		Input.axes["Horizontal"] = -1;
		Host.Step();
		Assert.Equal(-5, player.rigidbody2D.velocity.x, 3);
		Assert.False(player.facingRight);
		Assert.Equal(-1, player.transform.localScale.x);
		Application.isEditor = false;
		player.rigidbody2D.velocity = Vector2.zero;
		// In tilt mode, an acceleration x of 0.1 is expected to give an x velocity of 0.73 after
		// one frame, with the player facing right.
		PlayerPrefs.SetString("isGravity", "ture");
		Input.acceleration = new Vector3(0.1f, 0, 0);
		Host.Step();
		Assert.Equal(0.73f, player.rigidbody2D.velocity.x, 3);
		Assert.True(player.facingRight);
		player.rigidbody2D.velocity = Vector2.zero;
		PlayerPrefs.SetString("isGravity", "false");
		// In touch mode, a stationary touch at screen x 1000 held for two frames is expected to
		// reach three times the tilt speed, 2.19.
		Input.touches = new[] { new Touch(new Vector2(1000, 100), TouchPhase.Stationary) };
		Host.Step();
		Host.Step();
		Assert.Equal(0.73f * 3, player.rigidbody2D.velocity.x, 3);
		player.taunts = new[] { new AudioClip() };
		// With one taunt clip and a probability of -1, the coroutine is expected to have put that
		// clip on the audio source within 1.1 seconds.
		player.tauntProbability = -1;
		player.StartCoroutine(player.Taunt());
		Host.Run(1.1f);
		Assert.Same(player.taunts[0], player.audio.clip);
	}

	[Fact]
	public void F8_DeathShowsThePanelAndReportsTheBestScore()
	{
		// Activated first so the cast in Leaderboard finds a PlayGamesPlatform.
		PlayGamesPlatform.Activate();
		PlayerPrefs.SetInt("score", 7);
		var player = Player();
		var enemy = Add<BoxCollider2D>(Make("bird", "Enemy"));
		Wake();
		// An enemy collision is expected to set Deal, play clip 0 and hide the pause button. The
		// collider is gone after one frame. BoxGUI appears between 2.9 and 3.1 seconds, and the
		// stored best of 7 is reported.
		player.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
		Assert.True(player.GetComponent<Animator>().GetBool("Deal"));
		Assert.Same(player.audioClip[0], player.audio.clip);
		Assert.True(player.audio.isPlaying);
		Assert.False(player.PauseButton.activeSelf);
		Host.Step();
		Assert.False(player.collider2D);
		Host.Run(2.9f);
		Assert.False(player.BoxGUI.activeSelf);
		Host.Run(0.2f);
		Assert.True(player.BoxGUI.activeSelf);
		Assert.Equal("Leaderboard YOUR_LEADERBOARD_ID: best score 7", Leaderboard());
	}

	[Fact]
	public void F9_ShieldLastsTenSecondsAndKillsEnemies()
	{
		var player = Player();
		// The prefab is kept inactive, and only the instantiated copy is woken. After one frame
		// the copy is expected to be rotated 2 degrees around z.
		var prefab = new GameObject("Strong");
		prefab.SetActive(false);
		prefab.AddComponent<BoxCollider2D>();
		prefab.AddComponent<StrongScript>();
		var enemy = Make("bird", "Enemy");
		Add<Animator>(enemy);
		Add<AudioSource>(enemy);
		Add<Rigidbody2D>(enemy);
		Add<BoxCollider2D>(enemy);
		var ai = Add<enemyAi>(enemy);
		Wake();
		var strong = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Host.Step();
		Assert.Equal(2, strong.transform.eulerAngles.z, 3);
		// Touching the shield pickup is expected to destroy it, turn on the trail and Protection
		// and play clip 1.
		player.SendMessage("OnTriggerEnter2D", strong.collider2D);
		Host.Step();
		Assert.False(strong);
		Assert.True(player.GetComponent<TrailRenderer>().enabled);
		Assert.True(player.Protection.activeSelf);
		Assert.Same(player.audioClip[1], player.audio.clip);
		// An enemy touching the Protection collider plays its sound, sets isdeal and loses its
		// collider.
		ai.SendMessage("OnTriggerEnter2D", player.Protection.AddComponent<BoxCollider2D>());
		Host.Step();
		Assert.True(enemy.audio.isPlaying);
		Assert.True(enemy.GetComponent<Animator>().GetBool("isdeal"));
		Assert.False(enemy.collider2D);
		// While shielded, the same 0.1 tilt that gives 0.73 in F7 gives three times that, 2.19, in
		// one frame.
		PlayerPrefs.SetString("isGravity", "ture");
		Input.acceleration = new Vector3(0.1f, 0, 0);
		player.rigidbody2D.velocity = Vector2.zero;
		Host.Step();
		Assert.Equal(0.73f * 3, player.rigidbody2D.velocity.x, 3);
		// After ten seconds the shield, the trail and the boost end, and clip 2 is played.
		Host.Run(10);
		Assert.False(player.Protection.activeSelf);
		Assert.False(player.GetComponent<TrailRenderer>().enabled);
		Assert.Same(player.audioClip[2], player.audio.clip);
	}

	[Fact]
	public void TheDeathLineKillsButEnemiesDoNotWhileShielded()
	{
		// A trigger from an object named "Strong(Clone)" shields the player, so the enemy
		// collision does not kill, but the dealLine trigger still does.
		var player = Player();
		var enemy = Add<BoxCollider2D>(Make("bird", "Enemy"));
		var line = Add<BoxCollider2D>(Make("dealLine"));
		var strong = Add<BoxCollider2D>(Make("Strong(Clone)"));
		Wake();
		player.SendMessage("OnTriggerEnter2D", strong);
		player.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
		Assert.False(player.isDeal);
		player.SendMessage("OnTriggerEnter2D", line);
		Assert.True(player.isDeal);
		Assert.True(player.GetComponent<Animator>().GetBool("Deal"));
		Assert.Same(player.audioClip[0], player.audio.clip);
	}

	[Fact]
	public void StrongScriptGoesAfterTenSecondsOrWhenThePlayerHitsIt()
	{
		// Both objects are named Strong. The one hit by the player collider is gone before 9.9
		// seconds, and the untouched one lasts until just past ten.
		var left = Add<StrongScript>(Make("Strong"));
		var hit = Add<StrongScript>(Make("Strong"));
		var player = Add<BoxCollider2D>(Make("player"));
		Wake();
		hit.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		Host.Run(9.9f);
		Assert.False(hit);
		Assert.True(left);
		Host.Run(0.2f);
		Assert.False(left);
	}

	[Fact]
	public void F10_ScoreCountsScoreTriggersAndKeepsTheBest()
	{
		// The stored best starts at 1. A "score"-tagged trigger adds one point, the wall adds
		// none, and the best only changes once the score passes it.
		PlayerPrefs.SetInt("score", 1);
		var text = Add<GUIText>(Make("ScoreText"));
		var score = Add<Score>(Make("player", "Player"), s => s.scoreUI = text);
		var best = Add<ScoreGUI>(Make("best"), s => s.scoreUI = Add<GUIText>(Make("BestText")));
		var line = Add<BoxCollider2D>(Make("line", "score"));
		var wall = Add<BoxCollider2D>(Make("wall"));
		Wake();
		score.SendMessage("OnTriggerEnter2D", line);
		score.SendMessage("OnTriggerEnter2D", wall);
		Assert.Equal("Score : 1", text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("score"));
		score.SendMessage("OnTriggerEnter2D", line);
		Host.Step();
		Assert.Equal("Score : 2", text.text);
		Assert.Equal("Highest score : 2", best.scoreUI.text);
	}

	[Fact]
	public void F11_PanelsAreRecycledAndSpawnsGrowWithTheScore()
	{
		// Ten 8 by 4 pipes are stacked at y 0, -4 … -36 and x 5. After Wake, each is expected to
		// be moved to an x within -2 to 2.
		var score = Add<Score>(Make("player", "Player"));
		var enemy = new GameObject("Bird") { tag = "Enemy" };
		enemy.SetActive(false);
		var looper = Add<BGLooper>(Make("looper"), l =>
		{
			l.enemy = new[] { enemy, enemy, enemy, enemy };
			l.Props = new GameObject[] { null };
		});
		var pipes = new BoxCollider2D[10];
		for (var i = 0; i < 10; i++)
		{
			pipes[i] = Add<BoxCollider2D>(Make("Pipe", "Pipe"), c => c.size = new Vector2(8, 4));
			pipes[i].transform.position = new Vector3(5, -4 * i, 0);
		}
		// A fixed seed makes the spawn counts repeat from run to run.
		Random.seed = 1;
		Wake();
		Assert.All(pipes, p => Assert.InRange(p.transform.position.x, -2f, 2f));
		var spawned = new int[2];
		// Score 0 and score 750 each get 1000 recycles; points / 750 maps them to slots 0 and 1.
		foreach (var points in new[] { 0, 750 })
		{
			score.score = points;
			Host.Step();
			var before = GameObject.FindGameObjectsWithTag("Enemy").Length;
			for (var i = 0; i < 1000; i++)
			{
				looper.SendMessage("OnTriggerEnter2D", pipes[0]);
			}
			spawned[points / 750] = GameObject.FindGameObjectsWithTag("Enemy").Length - before;
		}
		// 2000 recycles of the top pipe end at y -80000, so each recycle moves it 40 down, which
		// is ten pipes of height 4.
		Assert.Equal(-80000f, pipes[0].transform.position.y);
		// With four enemy slots and 1000 triggers, a 1 in 25 chance gives 160 expected, and 80 to
		// 320 is accepted. At score 750, a 1 in 10 chance gives 400, and 200 to 800 is accepted.
		Assert.InRange(spawned[0], 4 * 1000 / 25 / 2, 4 * 1000 / 25 * 2);
		Assert.InRange(spawned[1], 4 * 1000 / 10 / 2, 4 * 1000 / 10 * 2);
	}

	[Fact]
	public void F12_DeathLineSnapsDescendsAndWarns()
	{
		Make("player");
		// Starting at y 40, the line is expected to snap to 28 on wake, sink about 4.6 in the
		// first second and show the warning only during the second.
		var line = Add<dealLine>(Make("dealLine"), d => d.exclamatory = new GameObject("!"));
		line.transform.position = new Vector3(0, 40, 0);
		Wake();
		Assert.Equal(28, line.transform.position.y, 3);
		Assert.False(line.exclamatory.activeSelf);
		Host.Run(1);
		Assert.Equal(28 - 4.6f, line.transform.position.y, 1);
		Assert.False(line.exclamatory.activeSelf);
		Host.Run(1);
		Assert.True(line.exclamatory.activeSelf);
	}

	[Fact]
	public void F13_EnemiesWanderWithinTheSpeedCapAndGoAfterTenSeconds()
	{
		// Over 495 frames in Level1, the enemy's x speed must reach 3 and never pass it, and its
		// scale x must always match facingRight. It still exists then and is gone 0.2 seconds
		// later.
		Application.LoadLevel("Level1");
		var enemy = Make("bird", "Enemy");
		Add<Animator>(enemy);
		var body = Add<Rigidbody2D>(enemy);
		var ai = Add<enemyAi>(enemy);
		Wake();
		var fastest = 0f;
		for (var t = 0; t < 495; t++)
		{
			Host.Step();
			fastest = System.Math.Max(fastest, Mathf.Abs(body.velocity.x));
			Assert.Equal(ai.facingRight ? 1 : -1, enemy.transform.localScale.x);
		}
		Assert.Equal(3, fastest, 3);
		Assert.True(enemy);
		Host.Run(0.2f);
		Assert.False(enemy);
		// One held at the right cap is pushed back once it picks Run_left.
		Application.LoadLevel("Start");
		var runner = Add<Rigidbody2D>(Make("bird", "Enemy"));
		Add<enemyAi>(runner.gameObject);
		Wake();
		var slowed = false;
		// The velocity is forced back to 3 before every frame, for up to 3000 frames, until a
		// frame ends with it below 3.
		for (var t = 0; t < 3000 && !slowed; t++)
		{
			runner.velocity = new Vector2(3, 0);
			Host.Step();
			slowed = runner.velocity.x < 3;
		}
		Assert.True(slowed);
	}

	[Fact]
	public void F14_FollowersTrackThePlayerAndTheCamera()
	{
		// With the player at (0,-7,10), the camera at (1,2,-10) and an aspect of 0.5625, the
		// expected results are these. The background takes the player's x and y with z Cz 5. The
		// GUI takes the camera's x and y with z -1. The walls sit at x ±5.625, ten times the
		// aspect. The chase camera sits at y -7+2 and z 10-4. The mover sits on the unit direction
		// to the player.
		var player = Make("player", "Player");
		var camera = Make("Main Camera", "MainCamera");
		Add<Camera>(camera, c => c.aspect = 0.5625f);
		var follow = Add<FollowPlayer>(Make("bg"), f => f.Cz = 5);
		var gui = Add<GUIFollow>(Make("gui"), g => g.CameraGame = camera);
		var left = Add<leftWall>(Make("leftWall"));
		var right = Add<leftWall>(Make("rightWall"));
		var chase = Add<CameraFollow>(Make("chase"), c => { c.target = player.transform; c.distance = 4; c.height = 2; c.forward = 1; c.rate = 1; });
		var mover = Add<MoveToObject>(Make("mover"), m => { m.objectToMoveTowards = player.transform; m.speed = 100; m.turnSpeed = 100; });
		player.transform.position = new Vector3(0, -7, 10);
		camera.transform.position = new Vector3(1, 2, -10);
		Wake();
		Assert.Equal(new Vector3(0, -7, 5), follow.transform.position);
		Assert.Equal(new Vector3(1, 2, -1), gui.transform.position);
		Assert.Equal(new Vector3(-5.625f, -7, -1), left.transform.position);
		Assert.Equal(new Vector3(5.625f, -7, -1), right.transform.position);
		Assert.Equal(new Vector3(0, -5, 6), chase.transform.position);
		Assert.Equal(new Vector3(0, -7, 10).normalized, mover.transform.position);
	}
}
