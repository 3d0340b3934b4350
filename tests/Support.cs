/*
 * Test base that puts the engine, registered scenes, static game flags and stored scores or links
 * back to a known state before each test, captures console output, and offers helpers to load a
 * scene, send host commands in order and read named objects.
 */
using System;
using System.IO;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.social;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, drives the scenes that example/ builds through the
/// host's commands, and reads what the game logged.</summary>
public abstract class Support {
	protected StringWriter log = new StringWriter();

	protected Support() {
		Console.SetOut(log);
		Engine.Reset();
		Scenes.Register();
		PropertiesClass.earthQuakeLoaded = false;
		PropertiesClass.paused = PropertiesClass.pauseCancelled = false;
		PropertiesClass.APP42_DATA_READY = PropertiesClass.CONNECTION_ERROR = false;
		PropertiesClass.gameOverReason = PropertiesClass.TANK_BLAST;
		FB.UserId = FB.AccessToken = FB.UserName = "";
		ScoreBoardService.saved.Clear();
		SocialService.linked.Clear();
		App42Constants.topRankers = App42Constants.friendsHighScores = null;
	}

	protected void load(string scene) {
		Engine.Load(scene);
		// Loading is followed by one frame, so the test sees the scene after that frame.
		Engine.Frame();
	}

	protected void run(params string[] commands) {
		foreach (string command in commands) {
			Host.Execute(command);
		}
	}

	protected static GameObject find(string name) {
		// Returns null for an unknown name; text then throws, while shown gives false.
		return Engine.objects.Find(o => o.name == name);
	}

	protected static string text(string name) {
		return find(name).GetComponent<Text>().text;
	}

	protected static bool shown(string name) {
		GameObject o = find(name);
		return o != null && o.activeInHierarchy;
	}
}
