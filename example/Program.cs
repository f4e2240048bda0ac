// The host's part: builds a scene, runs the Actions as ActionLists and advances the clock.
using System;
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.Video;
using static Host;
using Action = AC.Action;

PlayKeypadSequence keypad = Keypad ();
void Print (string what) => Console.WriteLine ($"{Time.time:0.00}s {what}");
// Steps the clock one frame at a time while waiting holds, printing the state only when it differs
// from the last one printed; if waiting is false from the start, nothing is printed.
void Watch (Func<bool> waiting, Func<string> state)
{
	for (string shown = null; waiting (); Time.Advance (Time.deltaTime))
	{
		if (state () != shown) Print (shown = state ());
	}
}
// Runs the action ahead of the marker, then watches frame by frame until the marker shows that the
// list went on, and prints how long that took.
void RunAndWatch (Action action, Func<string> state)
{
	float start = Time.time;
	Run (action);
	Watch (() => !WentOn, state);
	Print ($"the list went on after {Time.time - start:0.00}s: {state ()}");
}

// Local string 0 holds the digits the keypad plays back, so an argument of 21 lights key 2 and
// then key 1.
LocalVariables.SetStringValue (0, args[0]);
Run (new ActionPlayKeySequence ());
// LitKey gives -1 while no key is lit, as happens between keys.
Watch (() => KickStarter.stateHandler.inCutscene, () => "lit key: " + LitKey (keypad));
// Each key's dialog list appends its digit to local string 8, so after the sequence it holds the
// played digits in order.
Print ("cutscene over, dialogs run: " + LocalVariables.GetStringValue (8));

GameObject display = new GameObject ();
display.AddComponent<TextMesh> ();
foreach (char digit in args[0])
{
	// Subtracting '0' turns the character into its key index, so '7' gives 7; the key's dialog
	// appends the digit to local string 8 again.
	keypad.PlayKey (digit - '0');
	Run (new ActionAddCharToVariable { variableID = 5, charToAdd = digit + "" }, new ActionAddCharToTextMesh { myTarget = display, charToAdd = digit + "" });
	Print ($"pressed {digit}: display {display.GetComponent<TextMesh> ().text}, variable {LocalVariables.GetStringValue (5)}, went on past the check: {WentOn}");
	// Presses come half a second apart, and the tests show only the latest press ending the
	// dialog; the extra 1.5 s below lets that end happen.
	Time.Advance (0.5f);
}
Time.Advance (1.5f);
Print ($"dialog ended {KickStarter.dialog.timesKilled} time(s)");

GameObject rope = new GameObject (), window = new GameObject ();
window.transform.position = new Vector3 (4f, 3f, 0f);
rope.AddComponent<LineRope> ();
rope.AddComponent<LineRenderer> ();
Run (new ActionAttatchRope { ropeObj = rope, targetObj = window });
// One frame runs LateUpdate, which draws the rope from the origin to the window at (4, 3, 0);
// without it both positions stay zero.
Time.Advance (Time.deltaTime);
Print ("rope from " + string.Join (" to ", rope.GetComponent<LineRenderer> ().positions));

MultiSpriteFader fader = Fader ();
// At fade speed 1 the alpha goes from 1 to 0 over about one second, printed each time its
// one-decimal value changes, before the list goes on.
RunAndWatch (new ActionMultiSpriteFade { spriteFaders = fader, fadeType = FadeType.fadeOut, fadeSpeed = 1f, willWait = true }, () => "sprite alpha " + Alphas (fader));
RunAndWatch (new ActionPauseRandom { timeToPauseMin = 1f, timeToPauseMax = 3f }, () => "waiting at random");

VideoPlayer player = new GameObject ().AddComponent<VideoPlayer> ();
// The play below waits this length, about 2 s, before the list goes on.
player.length = 2;
Func<string> video = () => $"video {player.url} playing {player.isPlaying}, looping {player.isLooping}, volume {player.directAudioVolume}";
RunAndWatch (new ActionManageVideoPlayer { Target = player.gameObject, Url = "intro.mp4", PlayChangesSettings = true, Loop = true, AudioVolume = 0.5f }, video);
Run (new ActionManageVideoPlayer { Target = player.gameObject, CurrentAction = ActionManageVideoPlayer.PlayerActions.Stop });
Print (video ());

// The scene's parts, which the tests build the same way.
public static class Host
{
	// Ten unlit keys, each with a clip and a dialog list that appends its digit to local string 8.
	public static PlayKeypadSequence Keypad ()
	{
		PlayKeypadSequence keypad = new GameObject ().AddComponent<PlayKeypadSequence> ();
		keypad.sfxManager = keypad.gameObject.AddComponent<Sound> ();
		keypad.keyObjs = Array.ConvertAll (new int[10], _ => new GameObject ());
		// A key counts as lit while its SpriteRenderer is enabled, which is what LitKey looks for.
		Array.ForEach (keypad.keyObjs, key => key.AddComponent<SpriteRenderer> ().enabled = false);
		keypad.keySounds = Array.ConvertAll (new int[10], _ => new AudioClip ());
		keypad.dialogs = Array.ConvertAll ("0123456789".ToCharArray (), key => new ActionListAsset { actions = { new ActionAddCharToVariable { variableID = 8, charToAdd = key + "" } } });
		// A list holding only the marker, so WentOn also turns true when the keypad runs this
		// list, as it does after a sequence ends in the tests.
		keypad.noKeyActionList = List ();
		return keypad;
	}

	public static MultiSpriteFader Fader ()
	{
		MultiSpriteFader fader = new GameObject ().AddComponent<MultiSpriteFader> ();
		fader.sprites = new[] { new GameObject ().AddComponent<SpriteRenderer> (), new GameObject ().AddComponent<SpriteRenderer> () };
		return fader;
	}

	public static int LitKey (PlayKeypadSequence keypad) => Array.FindIndex (keypad.keyObjs, key => key.GetComponent<SpriteRenderer> ().enabled);
	public static string Alphas (MultiSpriteFader fader) => string.Join (" ", Array.ConvertAll (fader.sprites, sprite => sprite.color.a.ToString ("0.0")));

	// The Actions, then one that marks in local string 9 that the list went on to it.
	public static ActionListAsset List (params Action[] actions) => new ActionListAsset { actions = new List<Action> (actions) { new ActionAddCharToVariable { variableID = 9, charToAdd = "+" } } };
	/// <summary>
	/// Unset local strings read as empty, so this stays false until a marker is appended.
	/// </summary>
	public static bool WentOn => LocalVariables.GetStringValue (9) != "";

	public static void Run (params Action[] actions)
	{
		// Clears the marker first, so that WentOn reflects only this run.
		LocalVariables.SetStringValue (9, "");
		// Actions that need no wait finish before this returns; later steps resume inside
		// Time.Advance.
		AdvGame.RunActionListAsset (List (actions));
	}
}
