/*
 * Plays the GamePlay scene. start loads it and clears its paras; tests then place prefabs with
 * spawn, tap screen points with run, and check bullets, score, scene and PropertiesClass state.
 * paras counts live paras by their colour tags, and count counts active objects by name prefix.
 * play empties the sky each second so no para lands during long waits. Tap points are pixels on
 * the 480 by 800 screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Support {
	/// <summary>
	/// These are the para tags in the order of game.paras and game.giftparas: index 0 is green, 2
	/// is red and 4 is the multi gift.
	/// </summary>
	static readonly string[] colours = { "Green", "Yellow", "Red", "Blue", "Multi" };

	/// <summary>
	/// Both scripts sit on the Player object and are looked up on each use, so they follow a
	/// reloaded scene.
	/// </summary>
	static PlayerControl player { get { return find("Player").GetComponent<PlayerControl>(); } }

	static GameController game { get { return find("Player").GetComponent<GameController>(); } }

	static GameObject spawn(GameObject prefab, float x, float y) {
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	static int paras() {
		return colours.Sum(c => GameObject.FindGameObjectsWithTag(c).Length);
	}

	/// <summary>
	/// Matching by prefix ignores the "(Clone)" suffix. Callers add "(" as in "BulletPack(" to
	/// leave out the button and texts whose names start the same.
	/// </summary>
	static int count(string name) {
		return Engine.Active().Count(o => o.name.StartsWith(name));
	}

	static void clearParas() {
		foreach (string colour in colours) {
			foreach (GameObject para in GameObject.FindGameObjectsWithTag(colour)) {
				Object.Destroy(para);
			}
		}
	}

	/// <summary>Lets the game run, taking away the paras before they land.</summary>
	void play(int seconds) {
		for (int i = 0; i < seconds; i++) {
			clearParas();
			run("wait 1");
		}
	}

	void start() {
		load("GamePlay");
		clearParas();
		run("wait 0.02");
	}

	[Fact]
	public void ParasGiftsAndTheDoveComeOnTimeAndTheGameSpeedsUp() {
		load("GamePlay");
		Assert.Equal(1, paras());
		Assert.Equal(1.75f, PropertiesClass.bulletReloadTime);
		// The second para comes three seconds in: there is none by 2.9 and one by 3.1.
		run("wait 2.9");
		Assert.Equal(1, paras());
		run("wait 0.2");
		Assert.Equal(2, paras());
		play(11);
		// At 3.1 + 11 + 0.8 = 14.9 seconds there is no dove yet; by 15.1 it has come.
		run("wait 0.8");
		Assert.Equal(0, count("Dove"));
		run("wait 0.2");
		Assert.Equal(1, count("Dove"));
		play(4);
		// The gift follows at 20 seconds: there is none at 19.9 and one at 20.1.
		run("wait 0.8");
		Assert.Equal(0, count("Gift") + colours.Sum(c => count(c + "Gift")));
		run("wait 0.2");
		Assert.Equal(1, colours.Sum(c => count(c + "Gift")));
		play(10);
		// By about 30 seconds the para wait is 2.0, the reload time has dropped from 1.75 to 1.5,
		// and the wind blows 0.25 along x.
		Assert.Equal(2.0f, game.paraSpawnWait);
		Assert.Equal(1.5f, PropertiesClass.bulletReloadTime);
		Assert.Equal(0.25f, PropertiesClass.paraWind.x, 3);
		// Loading the scene again puts the reload time back to 1.75.
		load("GamePlay");
		Assert.Equal(1.75f, PropertiesClass.bulletReloadTime);
	}

	[Fact]
	public void TapAimsWithinNinetyDegreesFiresAndReloads() {
		start();
		// A tap at the right edge turns the cannon the full 90 degrees right (z = -90), and the
		// ball flies along +x.
		run("tap 480 100", "wait 0.02");
		Assert.Equal(-90, find("Player").transform.eulerAngles.z);
		Rigidbody2D ball = find("cannonball(Clone)").GetComponent<Rigidbody2D>();
		Assert.True(ball.velocity.x > 2.5f && System.Math.Abs(ball.velocity.y) < 0.01f);
		Assert.Equal(34, PropertiesClass.bullets);
		Assert.Equal("34", text("Bullets"));
		run("tap 240 600");
		Assert.Equal(0, find("Player").transform.eulerAngles.z);
		Assert.Equal(1, count("cannonball"));
		Assert.Equal(34, PropertiesClass.bullets);
		run("wait 1");
		Slider reload = find("Reload").GetComponent<Slider>();
		Assert.Equal(PropertiesClass.bulletReloadTime, reload.maxValue);
		Assert.InRange(reload.value, 1, 1.1f);
		// Two seconds is past the 1.75 reload, so this tap fires. Only one ball is counted because
		// the first has gone.
		run("wait 1", "tap 240 600");
		Assert.Equal(33, PropertiesClass.bullets);
		Assert.Equal(1, count("cannonball"));
	}

	[Fact]
	public void NoShotFromTheBottomTenthOrWhilePaused() {
		start();
		// y 80 is a tenth of the 800-pixel height, which is low enough to be refused.
		run("tap 240 80");
		Assert.Equal(35, PropertiesClass.bullets);
		run("click Pause", "tap 240 600");
		Assert.Equal(35, PropertiesClass.bullets);
	}

	[Fact]
	public void HitParaPopsForTenPoints() {
		start();
		// The para is placed in the path of the upward shot that a tap at 240 600 fires.
		GameObject para = spawn(game.paras[1], 0, -1.5f);
		run("tap 240 600", "wait 1");
		Assert.Equal("Score 10", text("Score"));
		Assert.DoesNotContain(para, Engine.objects);
		Assert.Equal(1, count("DeadSoldier"));
		Assert.Equal(0, count("cannonball"));
	}

	[Fact]
	public void LandedParaWalksToTheTankAndTheThirdHitBlowsItUp() {
		start();
		// y -3.95 is low enough for both paras to land at once and turn into soldiers.
		spawn(game.paras[0], 1.5f, -3.95f);
		spawn(game.paras[1], -1.5f, -3.95f);
		run("wait 0.1");
		Assert.Equal(0, paras());
		Assert.Equal(2, count("Soldier"));
		run("wait 3.2");
		Assert.Equal(0, count("Soldier"));
		// The two soldiers that reached the tank leave Health at 1, so either of the next two is
		// the third hit.
		Assert.Equal(1, find("Health").GetComponent<Slider>().value);
		spawn(game.paras[2], 0, -3.3f);
		spawn(game.paras[3], 0.2f, -3.3f);
		run("wait 0.1");
		Assert.Equal("GameOver", Engine.scene);
		Assert.Equal(PropertiesClass.TANK_BLAST, PropertiesClass.gameOverReason);
	}

	[Fact]
	public void ColourGiftPopsEveryParaOfItsColour() {
		start();
		spawn(game.giftparas[0], 0, -1.5f);
		spawn(game.paras[0], 2, 3);
		spawn(game.paras[0], -2, 2);
		GameObject red = spawn(game.paras[2], 1, 1);
		run("tap 240 600", "wait 1");
		// 70 fits a 50-point gift plus two green paras at 10 each, just as 60 below fits the gift
		// plus one para.
		Assert.Equal("Score 70", text("Score"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Green"));
		Assert.Contains(red, Engine.objects);
	}

	[Fact]
	public void MultiGiftPopsParasWithinTwoUnits() {
		start();
		spawn(game.giftparas[4], 0, -1.5f);
		spawn(game.paras[0], 1, -1);
		// Measured from the gift at (0, -1.5), the para at (1, -1) is √1.25 ≈ 1.12 away and pops,
		// while this one is 2.5 away and stays.
		GameObject far = spawn(game.paras[2], 2.5f, -1.5f);
		run("tap 240 600", "wait 1");
		Assert.Equal("Score 60", text("Score"));
		Assert.Equal(new[] { far }, Engine.Active().Where(o => colours.Contains(o.tag)));
	}

	void countParas(int times) {
		for (int i = 0; i < times; i++) {
			// updateParaCount is called directly, as if that many paras had been counted.
			player.updateParaCount();
		}
		run("wait 0.02");
	}

	[Fact]
	public void ManyParasBringOneBulletPackThatGivesBullets() {
		start();
		// 24 counts bring no pack; the 25th brings one, and more counts while it falls bring no
		// second one.
		countParas(24);
		Assert.Equal(0, count("BulletPack("));
		countParas(1);
		Assert.Equal(1, count("BulletPack("));
		countParas(26);
		Assert.Equal(1, count("BulletPack("));
		GameObject pack = find("BulletPack(Clone)");
		pack.transform.position = new Vector3(0, -1.5f, 0);
		run("tap 240 600", "wait 1");
		Assert.DoesNotContain(pack, Engine.objects);
		Assert.Equal("Score 100", text("Score"));
		// 35 less the shot is 34, and 25 from the pack makes 59.
		Assert.Equal(59, PropertiesClass.bullets);
		Assert.True(count("BulletSprite") > 0);
		// The paras counted while it fell bring the next one at once.
		Assert.Equal(1, count("BulletPack("));
	}

	[Fact]
	public void BulletPackThatLeavesTheViewLetsAnotherCome() {
		start();
		countParas(26);
		// y -6 is below the view, so the pack goes, and 26 new counts bring another.
		find("BulletPack(Clone)").transform.position = new Vector3(0, -6, 0);
		run("wait 0.02");
		Assert.Equal(0, count("BulletPack("));
		countParas(26);
		Assert.Equal(1, count("BulletPack("));
	}

	[Fact]
	public void HittingTheDoveEndsTheGame() {
		start();
		spawn(game.dove, -0.2f, -1.5f);
		run("tap 240 600", "wait 1");
		Assert.Equal("GameOver", Engine.scene);
		Assert.Equal(PropertiesClass.DOVE_HIT, PropertiesClass.gameOverReason);
	}

	[Fact]
	public void OutOfBulletsStopsOnceNoBallFliesThenUsePackOrCancel() {
		PlayerPrefs.SetInt("bullet_pack", 1);
		start();
		PropertiesClass.bullets = 1;
		// The first tap fires the last bullet. The second comes while that ball still flies, so it
		// opens no panel.
		run("tap 240 600", "tap 240 600");
		Assert.False(shown("BulletsOverPanel"));
		// After four seconds the ball is gone, so the tap stops time and shows the panel.
		run("wait 4", "tap 240 600");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("BulletsOverPanel"));
		run("click UsePack");
		Assert.Equal(25, PropertiesClass.bullets);
		Assert.Equal(0, PlayerPrefs.GetInt("bullet_pack"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(shown("BulletsOverPanel"));
		PropertiesClass.bullets = 0;
		// No pack is left, so UsePack leaves the panel up.
		run("wait 3", "tap 240 600", "click UsePack");
		Assert.True(shown("BulletsOverPanel"));
		run("click Cancel");
		Assert.Equal("GameOver", Engine.scene);
		Assert.Equal(PropertiesClass.BULLETS_OVER, PropertiesClass.gameOverReason);
	}

	[Fact]
	public void PauseFreezesResumeEatsOneTapHomeAndRestartLeave() {
		start();
		spawn(game.paras[0], 0, 2);
		run("click Pause", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("PausePanel") && !shown("Pause"));
		Assert.Equal(2, find("GreenPara(Clone)").transform.position.y);
		// The first tap after Resume is swallowed, so bullets stay at 35 until the next tap.
		run("click Resume", "tap 240 600");
		Assert.Equal(1, Time.timeScale);
		Assert.True(shown("Pause") && !shown("PausePanel"));
		Assert.Equal(35, PropertiesClass.bullets);
		run("tap 240 600");
		Assert.Equal(34, PropertiesClass.bullets);
		run("click Pause", "click Restart");
		Assert.Equal("GamePlay", Engine.scene);
		Assert.Equal(35, PropertiesClass.bullets);
		Assert.False(PropertiesClass.paused);
		run("click Pause", "click Home");
		Assert.Equal("LandingPage", Engine.scene);
		Assert.False(PropertiesClass.paused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PackButtonUsesAStoredPackOrOpensTheStoreUntilBack() {
		PlayerPrefs.SetInt("bullet_pack", 1);
		PlayerPrefs.SetInt("currency_awards", 1);
		start();
		run("click BulletPack");
		// 35 + 25 from the stored pack makes 60.
		Assert.Equal(60, PropertiesClass.bullets);
		Assert.Equal("0", text("BulletPackCount"));
		// No pack is left, so the button opens the store and stops time, and time stays stopped
		// through a one-second wait.
		run("click BulletPack");
		Assert.True(shown("StorePanel") && !shown("HUD"));
		Assert.Equal(0, Time.timeScale);
		run("click BuyBullets", "wait 1");
		Assert.Equal(0, Time.timeScale);
		run("click StoreBack");
		Assert.True(shown("HUD") && !shown("StorePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("2", text("BulletPackCount"));
		Assert.True(find("UsePack").GetComponent<Button>().interactable);
	}

	[Fact]
	public void QuakeSpendsAStoredQuakeThenTheArmedOneThenOpensTheStore() {
		PlayerPrefs.SetInt("earthQuake", 1);
		start();
		// 2001 points is expected to arm one quake, which is kept while the stored quake is spent
		// first.
		player.updateScore(2001);
		spawn(game.paras[0], 1, 2);
		spawn(game.paras[3], -1, 0);
		run("wait 0.02", "click Quake");
		Assert.Equal(0, paras());
		// Two paras at 10 each give 2001 + 20 = 2021; the armed quake then pops the red para for
		// 2031.
		Assert.Equal("Score 2021", text("Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("earthQuake"));
		Assert.Equal("0", text("QuakeCount"));
		Assert.True(PropertiesClass.earthQuakeLoaded);
		spawn(game.paras[2], 0, 1);
		run("wait 0.02", "click Quake");
		Assert.Equal("Score 2031", text("Score"));
		Assert.False(PropertiesClass.earthQuakeLoaded);
		// Ten more points, reaching 2041, do not arm another quake.
		player.updateScore(10);
		Assert.False(PropertiesClass.earthQuakeLoaded);
		run("click Quake");
		Assert.True(shown("StorePanel"));
		Assert.True(PropertiesClass.paused);
	}
}
