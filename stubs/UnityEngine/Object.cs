// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a destroyed object compares equal to null and is false in `if (obj)`;
// messages, invokes and coroutines behave as in the engine. The frame loop lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects register with Engine and hand it their lifetime work (destroy queue, waking, active
	/// changes, calls, coroutine steps); a GameObject keeps its Transform first in its component
	/// list, and the Transform tree carries the hierarchy.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; } = "";

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object u ? this == u : o is null && this == null;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.destroyQueue.Add((obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be cloned: a Component passed as original fails this cast,
			// whereas the engine clones the component's whole object and returns the matching
			// component.
			GameObject copy = ((GameObject)(Object)original).Clone(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T[] GetComponents<T>() where T : class => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();

		/// <summary>
		/// Names are compared whole, so "a/b" matches only an object named exactly that, unlike the
		/// engine, which follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {methodName} has no receiver!");
		}

		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"BroadcastMessage {methodName} has no receiver!");
		}

		bool Broadcast(string methodName, object value)
		{
			bool received = Deliver(methodName, value);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) received |= child.gameObject.Broadcast(methodName, value);
			return received;
		}

		// Every MonoBehaviour on the object gets the call, disabled ones included. A method without
		// parameters is called with the argument dropped; one returning IEnumerator is started.
		bool Deliver(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.destroyed) continue;
				MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				Engine.Call(mb, m, args);
			}
			return received;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { layer = layer, tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.CopyFrom(transform);
			foreach (Component c in components.Skip(1))
			{
				Component cc = c.CloneFor(copy);
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);

		internal virtual Component CloneFor(GameObject owner)
		{
			// Shallow copy: reference fields, MonoBehaviour's invokes and routines lists included,
			// stay shared with the original, whereas the engine's Instantiate copies serialized
			// fields.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		public void Invoke(string methodName, float time) => invokes.Add(new Engine.Invocation(methodName, Time.time + time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add(new Engine.Invocation(methodName, Time.time + time, repeatRate));
		public void CancelInvoke() => invokes.Clear();
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine(routine);
			routines.Add(r);
			Engine.Step(this, r);
			return new Coroutine();
		}
		public void StopAllCoroutines() => routines.Clear();

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(owner);
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				// localScale is left unchanged, so world scale shifts under a scaled parent; the
				// engine also adjusts local scale to keep it.
				if (parentTransform == value) return;
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Direct children only; the engine's Find also follows paths like "a/b".
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			localRotation = t.localRotation;
			localScale = t.localScale;
		}
	}
}
