// Stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour and GameObject with
// Unity's life cycle (Awake, OnEnable, OnDisable here; Start and the updates in Driver). It draws
// nothing; it keeps the objects and the state that the game's code reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (!(obj is null)) Driver.ScheduleDestroy(obj, t);
		}

		/// <summary>Clones a GameObject with its children and components, field values copied and
		/// references inside the copied hierarchy pointed at the copies.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here: a component passed as original throws
			// InvalidCastException, unlike Unity, which clones the component's GameObject and
			// returns the copied component.
			GameObject copy = ((GameObject)(Object)original).CloneTree(map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform)) Remap(c, map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.Sync();
			return (T)(Object)copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object copy))
						f.SetValue(c, copy);
					else if (v is Object[] array)
					{
						var copies = (Object[])array.Clone();
						for (int i = 0; i < copies.Length; i++)
							if (!(copies[i] is null) && map.TryGetValue(copies[i], out Object element)) copies.SetValue(element, i);
						f.SetValue(c, copies);
					}
				}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// MemberwiseClone copies every instance field, private unserialized ones included, and
		/// Remap redirects only single references and arrays. Unity copies only serialized fields
		/// and also redirects references held in lists.
		/// </summary>
		internal virtual Component CloneComponent() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set { isEnabled = value; Sync(gameObject.activeInHierarchy); }
		}
		internal virtual void Sync(bool active) { }
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started, onEnableCalled;

		internal override void Sync(bool active)
		{
			if (destroyed) return;
			if (active && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			bool on = enabled && gameObject.activeInHierarchy;
			if (on && !onEnableCalled)
			{
				onEnableCalled = true;
				Call("OnEnable");
			}
			else if (!on && onEnableCalled)
			{
				onEnableCalled = false;
				Call("OnDisable");
			}
		}

		internal override Component CloneComponent()
		{
			var copy = (MonoBehaviour)base.CloneComponent();
			copy.awoken = copy.started = copy.onEnableCalled = false;
			return copy;
		}

		// Unity calls the scripts' private life-cycle and Invoke methods by name.
		internal object Call(string method, params object[] args)
		{
			if (!methods.TryGetValue((GetType(), method), out MethodInfo info))
				methods[(GetType(), method)] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return null;
			try
			{
				return info.Invoke(this, info.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public void Invoke(string methodName, float time) => Driver.AddInvoke(this, methodName, time);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value) =>
			Driver.StartRoutine(this, (IEnumerator)Call(methodName, value));
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		public bool activeInHierarchy =>
			activeSelf && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Sync();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			(component as Behaviour)?.Sync(activeInHierarchy);
			return component;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Driver.behaviours.Add(behaviour);
		}

		internal void Sync()
		{
			bool active = activeInHierarchy;
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Sync(active);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Sync();
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component cc = c.CloneComponent();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.CloneTree(map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			foreach (Component c in components)
			{
				// Only OnDisable is called here, not OnDestroy, which Unity calls on each
				// destroyed script whose object had been active.
				if (c is MonoBehaviour m && m.onEnableCalled)
				{
					m.onEnableCalled = false;
					m.Call("OnDisable");
				}
				c.destroyed = true;
				if (c is MonoBehaviour b) Driver.behaviours.Remove(b);
			}
			transform.parentTransform?.children.Remove(transform);
			destroyed = true;
			all.Remove(this);
		}
	}
}
