/*
 * Tests each Action by running it through Host's List and Run, then moving the clock with
 * Time.Advance and checking scene state, local variables and the WentOn marker. The constructor
 * wipes the static scene, clock, variables and handlers, then builds a fresh keypad and fader, so
 * every test starts at time zero. Times are checked a little before and a little after each due
 * moment, because the clock moves in 0.02 s frames.
 */
using System;
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.Video;
using Xunit;
using static AC.ActionManageVideoPlayer;
using static Host;
using Action = AC.Action;

// One class, so tests run one at a time, each from a clean scene.
public class Tests
{
	PlayKeypadSequence keypad;
	MultiSpriteFader fader;

	/// <summary>
	/// Without these resets, the objects, coroutines and variables of an earlier test would remain
	/// in the shared static scene and clock.
	/// </summary>
	public Tests ()
	{
		Time.Reset ();
		LocalVariables.values.Clear ();
		KickStarter.stateHandler = new StateHandler ();
		KickStarter.dialog = new Dialog ();
		keypad = Keypad ();
		fader = Fader ();
	}

	static string Text (int id) => LocalVariables.GetStringValue (id);

	// The lit key and the key last sounded.
	string Keys => LitKey (keypad) + " " + Array.IndexOf (keypad.keySounds, keypad.sfxManager.clip);

	[Fact]
	public void TextMeshGoesOnOnceAtTheFourthChar ()
	{
		GameObject display = new GameObject ();
		display.AddComponent<TextMesh> ().text = "12";
		ActionAddCharToTextMesh add = new ActionAddCharToTextMesh { myTarget = display, charToAdd = "3" };
		// The first run turns "12" into "123" and the list stops there; the second run makes
		// "1233" and goes on to the marker.
		Run (add);
		Assert.False (WentOn);
		Run (add);
		Assert.Equal ("1233", display.GetComponent<TextMesh> ().text);
		Assert.True (WentOn);
		Assert.False (add.CheckCondition ());
	}

	[Fact]
	public void AddCharToVariableAppends ()
	{
		LocalVariables.SetStringValue (2, "4");
		Run (new ActionAddCharToVariable { variableID = 2, charToAdd = "1" });
		// The value is appended as text: "4" then "1" gives "41", not 5.
		Assert.Equal ("41", Text (2));
	}

	[Fact]
	public void RopeIsDrawnToTheNewTarget ()
	{
		GameObject rope = new GameObject (), window = new GameObject ();
		rope.AddComponent<LineRope> ();
		rope.AddComponent<LineRenderer> ();
		window.transform.position = new Vector3 (5f, 3f, 0f);
		Run (new ActionAttatchRope { ropeObj = rope, targetObj = window });
		Time.Advance (Time.deltaTime);
		Assert.Equal (new[] { new Vector3 (), window.transform.position }, rope.GetComponent<LineRenderer> ().positions);
	}

	[Fact]
	public void FadeFromParameterWaitsFadeSpeed ()
	{
		ActionListAsset list = List (new ActionMultiSpriteFade { parameterID = 0, fadeType = FadeType.fadeOut, fadeSpeed = 1f, willWait = true });
		// A new parameter's ID defaults to 0, which matches parameterID, so the fader is taken
		// from the parameter's GameObject.
		list.parameters.Add (new ActionParameter { gameObject = fader.gameObject });
		AdvGame.RunActionListAsset (list);
		Time.Advance (0.5f);
		// At 0.5 s into a one-second fade, Lerp from 1 to 0 gives 0.5.
		Assert.Equal ("0.5 0.5", Alphas (fader));
		Assert.False (WentOn);
		Time.Advance (0.55f);
		Assert.Equal ("0.0 0.0", Alphas (fader));
		Assert.True (WentOn);
	}

	[Fact]
	public void FadeSkipAndNoFaderEndAtOnce ()
	{
		ActionMultiSpriteFade fade = new ActionMultiSpriteFade { spriteFaders = fader, fadeType = FadeType.fadeOut, fadeSpeed = 2f };
		fade.Run ();
		// Skip jumps to the end alpha without moving the clock; the fade below has no fader, so it
		// ends at once despite willWait.
		fade.Skip ();
		Assert.Equal ("0.0 0.0", Alphas (fader));
		Run (new ActionMultiSpriteFade { fadeSpeed = 2f, willWait = true });
		Assert.True (WentOn);
	}

	[Fact]
	public void WaitRandomWaitsFromMinToMax ()
	{
		Run (new ActionPauseRandom { timeToPauseMin = 1f, timeToPauseMax = 3f });
		// 0.95 s is under the 1 s minimum, and 3.05 s in total passes the 3 s maximum, whatever
		// value is drawn.
		Time.Advance (0.95f);
		Assert.False (WentOn);
		Time.Advance (2.1f);
		Assert.True (WentOn);
	}

