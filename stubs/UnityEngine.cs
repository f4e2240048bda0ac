// Stand-in for the Unity engine: a scene of GameObjects and a clock whose frames call Update and
// LateUpdate and resume coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events { }

namespace UnityEngine.Video
{
	// Decodes nothing: the host sets length.
	public class VideoPlayer : Behaviour
	{
		public string url;
		public bool isLooping, waitForFirstFrame, isPlaying, directAudioMute;
		public float playbackSpeed = 1f, targetCameraAlpha = 1f, directAudioVolume = 1f;
		public double length;
		public RenderTexture targetTexture;
		public Camera targetCamera;

		public void SetDirectAudioMute (ushort track, bool mute) => directAudioMute = mute;
		public void SetDirectAudioVolume (ushort track, float volume) => directAudioVolume = volume;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}
}

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Every scene object is searched in this stub, while Unity's FindObjectOfType skips
		/// inactive objects by default.
		/// </summary>
		public static T FindObjectOfType<T> () where T : Component => GameObject.scene.Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new ();
		internal List<Component> components = new ();
		public Transform transform;
		public GameObject gameObject => this;

		public GameObject ()
		{
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Time.Step (routine);
	}

	public record struct Vector3 (float x, float y, float z);
	public record struct Color (float r, float g, float b, float a);

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new (1f, 1f, 1f, 1f);
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) => positions[index] = position;
	}

	public class Camera : Behaviour { }
	public class AudioClip : Object { }
	public class RenderTexture : Object { }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Mathf
	{
		public static float Max (float a, float b) => System.Math.Max (a, b);
		public static float Lerp (float a, float b, float t) => a + (b - a) * System.Math.Clamp (t, 0f, 1f);
	}

	public static class Random
	{
		static System.Random generator = new ();
		/// <summary>
		/// The maximum is never returned in this stub, unlike Unity's float Range, which includes
		/// it.
		/// </summary>
		public static float Range (float min, float max) => min + (float) generator.NextDouble () * (max - min);
	}

	public static class Debug
	{
		public static void Log (object message) => System.Console.WriteLine (message);
	}

	public static class Time
	{
		/// <summary>
		/// The clock moves only in Advance, by a fixed 0.02 s per frame, unlike Unity, where time
		/// and deltaTime follow real frame times.
		/// </summary>
		public static float time, deltaTime = 0.02f;
		static List<(IEnumerator routine, float until)> routines = new ();

		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				routines.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
			}
		}

		public static void Advance (float seconds)
		{
			for (float end = time + seconds - 0.001f; time < end; )
			{
				time += deltaTime;
				Call ("Update");
				var due = routines.FindAll (r => r.until <= time + 0.001f);
				routines.RemoveAll (due.Contains);
				due.ForEach (r => Step (r.routine));
				Call ("LateUpdate");
			}
		}

		static void Call (string method)
		{
			foreach (MonoBehaviour behaviour in GameObject.scene.ToArray ().SelectMany (g => g.components.OfType<MonoBehaviour> ()))
			{
				behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, null);
			}
		}

		public static void Reset ()
		{
			time = 0f;
			routines.Clear ();
			GameObject.scene.Clear ();
		}
	}
}
