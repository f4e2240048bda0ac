using UnityEngine;
using AC.Spine;

namespace AC
{
	[System.Serializable]
	public class ActionPlayKeySequence : Action
	{
		public int constantID;
		public GameObject[] keyObjs;


		public ActionPlayKeySequence ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Replay Key Combination";
			description = "Used to play a sequence of randomized notes related to a local variable. Used in Doris and the Dragon - Episode 2";
		}


		public override void AssignValues ()
		{
		}

		/// <summary>
		/// Returns zero on both calls, so the action finishes without delay and plays no notes.
		/// </summary>
		override public float Run ()
		{		
			if (!isRunning)
			{
				isRunning = true;

				return 0.0f;
			}
			else
			{
				isRunning = false;
				return 0f;
			}
		}
	}

}
