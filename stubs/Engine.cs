// Stand-in for the Unity engine's services: PlayerPrefs (in memory), JsonUtility (over
// System.Text.Json), Application (keeps and prints the URL and the scene asked for; there are no
// scene files), Debug, the inspector attributes, Camera, Animator, Physics.Raycast over sphere
// colliders, and audio and sprites as state only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Not Unity API: the last URL that OpenURL was asked to open.</summary>
		public static string openedURL { get; internal set; } = "";

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class SerializeField : Attribute { }

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !(c is null) && c.enabled);
	}

	/// <summary>Keeps its parameters and its current state; the animator controller is scene data
	/// that isn't here, so the caller plays its part with Play and CrossFade.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "", nextState;
		double transitionEnd;

		public void Play(string stateName, int layer = -1)
		{
			state = stateName;
			nextState = null;
		}

		/// <summary>The old state stays current, in transition, for the duration in seconds.</summary>
		public void CrossFade(string stateName, float transitionDuration)
		{
			Settle();
			nextState = stateName;
			transitionEnd = Time.now + transitionDuration;
		}

		public bool IsInTransition(int layer)
		{
			Settle();
			return nextState != null;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			Settle();
			return new AnimatorStateInfo(state);
		}

		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;

		void Settle()
		{
			if (nextState != null && Time.now + 1e-6 >= transitionEnd)
			{
				state = nextState;
				nextState = null;
			}
		}

		internal override Component CloneComponent()
		{
			var copy = (Animator)base.CloneComponent();
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string name;
		internal AnimatorStateInfo(string name) { this.name = name; }
		public bool IsName(string name) => this.name == name;
	}

	/// <summary>Counts for the ray as a sphere of its radius about its centre.</summary>
	public class CapsuleCollider : Component
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
			Raycast(origin, direction, out hitInfo, maxDistance, ~0);

		/// <summary>The nearest collider of an active object on the mask's layers along the ray; a
		/// ray that starts inside or on a collider does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.PositiveInfinity;
			foreach (GameObject go in GameObject.all.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
				foreach (CapsuleCollider c in go.components.OfType<CapsuleCollider>())
				{
					Vector3 centre = c.transform.TransformPoint(c.center), scale = c.transform.lossyScale;
					float r = c.radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
					Vector3 toCentre = centre - origin;
					if (toCentre.magnitude <= r) continue;
					float along = Vector3.Dot(toCentre, d);
					float h2 = r * r - (Vector3.Dot(toCentre, toCentre) - along * along);
					if (h2 < 0) continue;
					float t = along - (float)Math.Sqrt(h2);
					if (t < 0 || t > maxDistance || t >= nearest) continue;
					nearest = t;
					Vector3 point = origin + d * t;
					hitInfo = new RaycastHit { transform = c.transform, point = point, normal = (point - centre).normalized, distance = t };
				}
			return nearest < float.PositiveInfinity;
		}
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>Keeps what it is told to play; plays no sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute, ignoreListenerPause;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		/// <summary>As in Unity, a "One shot audio" object plays the clip and goes once it ends;
		/// with no sound here it ends at the end of the frame.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			var oneShot = new GameObject("One shot audio");
			oneShot.transform.position = position;
			AudioSource source = oneShot.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(oneShot);
		}
	}
}
