// Stand-in for the Unity player loop: loading the scene (Awake, OnEnable), the frame loop (Start, Update,
// coroutines, Invoke, LateUpdate), activation cascades, and the device settings a host decides.
// An exception in a callback or coroutine is logged and counted, and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class PendingInvoke { public MonoBehaviour owner; public string methodName; public double at; }

		// The scaled clock in double precision, so that waits end on the frame they are due (Time.time is its float).
		internal static double clock;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static bool loaded;
		static int frame;

		// What the device decides.
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage language = SystemLanguage.English;
		public static string dataPath = ".";
		public static float frameTime = 0.05f;

		// The console: every line is handed to output; logged exceptions are counted.
		public static Action<string> output = Console.WriteLine;
		public static int exceptions;
		public static readonly List<string> lastExceptions = new List<string>();

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Forgets the scene and the clock, for a new start in the same process.</summary>
		public static void Reset(int seed)
		{
			objects.Clear(); behaviours.Clear(); live.Clear(); colliders.Clear(); coroutines.Clear(); invokes.Clear(); keysDown.Clear();
			loaded = false; frame = 0; exceptions = 0; lastExceptions.Clear();
			clock = 0; Time.time = 0; Time.timeScale = 1f; Time.deltaTime = 0; Time.unscaledDeltaTime = 0;
			Random.rng = new System.Random(seed);
			Social.reported.Clear();
		}

		/// <summary>Loads the built scene: Awake and OnEnable of every active object, in creation order.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.activeSelf) Activate(go);
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>Runs frames until the given (unscaled) seconds have passed.</summary>
		public static void Advance(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameTime) Frame(Math.Min(frameTime, seconds - t));
		}

		public static void Frame(float dt)
		{
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			clock += (double)dt * Time.timeScale;
			Time.time = (float)clock;

			live.RemoveAll(mb => !mb.listed);
			MonoBehaviour[] all = live.ToArray();
			foreach (MonoBehaviour mb in all)
				if (mb.listed && !mb.started)
				{
					mb.started = true;
					MethodInfo start = FindMethod(mb.GetType(), "Start");
					if (start != null && start.ReturnType == typeof(IEnumerator))
					{
						IEnumerator routine = Guard(() => start.Invoke(mb, null)) as IEnumerator;
						if (routine != null) Run(mb, "Start", routine);
					}
					else Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in all) if (mb.started && mb.listed) Call(mb, "Update");

			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.resumeFrame < frame && c.resumeAt <= clock + 1e-6) Step(c);
			coroutines.RemoveAll(c => c.done);

			foreach (PendingInvoke inv in invokes.ToArray())
				if (inv.at <= clock + 1e-6)
				{
					invokes.Remove(inv);
					if (inv.owner.destroyed) continue;
					MethodInfo m = FindMethod(inv.owner.GetType(), inv.methodName);
					if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
					else Guard(() => m.Invoke(inv.owner, null));
				}

			foreach (MonoBehaviour mb in all) if (mb.started && mb.listed) Call(mb, "LateUpdate");
			keysDown.Clear();
		}

		// The behaviours that are awake, enabled and active, and have Start, Update or LateUpdate: only these
		// are visited by the frame loop ("listed" marks them; the list drops the others at the next frame).
		static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		static readonly Dictionary<Type, bool> framed = new Dictionary<Type, bool>();

		internal static void SetLive(MonoBehaviour mb, bool on)
		{
			Type t = mb.GetType();
			if (!framed.TryGetValue(t, out bool has))
				framed[t] = has = FindMethod(t, "Start") != null || FindMethod(t, "Update") != null || FindMethod(t, "LateUpdate") != null;
			if (!has || mb.listed == on) return;
			mb.listed = on;
			if (on && !live.Contains(mb)) live.Add(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy)
			{
				SetLive(mb, true);
				Call(mb, "OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) Wake(mb);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
				{
					SetLive(mb, false);
					if (mb.enabled) Call(mb, "OnDisable");
					foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void Destroy(Component c)
		{
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			if (c is MonoBehaviour mb)
			{
				SetLive(mb, false);
				behaviours.Remove(mb);
				foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, methodName = name, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more || c.done) { c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : clock + wait.seconds;
			c.resumeFrame = frame;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			return m;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null) Guard(() => m.Invoke(mb, null));
		}

		/// <summary>Runs a callback as the engine does: an exception is logged and counted, and the loop goes on.</summary>
		public static object Guard(Func<object> action)
		{
			try { return action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				exceptions++;
				lastExceptions.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
				Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
				return null;
			}
		}

		internal static void Print(string line) { output?.Invoke(line); }
	}
}
