/*
 * Appends a configured character to the string local variable with ID variableID each time the
 * action runs. The first Run call does the append and returns 0. The second call clears isRunning.
 */
using UnityEngine;
using AC.Spine;

namespace AC
{
	[System.Serializable]
	public class ActionAddCharToVariable : Action
	{
		public enum VarType { Global, Local };
		
		public int constantID;
		public int variableID;
		private VarType varType = VarType.Local;
		public string charToAdd = string.Empty;
		private bool actionListResume = false;

		public ActionAddCharToVariable ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Add Char to Variable";
			description = "Used to log user input on keypads. Used in Doris and the Dragon - Episode 2";
		}

		public override void AssignValues()
		{

		}

		override public float Run ()
		{		
			if (!isRunning)
			{
				isRunning = true;

				string text = LocalVariables.GetStringValue (variableID, 0);
				// Example: a stored "12" with charToAdd "3" is written back as "123".
				text += charToAdd;

				LocalVariables.SetStringValue(variableID, text);

				actionListResume = true;	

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
