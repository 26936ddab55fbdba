// Stand-in for the Unity engine's player loop (not an engine API): the scene list, scene loading,
// and one frame at a time on a fixed step - Start, invokes, FixedUpdate, Update, coroutines,
// LateUpdate, animations, audio, then end-of-frame destroys and level loads. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		static readonly List<(MonoBehaviour mb, Routine r)> endOfFrame = new List<(MonoBehaviour, Routine)>();
		static List<MonoBehaviour> sleeping;
		static int? pendingLevel;

		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		public sealed class Invocation
		{
			public readonly string method;
			public float time;
			public readonly float repeat;
			public Invocation(string method, float time, float repeat) { this.method = method; this.time = time; this.repeat = repeat; }
		}

		public sealed class Routine
		{
			public readonly IEnumerator body;
			public float resumeAt;
			public bool atEndOfFrame;
			public Routine(IEnumerator body) { this.body = body; }
		}

		// Clears every object, the clock and the input, as a fresh start of the program does.
		public static void Reset()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			endOfFrame.Clear();
			pendingLevel = null;
			Time.time = Time.levelStart = 0;
			Application.loadedLevel = -1;
			Input.Reset();
			PlayerPrefs.Load();
		}

		public static void LoadLevelNow(int index)
		{
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && !o.keepOnLoad) DestroyNow(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index].name;
			Time.levelStart = Time.time;
			sleeping = new List<MonoBehaviour>();
			try { Scenes[index].build(); }
			finally
			{
				List<MonoBehaviour> woken = sleeping;
				sleeping = null;
				foreach (MonoBehaviour mb in woken) Wake(mb);
			}
		}

		internal static void RequestLevel(int index) => pendingLevel = index;

		public static void Frame()
		{
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			StartPending();
			foreach (MonoBehaviour mb in Live())
			{
				foreach (Invocation inv in mb.invokes.ToArray())
				{
					if (inv.time > Time.time + 1e-4f || !mb.invokes.Contains(inv) || !mb.gameObject.activeInHierarchy) continue;
					if (inv.repeat >= 0) inv.time += Math.Max(inv.repeat, FrameTime); else mb.invokes.Remove(inv);
					MethodInfo m = FindMethod(mb.GetType(), inv.method, null);
					if (m == null) Debug.LogError($"Trying to Invoke method: {mb.GetType().Name}.{inv.method} couldn't be called.");
					else Call(mb, m, null);
				}
			}
			// FixedUpdate runs exactly once per frame here, unlike Unity, where it runs as many
			// times as fixed timesteps have passed, which can be none or several.
			Run("FixedUpdate");
			Run("Update");
			foreach (MonoBehaviour mb in Live())
				foreach (Routine r in mb.routines.ToArray())
					if (!r.atEndOfFrame && r.resumeAt <= Time.time + 1e-4f && mb.gameObject.activeInHierarchy) Step(mb, r);
			Run("LateUpdate");
			foreach (GameObject o in Objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is IFrameAdvance f && !c.destroyed) f.Advance(FrameTime);
			foreach ((MonoBehaviour mb, Routine r) in endOfFrame.ToArray())
			{
				endOfFrame.Remove((mb, r));
				r.atEndOfFrame = false;
				if (mb) Step(mb, r);
			}
			foreach ((Object obj, float time) in destroyQueue.ToArray())
				if (time <= Time.time + 1e-4f) { destroyQueue.Remove((obj, time)); DestroyNow(obj); }
			if (pendingLevel is int level) { pendingLevel = null; LoadLevelNow(level); }
		}

		static IEnumerable<MonoBehaviour> Live() =>
			Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(mb => !mb.destroyed && mb.awoken);

		static void StartPending()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Live())
					if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; any = true; Call(mb, "Start"); }
			}
		}

		static void Run(string method)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, method);
		}

		internal static void Step(MonoBehaviour mb, Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { mb.routines.Remove(r); return; }
			// Only WaitForSeconds and WaitForEndOfFrame are told apart; any other yield, a nested
			// coroutine included, resumes the next frame, whereas Unity waits for a yielded
			// coroutine to finish.
			if (r.body.Current is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
			else if (r.body.Current is WaitForEndOfFrame) { r.atEndOfFrame = true; endOfFrame.Add((mb, r)); }
			else r.resumeAt = 0;
		}

		// Awake and OnEnable come when a component is added to an active object; while a scene is
		// being built they wait until it is complete, so the inspector values are set first.
		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.awoken || mb.destroyed) return;
			if (sleeping != null) { sleeping.Add(mb); return; }
			if (!mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void Wake(GameObject o)
		{
			foreach (Component c in o.components.ToArray()) Wake(c);
			foreach (Transform t in o.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static void ActiveChanged(GameObject o, bool active)
		{
			if (active)
			{
				// Those woken now get OnEnable from Wake; those woken before get it here.
				MonoBehaviour[] before = Behaviours(o).Where(mb => mb.awoken && mb.enabled).ToArray();
				Wake(o);
				foreach (MonoBehaviour mb in before) Call(mb, "OnEnable");
			}
			else foreach (MonoBehaviour mb in Behaviours(o)) { if (mb.awoken && mb.enabled) Call(mb, "OnDisable"); mb.routines.Clear(); }
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject o) =>
			o.components.OfType<MonoBehaviour>().Concat(o.transform.children.SelectMany(t => Behaviours(t.gameObject))).ToArray();

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
					if (mb.awoken && mb.enabled && go.activeInHierarchy) Call(mb, "OnDisable");
				// No OnDestroy is sent here, unlike Unity, which calls it on a script as it is
				// destroyed.
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Call(MonoBehaviour mb, string method)
		{
			if (!lifecycle.TryGetValue((mb.GetType(), method), out MethodInfo m))
				lifecycle[(mb.GetType(), method)] = m = mb.GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null);
			if (m != null) Call(mb, m, null);
		}

		// A method of that name taking the value, or taking nothing.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in type.GetMethods(AnyInstance).Where(m => m.Name == name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) none = none ?? m;
				else if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
			}
			return none;
		}

		// Like the engine, an exception in a script is logged and the frame goes on.
		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				// Any called method that returns an IEnumerator becomes a coroutine here, whereas
				// Unity does that for Start but not for Update.
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}

	internal interface IFrameAdvance
	{
		void Advance(float dt);
	}
}