	[Fact]
	public void WaitRandomParameterOverridesAndNegativesClamp ()
	{
		ActionPauseRandom wait = new ActionPauseRandom { timeToPauseMin = 9f, parameterIDMin = 1, timeToPauseMax = -4f };
		wait.AssignValues (new List<ActionParameter> { new ActionParameter { ID = 1, floatValue = -3f } });
		// Parameter 1 replaces the minimum of 9 with -3, and both negative values are raised to 0.
		Assert.Equal ((0f, 0f), (wait.timeToPauseMin, wait.timeToPauseMax));
	}

	[Fact]
	public void PlayVideoAppliesSettingsAndWaitsItsLength ()
	{
		VideoPlayer player = new GameObject ().AddComponent<VideoPlayer> ();
		player.length = 2;
		Run (new ActionManageVideoPlayer { Target = player.gameObject, Url = "a.mp4", PlayChangesSettings = true, Loop = true, AudioVolume = 0.5f });
		Assert.Equal (("a.mp4", true, true, 0.5f), (player.url, player.isPlaying, player.isLooping, player.directAudioVolume));
		// Just short of the 2 s length the list still waits; 0.15 s later it has gone on.
		Time.Advance (1.9f);
		Assert.False (WentOn);
		Time.Advance (0.15f);
		Assert.True (WentOn);
	}

	[Fact]
	public void VideoCustomWaitStopAndChangeSettings ()
	{
		GameObject screen = new GameObject ();
		VideoPlayer player = screen.AddComponent<VideoPlayer> ();
		player.length = 2;
		// The custom 0.5 s wait replaces the 2 s length.
		Run (new ActionManageVideoPlayer { Target = screen, UseCustomWaitTime = true, CustomWaitTime = 0.5f });
		Time.Advance (0.55f);
		Assert.True (WentOn);
		Run (new ActionManageVideoPlayer { Target = screen, CurrentAction = PlayerActions.Stop });
		Assert.False (player.isPlaying);
		Run (new ActionManageVideoPlayer { Target = screen, CurrentAction = PlayerActions.ChangeSettings, Loop = true });
		Assert.True (player.isLooping && !player.isPlaying);
	}

	[Fact]
	public void ReplayKeyCombinationStartsTheKeypad ()
	{
		LocalVariables.SetStringValue (0, "7");
		// The key is lit and sounded at once, and the list goes on without waiting for the
		// sequence to finish.
		Run (new ActionPlayKeySequence ());
		Assert.Equal ("7 7", Keys);
		Assert.True (WentOn);
	}

	[Fact]
	public void SequenceLightsEachKeyInTurnAsACutscene ()
	{
		LocalVariables.SetStringValue (0, "21");
		// Called directly rather than through Run, so WentOn here shows that the keypad's
		// marker-only list ran once the sequence ended.
		keypad.PlaySequence ();
		Assert.Equal ("2 2", Keys);
		Assert.True (KickStarter.stateHandler.inCutscene && LocalVariables.GetBooleanValue (3));
		// By 1.1 s key 2 is unlit but is still the last key sounded; by 1.3 s key 1 is lit and
		// sounded.
		Time.Advance (1.1f);
		Assert.Equal ("-1 2", Keys);
		Time.Advance (0.2f);
		Assert.Equal ("1 1", Keys);
		Assert.False (WentOn);
		Time.Advance (1.2f);
		Assert.Equal ("21", Text (8));
		Assert.False (KickStarter.stateHandler.inCutscene || LocalVariables.GetBooleanValue (3));
		Assert.True (WentOn);
	}

	[Fact]
	public void EmptySequenceEndsAtOnceAndIntegerTwoLeavesKeysUnlit ()
	{
		keypad.PlaySequence ();
		Assert.False (KickStarter.stateHandler.inCutscene);
		Assert.True (WentOn);
		// With integer local 1 set to 2, key 4 still sounds but no key lights.
		LocalVariables.SetIntegerValue (1, 2);
		LocalVariables.SetStringValue (0, "4");
		keypad.PlaySequence ();
		Assert.Equal ("-1 4", Keys);
	}

	[Fact]
	public void KeyPressPlaysAndOnlyTheLatestEndsTheDialog ()
	{
		keypad.PlayKey (5);
		Assert.Equal ("-1 5", Keys);
		Assert.Equal ("5", Text (8));
		// Presses happen at 0, 1.4 and 2.4 s; at 3.8 s no dialog has ended, and at 3.95 s exactly
		// one has, from the last press.
		Time.Advance (1.4f);
		keypad.PlayKey (6);
		Time.Advance (1f);
		keypad.PlayKey (6);
		Time.Advance (1.4f);
		Assert.Equal (0, KickStarter.dialog.timesKilled);
		Time.Advance (0.15f);
		Assert.Equal (1, KickStarter.dialog.timesKilled);
	}
}
