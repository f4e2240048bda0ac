/*
 * Pauses the action list for a random time between a minimum and a maximum. Each bound can come
 * from a parameter.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionPauseRandom : Action
	{

		public float timeToPauseMin;
		public float timeToPauseMax;
		public int parameterIDMin = -1;
		public int parameterIDMax = -1;
		
		public ActionPauseRandom ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Engine;
			title = "Wait Random";
			description = "Waits a random time between the values continuing.";
		}


		override public void AssignValues (List<ActionParameter> parameters)
		{
			timeToPauseMin = AssignFloat (parameters, parameterIDMin, timeToPauseMin);
			// Negative bounds, whether set directly or from a parameter, are clamped to 0, so the
			// wait is never negative.
			timeToPauseMin = Mathf.Max (0f, timeToPauseMin);

			timeToPauseMax = AssignFloat (parameters, parameterIDMax, timeToPauseMax);
			timeToPauseMax = Mathf.Max (0f, timeToPauseMax);
		}


		override public float Run ()
		{
			if (!isRunning)
			{
				isRunning = true;
				// Example: min 1 and max 3 gives a wait anywhere from 1 to 3 seconds. The next
				// call clears isRunning and ends the action.
				return Random.Range (timeToPauseMin, timeToPauseMax);
			}
			isRunning = false;
			
			return 0f;
		}

	}

}
