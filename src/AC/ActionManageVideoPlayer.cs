/*
 * Drives a VideoPlayer on a target object, which CurrentAction sets to play, stop or take new
 * settings. Run follows a two-call pattern. On Play, the first call can return a wait so the
 * action list pauses, and the later call clears isRunning. ApplySettings serves both the
 * ChangeSettings path and the Play path when PlayChangesSettings is set.
 */
using AC.Spine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Video;

namespace AC
{
	[System.Serializable]
	public class ActionManageVideoPlayer : Action
	{
		public enum PlayerActions { Play, Stop, ChangeSettings };
		public PlayerActions CurrentAction = PlayerActions.Play;
		public string Url = string.Empty;
		public bool WaitFirstFrame = true;
		public bool PlayChangesSettings;
		public bool Loop;
		public float PlaybackSpeed = 1f;
		public bool Mute;
		public float AudioVolume = 1f;
		public RenderTexture RenderTexture;
		public Camera NewCamera;
		public float Alpha = 1f;
		public bool UseCustomWaitTime;
		public float CustomWaitTime;
		/// <summary>
		/// When false, Play returns 0 and the list carries on while the video runs. When true,
		/// CustomWaitTime replaces the clip length if UseCustomWaitTime is set.
		/// </summary>
		public bool UseWaitTime = true;
		
		public int constantID;
		public GameObject Target;

		// Constructor (required)
		public ActionManageVideoPlayer ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Manage Video Player";
			description = "Plays, stops, or changes a Video Player settings.";
		}
		

		// Assigning values
		public override void AssignValues ()
		{
			Target = AssignFile (constantID, Target);
		}		

		public override float Run ()
		{
			if (!isRunning)
			{
				isRunning = true;
				VideoPlayer player = Target.GetComponent<VideoPlayer> ();

				if (CurrentAction == PlayerActions.Play)
				{
					// An empty Url keeps the player's current source.
					if (Url != string.Empty) player.url = Url;
					player.waitForFirstFrame = WaitFirstFrame;
					if (PlayChangesSettings) ApplySettings (player);
					player.Play ();

					// player.length is the clip length in seconds. For example, a 12.5 s clip
					// makes the list wait 12.5 s before Run is called again.
					if (UseWaitTime) return UseCustomWaitTime ? CustomWaitTime : (float) player.length;
				}
				else if (CurrentAction == PlayerActions.Stop)
				{
					player.Stop ();
				}
				else
				{
					// ChangeSettings applies settings without starting or stopping playback.
					ApplySettings (player);
				}
			}
			else
			{
				isRunning = false;
			}

			return 0f;
		}

		void ApplySettings (VideoPlayer player)
		{
			player.isLooping = Loop;
			player.playbackSpeed = PlaybackSpeed;
			// Mute and volume apply only to audio track 0.
			player.SetDirectAudioMute (0, Mute);
			player.SetDirectAudioVolume (0, AudioVolume);
			// A null texture or camera leaves the player's current target as it is. Loop, speed,
			// audio and alpha are overwritten on every call.
			if (RenderTexture != null) player.targetTexture = RenderTexture;
			if (NewCamera != null) player.targetCamera = NewCamera;
			player.targetCameraAlpha = Alpha;
		}

		void GetSettingsFromPlayer ()
		{
		}
	}
}
