// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours, only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction takes effect at once in this stub: the object and its components are marked
		/// dead, and a component is removed from its object. Unity instead waits until the end of
		/// the current frame.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is GameObject g)
				g.Kill();
			else if (o is Component c && !Dead(c)) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}
		public static void DontDestroyOnLoad(Object o) {
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add(b);
				b.Send("Awake");
			}
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		internal IEnumerable<GameObject> Tree() {
			if (destroyed)
				yield break;
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var g in child.gameObject.Tree())
					yield return g;
		}
		internal void Kill() {
			destroyed = true;
			foreach (var c in components)
				c.destroyed = true;
			foreach (var child in transform.children)
				child.gameObject.Kill();
		}
		internal void Send(string message, object arg) {
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				b.Send(message, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() {
			return gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		/// <summary>
		/// localRotation and rotation are one field in this stub, whereas in Unity rotation is
		/// world-space and combines the parents' rotations.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 position {
			// World position here only adds the parent positions and ignores parent rotation and
			// scale, which Unity applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }

		static MethodInfo Method(Type type, string name) {
			return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		internal void Send(string message, params object[] args) {
			MethodInfo m = Method(GetType(), message);
			if (destroyed || m == null)
				return;
			try {
				m.Invoke(this, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
		public void StartCoroutine(string methodName) {
			var routine = new Coroutine { owner = this, steps = (IEnumerator)Method(GetType(), methodName).Invoke(this, null) };
			Engine.coroutines.Add(routine);
			routine.Next();
		}
	}

	class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal float wait;
		internal bool done;
		internal void Step() {
			wait -= Time.deltaTime;
			if (!done && wait <= 0)
				Next();
		}
		internal void Next() {
			done = owner.destroyed || !steps.MoveNext();
			wait = !done && steps.Current is WaitForSeconds w ? w.seconds : 0;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
