/*
 * Points the LineRope component on one object at a second object.
 */
using UnityEngine;
using AC.Spine;

namespace AC
{
	[System.Serializable]
	public class ActionAttatchRope : Action
	{
		public int constantID, constantID2;
		public GameObject ropeObj, targetObj;

		public ActionAttatchRope ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Attach Rope to Target GameObject";
			description = "Used for attaching rope to Norb and Window in The Tale of Doris and the Dragon - Episode 2.";
		}

		/// <summary>
		/// Each reference can be resolved through its own ID: constantID for the rope and
		/// constantID2 for the target.
		/// </summary>
		override public void AssignValues ()
		{
			ropeObj = AssignFile (constantID, ropeObj);
			targetObj = AssignFile (constantID2, targetObj);
		}

		override public float Run ()
		{
			// Finishes in one call with 0, since it only sets the reference.
			ropeObj.GetComponent<LineRope>().target = targetObj;

			return 0;
		}

	}
}
