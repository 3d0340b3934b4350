/*
 * Walks the menu scenes. Tests load LandingPage, Store, Instructions or settings, click buttons or
 * press back with run, and check the scene Engine reports, the music's AudioSource, stored
 * preferences and the log. Button and scene names differ: Settings opens the settings scene, and
 * Help opens Instructions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Support {
	[Fact]
	public void FirstPlayShowsInstructionsOnceThenTheGameWithoutBanner() {
		load("LandingPage");
		run("click Play");
		// The first Play opens the instructions and records helpShown, so the next Play goes to
		// the game.
		Assert.Equal("Instructions", Engine.scene);
		Assert.True(PlayerPrefsX.GetBool("helpShown"));
		run("click Back", "click Play");
		Assert.Equal("GamePlay", Engine.scene);
		// Everything logged before the GamePlay scene starts must end with the banner being
		// hidden.
		Assert.EndsWith("Ads: hide banner", log.ToString().Split("Scene GamePlay")[0].Trim());
	}

	[Theory]
	[InlineData("Store", "Store")]
	[InlineData("Settings", "settings")]
	[InlineData("Help", "Instructions")]
	public void LandingPageButtonsOpenTheirScenes(string button, string scene) {
		load("LandingPage");
		run("click " + button);
		Assert.Equal(scene, Engine.scene);
	}

	[Fact]
	public void BackReturnsToTheLandingPageWhichQuits() {
		load("Store");
		run("back");
		Assert.Equal("LandingPage", Engine.scene);
		Assert.True(find("LandingPage").GetComponent<AudioSource>().isPlaying);
		// Back on the landing page quits instead, which sets Engine.quit through Application.Quit.
		run("back");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialParaStopsTheGameOnceWithItsMessage() {
		load("Instructions");
		// The tutorial para stops time between one and one and a half seconds in.
		run("wait 1");
		Assert.Equal(1, Time.timeScale);
		run("wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("TutorialMessage"));
		run("tap 240 600");
		Assert.Equal(1, Time.timeScale);
		Assert.False(shown("TutorialMessage"));
		run("wait 1");
		// A second later time still runs, so the stop happens only once.
		Assert.Equal(1, Time.timeScale);
		run("click Back");
		Assert.Equal("LandingPage", Engine.scene);
	}

	[Fact]
	public void SettingsKeepSoundAndMusicAndShowThem() {
		load("settings");
		AudioSource music = find("Settings").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.True(shown("SoundOn") && shown("MusicOn"));
		run("click SoundOn", "click MusicOn");
		// The default of true makes this check fail if the key was never written.
		Assert.False(PlayerPrefsX.GetBool("Sound", true));
		Assert.False(PlayerPrefsX.GetBool("Music", true));
		Assert.False(music.isPlaying);
		load("settings");
		Assert.True(shown("SoundOff") && shown("MusicOff"));
		Assert.False(shown("SoundOn") || shown("MusicOn"));
		Assert.False(find("Settings").GetComponent<AudioSource>().isPlaying);
		run("click SoundOff", "click MusicOff");
		Assert.True(PlayerPrefsX.GetBool("Sound") && PlayerPrefsX.GetBool("Music"));
		Assert.True(find("Settings").GetComponent<AudioSource>().isPlaying);
		Assert.True(shown("SoundOn") && shown("MusicOn"));
	}

	[Fact]
	public void MusicOffKeepsTheLandingPageQuiet() {
		PlayerPrefsX.SetBool("Music", false);
		load("LandingPage");
		Assert.False(find("LandingPage").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData("BuyBullets", 2, 0)]
	[InlineData("BuyQuake", 0, 1)]
	public void OneAwardBuysTwoBulletPacksOrOneQuake(string button, int packs, int quakes) {
		PlayerPrefs.SetInt("currency_awards", 1);
		load("Store");
		// One award is enough to buy either item; spending it leaves zero and turns both buttons
		// off.
		Assert.True(find("BuyBullets").GetComponent<Button>().interactable);
		run("click " + button);
		Assert.Equal(packs, PlayerPrefs.GetInt("bullet_pack"));
		Assert.Equal(quakes, PlayerPrefs.GetInt("earthQuake"));
		Assert.Equal(0, PlayerPrefs.GetInt("currency_awards"));
		Assert.Equal(packs.ToString(), text("BulletPackBalance"));
		Assert.Equal("0", text("AwardsBalance"));
		Assert.False(find("BuyBullets").GetComponent<Button>().interactable);
		Assert.False(find("BuyQuake").GetComponent<Button>().interactable);
	}
}
