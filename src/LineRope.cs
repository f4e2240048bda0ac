using UnityEngine;

// A rope drawn each frame on the LineRenderer beside it, from its own position to its target's.
public class LineRope : MonoBehaviour
{
	public GameObject target;

	void LateUpdate ()
	{
		LineRenderer line = GetComponent<LineRenderer> ();
		line.SetPosition (0, transform.position);
		line.SetPosition (1, target.transform.position);
	}
}
