/*
 * Fades a MultiSpriteFader in or out. The fader is resolved from a parameter or a constant ID. The
 * action can hold the list for the fade's length.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
	
	[System.Serializable]
	public class ActionMultiSpriteFade : Action
	{

		public int constantID;
		public int parameterID = -1;
		public MultiSpriteFader spriteFaders;
		public FadeType fadeType;
		public float fadeSpeed;

		
		public ActionMultiSpriteFade ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Object;
			title = "Fade multiple sprites";
			description = "Fades multiple sprites in or out.";
		}


		public override void AssignValues (List<ActionParameter> parameters)
		{
			spriteFaders = AssignFile <MultiSpriteFader> (parameters, parameterID, constantID, spriteFaders);
		}


		override public float Run ()
		{
			// With no fader resolved, the action does nothing and ends at once.
			if (spriteFaders == null) return 0;

			if (!isRunning)
			{
				isRunning = true;
				spriteFaders.Fade (fadeType, fadeSpeed, -1f);

				if (willWait)
				{
					// fadeSpeed doubles as the wait time. For example, 2 holds the list for 2
					// seconds before the second Run call ends the action.
					return fadeSpeed;
				}
			}
			else
			{
				isRunning = false;
			}

			return 0f;
		}


		/// <summary>
		/// Skipping runs the same fade with zero duration, jumping to its end state.
		/// </summary>
		override public void Skip ()
		{
			if (spriteFaders != null)
			{
				spriteFaders.Fade (fadeType, 0f, -1f);
			}
		}
	}

}
