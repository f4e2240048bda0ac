/*
 * Starts a keypad note sequence by handing off to the scene's PlayKeypadSequence component, then
 * ends without waiting.
 */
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

		override public float Run ()
		{		
			if (!isRunning)
			{
				isRunning = true;
				// Uses the first PlayKeypadSequence found in the scene. Returning 0 means the list
				// does not wait for the sequence to finish.
				Object.FindObjectOfType<PlayKeypadSequence> ().PlaySequence ();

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
