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
		/// <summary>
		/// Defaults of one mean normal playback speed, full audio volume and full opacity.
		/// </summary>
		public float PlaybackSpeed = 1f;
		public bool Mute;
		public float AudioVolume = 1f;
		public RenderTexture RenderTexture;
		public Camera NewCamera;
		public float Alpha = 1f;
		public bool UseCustomWaitTime;
		public float CustomWaitTime;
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

		/// <summary>
		/// Returns zero straight away, so the list moves on without playing, stopping or waiting.
		/// </summary>
		public override float Run ()
		{			
			return 0f;	
		}

		void GetSettingsFromPlayer ()
		{
		}
	}
}
