/*
 * Appends a configured character to the TextMesh on a target object. As a check action, it then
 * reports success once the text grows past three characters. Run appends on its first call and
 * clears isRunning on its second. CheckCondition reads a flag that Run sets.
 */
using UnityEngine;
using AC.Spine;

namespace AC
{
	[System.Serializable]
	public class ActionAddCharToTextMesh : ActionCheck
	{
		
		public int constantID;
		public GameObject myTarget;
		public string charToAdd = string.Empty;
		private bool actionListResume = false;

		public ActionAddCharToTextMesh ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Add Char to Text Mesh";
			description = "Used to log user input on keypads. Used in Doris and the Dragon - Episode 2";
		}

		public override void AssignValues()
		{
			myTarget = AssignFile (constantID, myTarget);					
		}

		override public bool CheckCondition()
		{
						
			// The flag is cleared as it is read, so passing the length limit yields a single true
			// result.
			if (actionListResume == true)
			{
				actionListResume = false;
				return true;
			}
		
			return false;
		}

		override public float Run ()
		{		
			if (!isRunning)
			{
				isRunning = true;

				TextMesh text = myTarget.gameObject.GetComponent<TextMesh>();
				text.text += charToAdd;
				// Example: with "123" shown, adding "4" gives length 4, so the next CheckCondition
				// returns true.
				if(text.text.Length > 3){
						actionListResume = true;	
				}	
													
				myTarget.gameObject.GetComponent<TextMesh>().text = text.text;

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
