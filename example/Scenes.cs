// The host's part, which Unity's scene files play in the game: each scene that LoadLevel names,
// built in code with its objects, scripts, wired fields and prefabs. Art is blank: a Renderer and a
// Collider2D are boxes of a given size.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// The order of these names fixes the index of each template in paras and gifts. Each name is
	/// also the tag of its para, and "Multi" is the one gift given multi = true, so for i = 4
	/// makePrefabs builds "MultiPara" tagged "Multi" and "MultiGift".
	/// </summary>
	static readonly string[] colours = { "Green", "Yellow", "Red", "Blue", "Multi" };
	/// <summary>
	/// These are templates filled once by makePrefabs and kept for the rest of the run. Nothing
	/// here clears them, so they outlive scene loads and Engine.Reset.
	/// </summary>
	static GameObject cannonball, bulletPack, dove, scorePopper, line;
	/// <summary>
	/// paras and gifts hold one entry per colour at matching indices. paras also marks that
	/// makePrefabs has already run.
	/// </summary>
	static GameObject[] paras, gifts;

	/// <summary>
	/// This must run before Engine.Load can find any scene by name. Registering again replaces each
	/// builder in Engine's dictionary, so a second Host.Start does no harm.
	/// </summary>
	public static void Register() {
		register("LandingPage", landingPage);
		register("Instructions", instructions);
		register("settings", settings);
		register("Store", store);
		register("GamePlay", gamePlay);
		register("GameOver", gameOver);
	}

	static void register(string name, Action build) {
		// The wrapper prints "Scene NAME" before each build, so the console shows every scene
		// change, including those a script asks for mid-frame.
		Engine.RegisterScene(name, () => {
			Console.WriteLine("Scene " + name);
			build();
		});
	}

	static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject o = new GameObject(name);
		// The position is set before the object is parented, and it defaults to the origin. With
		// no parent the object stays at the top level.
		o.transform.position = new Vector3(x, y, 0);
		o.transform.parent = parent == null ? null : parent.transform;
		return o;
	}

	static GameObject panel(string name) {
		GameObject o = make(name);
		// The panel starts inactive, so Engine.Active skips it and every child of it. Host's click
		// cannot reach its buttons until a script activates the panel.
		o.SetActive(false);
		return o;
	}

	static Button button(string name, Action click, GameObject parent = null) {
		Button b = make(name, parent).AddComponent<Button>();
		// Host's "click NAME" command finds the first active object with that name and invokes
		// this Action. Button names are therefore kept distinct within a scene, as with StoreBack
		// beside Back.
		b.onClick = click;
		return b;
	}

	static Text text(string name, GameObject parent = null) {
		return make(name, parent).AddComponent<Text>();
	}

	static Sprite sprite(string name) {
		return new Sprite { name = name };
	}

	static void camera(int audioSources) {
		GameObject o = make("Main Camera");
		// The MainCamera tag is what Camera.main looks for. The camera sits at z = -10, in front
		// of the z = 0 plane where make places everything.
		o.tag = "MainCamera";
		o.transform.position = new Vector3(0, 0, -10);
		o.AddComponent<Camera>();
		// Scenes that run the game ask for nine AudioSource components on the camera; the menus
		// ask for none.
		for (int i = 0; i < audioSources; i++) {
			o.AddComponent<AudioSource>();
		}
	}

	static void landingPage() {
		camera(0);
		GameObject o = make("LandingPage");
		// The script is added before the buttons because each button's delegate binds to this
		// instance.
		LandingPageScript page = o.AddComponent<LandingPageScript>();
		o.AddComponent<AudioSource>();
		button("Play", page.playClicked);
		button("Store", page.storeClicked);
		button("Settings", page.settingsClicked);
		button("Help", page.instructions);
	}

	static void instructions() {
		camera(9);
		// The argument is built first, so the Instructions object and its script exist before the
		// Back button that calls the script's back.
		button("Back", make("Instructions").AddComponent<InstructionsScript>().back);
		// player calls makePrefabs, so paras is filled before the next line reads paras[0].
		// Calling player after that line would fail on the first run.
		player(make("HUD")).tutorial = true;
		// The tutorial para is a copy of the first template, the green one, placed at (0, 5) above
		// the player.
		GameObject para = (GameObject)UnityEngine.Object.Instantiate(paras[0], new Vector3(0, 5, 0), Quaternion.identity);
		para.name = "TutorialPara";
		para.GetComponent<ParaScript>().isTutorial = true;
		// The message image starts hidden, and TutorialScript is handed the panel so that it can
		// show it.
		GameObject message = panel("TutorialMessage");
		message.AddComponent<Image>().sprite = sprite("Tutorial");
		para.AddComponent<TutorialScript>().messageImage = message;
	}

	static void settings() {
		camera(0);
		GameObject o = make("Settings");
		SettingsScript settings = o.AddComponent<SettingsScript>();
		o.AddComponent<AudioSource>();
		// The buttons are wired crosswise: pressing SoundOn, the button shown while sound is on,
		// calls soundOff, and the same holds for each of the other three.
		settings.soundOnBtn = button("SoundOn", settings.soundOff).gameObject;
		settings.soundOffBtn = button("SoundOff", settings.soundOn).gameObject;
		settings.musicOnBtn = button("MusicOn", settings.musicOff).gameObject;
		settings.musicOffBtn = button("MusicOff", settings.musicOn).gameObject;
		button("Home", settings.homeBtnClicked);
	}

	static void store() {
		camera(0);
		// storeButtons returns the script it attached, so Back can be wired to that script's
		// backButton.
		button("Back", storeButtons(make("Store")).backButton);
	}

	/// <summary>
	/// The Store scene and GamePlay's StorePanel share this builder. The texts and buttons are
	/// children of o, so inside the panel they hide and show with it.
	/// </summary>
	static StoreButtonScript storeButtons(GameObject o) {
		StoreButtonScript store = o.AddComponent<StoreButtonScript>();
		store.bulletBalance = text("BulletPackBalance", o);
		store.quakeBalance = text("QuakeBalance", o);
		store.awardsBalance = text("AwardsBalance", o);
		store.bulletBtn = button("BuyBullets", store.buyBulletPack, o);
		store.quakeBtn = button("BuyQuake", store.buyEarthQuakePack, o);
		return store;
	}

	/// <summary>The tank and its gunner, with the HUD that PlayerControl writes to.</summary>
	static PlayerControl player(GameObject hud) {
		// The prefabs must exist before control.shot takes the cannonball template.
		makePrefabs();
		GameObject o = make("Player", null, 0, -3.5f);
		o.tag = "Player";
		PlayerControl control = o.AddComponent<PlayerControl>();
		control.shot = cannonball;
		control.scoreText = text("Score", hud);
		control.bulletsText = text("Bullets", hud);
		control.tankHealthSlider = make("Health", hud).AddComponent<Slider>();
		// In the chained assignment value is set to 3 first, then maxValue, so the tank starts
		// full at 3 of 3.
		control.tankHealthSlider.maxValue = control.tankHealthSlider.value = 3;
		control.nozzleSlider = make("Reload", hud).AddComponent<Slider>();
		// The hit box belongs to a separate Tank object with no script, half a unit below the
		// Player. The Player object itself has no collider.
		make("Tank", null, 0, -4).AddComponent<Collider2D>().size = new Vector2(1.2f, 0.6f);
		return control;
	}

	static void gamePlay() {
		camera(9);
		GameObject hud = make("HUD");
		PlayerControl control = player(hud);
		// GameController shares the Player object with PlayerControl.
		GameController game = control.gameObject.AddComponent<GameController>();
		game.paras = paras;
		game.giftparas = gifts;
		game.bulletPack = bulletPack;
		game.dove = dove;
		game.spawnValues = new Vector3(2.5f, 4.5f, 0);
		game.doveSpawnValues = new Vector3(-3.5f, 2, 0);
		game.paraSpawnWait = 3;
		game.giftSpawnWait = 10;
		game.bulletSpawnWait = 10;
		game.doveSpawnWait = 20;
		game.paraWind = 0.2f;

		GameObject ui = make("GameUI");
		ButtonScript buttons = ui.AddComponent<ButtonScript>();
		// Both scripts sit on one GameUI object. The quake count text is the same Text as
		// buttons.rangerBalance, so both scripts write one label.
		EarthQuakeScript quake = ui.AddComponent<EarthQuakeScript>();
		quake.scorePopper = scorePopper.GetComponent<GUIText>();
		quake.lineGameObject = line;
		buttons.gamePlayObject = hud;
		buttons.bulletPackBalance = text("BulletPackCount", hud);
		buttons.rangerBalance = quake.count = text("QuakeCount", hud);
		// The Pause button and the two counters are children of hud, which is
		// buttons.gamePlayObject. When hud goes inactive, they drop out of Engine.Active too.
		buttons.pause = button("Pause", buttons.pauseBtn, hud).gameObject;
		button("BulletPack", buttons.useBulletPackClicked, hud);
		button("Quake", quake.shake, hud);

		// PausePanel is a top-level object, not under hud, so it can be shown while hud is hidden.
		buttons.pausePanel = panel("PausePanel");
		button("Resume", buttons.resumeBtn, buttons.pausePanel);
		button("Home", buttons.homeBtn, buttons.pausePanel);
		button("Restart", buttons.restartBtn, buttons.pausePanel);

		// PlayerControl and ButtonScript receive the same panel, so either script can open it.
		control.bulletOverPanel = buttons.bulletOverPanel = panel("BulletsOverPanel");
		buttons.bulletPackBtn = button("UsePack", buttons.useBulletPack, buttons.bulletOverPanel);
		button("Store", buttons.storeConnect, buttons.bulletOverPanel);
		button("Cancel", buttons.cancelBtn, buttons.bulletOverPanel);

		// The in-game store reuses storeButtons, and its three balance texts are also handed to
		// ButtonScript so it can refresh them.
		buttons.storeObject = panel("StorePanel");
		StoreButtonScript store = storeButtons(buttons.storeObject);
		buttons.bulletBalanceStore = store.bulletBalance;
		buttons.quakeBalanceStore = store.quakeBalance;
		buttons.awardsBalanceStore = store.awardsBalance;
		button("StoreBack", buttons.backButton, buttons.storeObject);
	}

	static void gameOver() {
		camera(0);
		GameObject o = make("GameOver");
		ScoreScript score = o.AddComponent<ScoreScript>();
		LeaderBoardList board = o.AddComponent<LeaderBoardList>();
		o.AddComponent<FacebookScript>();
		score.score = text("Score");
		score.totalScore = text("TotalScore");
		score.bulletPack = text("BulletBonus");
		score.awards = text("Awards");
		score.totalAwards = text("TotalAwards");
		score.blastImage = make("BlastImage");
		score.doveImage = make("DoveImage");
		score.bulletsImage = make("BulletsImage");
		score.highScoreImage = make("HighScoreImage");
		score.hintImage = make("Hint").AddComponent<Image>();
		score.hintSprite1 = sprite("Hint1");
		score.hintSprite2 = sprite("Hint2");
		score.hintSprite3 = sprite("Hint3");

		board.highScore = make("LeaderBoardTitle").AddComponent<Image>();
		board.topScore1 = sprite("TopScores");
		board.topScore2 = sprite("NoScores");
		board.scorelistGameObject = panel("ScoreList");
		// Reflection fills name1 to name5 and score1 to score5, five rows to match
		// App42Constants.TOP_PLAYERS_COUNT. A missing field makes GetField return null and
		// SetValue throw. The rows sit under the hidden ScoreList panel.
		for (int i = 1; i <= 5; i++) {
			typeof(LeaderBoardList).GetField("name" + i).SetValue(board, text("Name" + i, board.scorelistGameObject));
			typeof(LeaderBoardList).GetField("score" + i).SetValue(board, text("Score" + i, board.scorelistGameObject));
		}
		board.myScoreText = text("MyScore");
		board.loadingText = text("Loading");
		button("Home", score.homeBtn);
		button("Restart", score.restartBtn);
		button("Share", score.postToFacebook);
		// The board keeps the Connect button's object so that it can show or hide the button.
		board.fbConnect = button("Connect", board.connectToFacebook).gameObject;
	}

	/// <summary>
	/// A template with blank art: a Renderer box width by height centred on the object.
	/// </summary>
	static GameObject prefab(string name, float width, float height) {
		GameObject o = Engine.Prefab(name);
		o.AddComponent<Renderer>().size = new Vector3(width, height, 0);
		return o;
	}

	static GameObject target(string name, float width, float height) {
		GameObject o = prefab(name, width, height);
		// The same-sized Collider2D lets Engine's physics detect overlaps, so only templates built
		// with target can trigger.
		o.AddComponent<Collider2D>().size = new Vector2(width, height);
		return o;
	}

	static GameObject flash(GameObject o, float waitTime) {
		o.AddComponent<FlashScript>().waitTime = waitTime;
		return o;
	}

	/// <summary>The prefabs: templates outside every scene, made once.</summary>
	static void makePrefabs() {
		// Prefabs are made once per run, so later GamePlay and Instructions loads reuse the same
		// templates.
		if (paras != null) {
			return;
		}
		scorePopper = Engine.Prefab("ScorePopper");
		// One GUIText is shared by every para, every gift (as both scorePopper and colorBlast) and
		// the bullet pack.
		GUIText popperText = scorePopper.AddComponent<GUIText>();
		scorePopper.AddComponent<ScorePopperScript>().velocity = new Vector3(0, 0.5f, 0);
		GameObject lineObject = Engine.Prefab("Line");
		lineObject.AddComponent<LineRenderer>();
		// The Line template gets a FlashScript with a 0.3 wait, and fire and paraFire get 1 and
		// 0.5.
		line = flash(lineObject, 0.3f);
		GameObject fire = flash(prefab("Fire", 0.5f, 0.5f), 1);
		GameObject paraFire = flash(prefab("ParaFire", 0.5f, 0.5f), 0.5f);

		// The Rigidbody2D lets Engine move the cannonball by its velocity each frame, and the
		// "Bullet" tag identifies it.
		cannonball = target("cannonball", 0.2f, 0.2f);
		cannonball.tag = "Bullet";
		cannonball.AddComponent<Rigidbody2D>();
		cannonball.AddComponent<CannonBallScript>();

		GameObject deadSoldier = prefab("DeadSoldier", 0.4f, 0.4f);
		deadSoldier.AddComponent<DeadSoldier>();
		GameObject soldier = prefab("Soldier", 0.4f, 0.6f);
		soldier.AddComponent<Animator>();
		soldier.AddComponent<SoldierWalk>().fire = fire;

		paras = new GameObject[colours.Length];
		gifts = new GameObject[colours.Length];
		for (int i = 0; i < colours.Length; i++) {
			paras[i] = target(colours[i] + "Para", 0.5f, 0.8f);
			paras[i].tag = colours[i];
			paras[i].AddComponent<Animator>();
			ParaScript para = paras[i].AddComponent<ParaScript>();
			para.deadSoldier = deadSoldier;
			para.soldierWalk = soldier;
			para.fire = fire;
			para.paraFire = paraFire;
			para.scorePopper = popperText;

			gifts[i] = target(colours[i] + "Gift", 0.5f, 0.5f);
			GiftScript gift = gifts[i].AddComponent<GiftScript>();
			gift.color = colours[i];
			gift.multi = colours[i] == "Multi";
			gift.scorePopper = gift.colorBlast = popperText;
			gift.lineGameObject = line;
		}

		// This sprite has a Renderer but no collider, so it never takes part in overlaps.
		GameObject bulletSprite = prefab("BulletSprite", 0.2f, 0.2f);
		bulletSprite.AddComponent<BulletAdding>();
		bulletPack = target("BulletPack", 0.5f, 0.5f);
		BulletScript pack = bulletPack.AddComponent<BulletScript>();
		pack.scorePopper = popperText;
		pack.bulletForAnim = bulletSprite;

		// The dove is a target 0.6 wide and 0.4 high with its own script.
		dove = target("Dove", 0.6f, 0.4f);
		dove.AddComponent<DoveScript>();
	}
}
