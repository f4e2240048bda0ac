// Stand-in for the adventure framework: Actions, ActionLists run on the clock, local variables,
// cutscene and dialog state.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AC.Spine { }

namespace AC
{
	public enum ActionCategory { Custom, Engine, Object }
	public enum FadeType { fadeIn, fadeOut }

	public class Action
	{
		public bool isDisplayed, isRunning, willWait;
		public ActionCategory category;
		public string title, description;

		public virtual void AssignValues (List<ActionParameter> parameters) => AssignValues ();
		public virtual void AssignValues () { }
		public virtual float Run () => 0f;
		public virtual void Skip () { }

		protected GameObject AssignFile (int constantID, GameObject field) => GameObject.scene.Find (g => constantID != 0 && g.GetComponent<ConstantID> ()?.constantID == constantID) ?? field;

		// From the GameObject parameter, else the constant ID's GameObject, else the field.
		protected T AssignFile<T> (List<ActionParameter> parameters, int parameterID, int constantID, T field) where T : Component
		{
			return (parameters.Find (p => p.ID == parameterID)?.gameObject ?? AssignFile (constantID, null))?.GetComponent<T> () ?? field;
		}

		protected float AssignFloat (List<ActionParameter> parameters, int parameterID, float field) => parameters.Find (p => p.ID == parameterID)?.floatValue ?? field;
	}

	public abstract class ActionCheck : Action
	{
		public abstract bool CheckCondition ();
	}

	public class ActionParameter
	{
		public int ID;
		public GameObject gameObject;
		public float floatValue;
	}

	public class ConstantID : MonoBehaviour
	{
		public int constantID;
	}

	public class ActionListAsset
	{
		public List<Action> actions = new ();
		public List<ActionParameter> parameters = new ();
	}

	public static class AdvGame
	{
		/// <summary>
		/// Returns nothing in this stub, while Adventure Creator's RunActionListAsset returns the
		/// runtime list it starts.
		/// </summary>
		public static void RunActionListAsset (ActionListAsset actionList) => Time.Step (Run (actionList));

		// A Run above zero while the Action runs is repeated that many seconds later; a failed check stops the list.
		static IEnumerator Run (ActionListAsset actionList)
		{
			foreach (Action action in actionList.actions)
			{
				action.isRunning = false;
				action.AssignValues (actionList.parameters);
				for (float wait = action.Run (); wait > 0f && action.isRunning; wait = action.Run ())
				{
					yield return new WaitForSeconds (wait);
				}
				if (action is ActionCheck check && !check.CheckCondition ())
				{
					yield break;
				}
			}
		}
	}

	public static class LocalVariables
	{
		public static Dictionary<int, object> values = new ();

		public static string GetStringValue (int id, int language = 0) => values.GetValueOrDefault (id) as string ?? "";
		public static void SetStringValue (int id, string value) => values[id] = value;
		public static int GetIntegerValue (int id) => values.GetValueOrDefault (id) as int? ?? 0;
		public static void SetIntegerValue (int id, int value) => values[id] = value;
		public static bool GetBooleanValue (int id) => values.GetValueOrDefault (id) as bool? ?? false;
		public static void SetBooleanValue (int id, bool value) => values[id] = value;
	}

	public static class KickStarter
	{
		public static StateHandler stateHandler = new ();
		public static Dialog dialog = new ();
	}

	public class StateHandler
	{
		public bool inCutscene;
		public void StartCutscene () => inCutscene = true;
		public void EndCutscene () => inCutscene = false;
	}

	public class Dialog
	{
		public int timesKilled;
		/// <summary>
		/// Only counts the calls in this stub; Adventure Creator's KillDialog ends the speech being
		/// shown.
		/// </summary>
		public void KillDialog () => timesKilled++;
	}

	public class Sound : MonoBehaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Only records the clip in this stub; Adventure Creator's Sound plays it.
		/// </summary>
		public void Play (AudioClip clip) => this.clip = clip;
	}
}
