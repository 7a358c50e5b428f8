// Stand-in for the Unity engine (not Unity's code): the frame loop and lifecycle messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Time, delayed
// destruction, and EngineHost, the API the console player uses to drive it all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host program does in the engine's place: registers scenes, prefabs and resources,
	/// sets the input and runs frames.
	/// </summary>
	public static class EngineHost
	{
		// Input for the next frames, set by the player before Step.
		public static HashSet<string> HeldButtons = new HashSet<string>();
		public static bool MouseHeld;
		public static Vector3 MousePosition;
		public static List<Touch> Touches = new List<Touch>();

		/// <summary>
		/// SceneManager.LoadScene(name) runs build to create the scene's objects. While it runs,
		/// AddComponent calls no Awake; afterwards Awake then OnEnable run on every active
		/// component in creation order (the values set by build are in place by then).
		/// </summary>
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }

		/// <summary>
		/// Builds a prefab asset and registers it for Resources.Load(path). Objects made by build are
		/// assets: never awake, not in any scene, not found by Find, no Update. Instantiate makes
		/// live copies.
		/// </summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			GameObject root;
			Engine.assetDepth++;
			try { root = build(); }
			finally { Engine.assetDepth--; }
			if (root != null) Engine.resources[path] = root;
			return root;
		}

		/// <summary>Resources.Load(path) returns asset (Texture2D, Sprite, AudioClip, ...).</summary>
		public static void RegisterResource(string path, Object asset) { Engine.resources[path] = asset; }

		/// <summary>
		/// One frame: pending scene load; Start for new behaviours; Update; coroutines; LateUpdate;
		/// end-of-frame destroys. deltaTime is the frame's length in seconds of game time.
		/// </summary>
		public static void Step(float deltaTime) { Engine.Step(deltaTime); }

		/// <summary>The live objects (scene and kept ones), inactive too, each root followed by its tree.</summary>
		public static IEnumerable<GameObject> AllObjects()
		{
			var result = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.transform.parentRef == null) AddTree(go, result);
			}
			return result;
		}

		static void AddTree(GameObject go, List<GameObject> result)
		{
			result.Add(go);
			foreach (Transform child in go.transform.children) AddTree(child.owner, result);
		}
	}

	public static class Time
	{
		/// <summary>Seconds the current frame covers.</summary>
		public static float deltaTime => Engine.deltaTime;

		/// <summary>Seconds of game time since the start.</summary>
		public static float time => (float)Engine.time;

		public static int frameCount => Engine.frame;
	}

	/// <summary>Yielded from a coroutine: resumes it once that many seconds of game time have passed.</summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;

		// What the coroutine waits for.
		internal int resumeFrame;
		internal double resumeTime = double.NegativeInfinity;
		internal Coroutine waitFor;
		internal AsyncOperation waitOp;

		internal Coroutine() { }
	}

	internal static class Engine
	{
		enum Msg { Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy }

		static readonly string[] msgNames = Enum.GetNames(typeof(Msg));
		static readonly Dictionary<Type, MethodInfo[]> msgCache = new Dictionary<Type, MethodInfo[]>();

		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources =
			new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static string activeScene = "";
		static readonly Queue<(string name, AsyncOperation op)> pendingLoads = new Queue<(string, AsyncOperation)>();

		// > 0 while a scene or a clone is put together: Awake waits until it is complete.
		internal static int deferDepth;
		// > 0 while EngineHost.Prefab builds: new objects are assets.
		internal static int assetDepth;
		static readonly List<Component> deferred = new List<Component>();

		// Live (non-asset) objects and their components with Start/Update/LateUpdate, in creation order.
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> ticking = new List<Component>();
		static bool purgeNeeded;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();

		internal static double time;
		internal static float deltaTime;
		internal static int frame;

		#region Registration and lifecycle

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RegisterComponent(Component c)
		{
			MethodInfo[] m = Messages(c.GetType());
			if (m[(int)Msg.Start] != null || m[(int)Msg.Update] != null || m[(int)Msg.LateUpdate] != null) ticking.Add(c);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < objects.Count; i++)
			{
				if (!objects[i].destroyed) yield return objects[i];
			}
		}

		/// <summary>A component was just attached (AddComponent or a clone).</summary>
		internal static void Added(Component c)
		{
			if (c.owner.asset) return;
			if (deferDepth > 0) { Defer(c); return; }
			if (c.owner.activeInHierarchy) Wake(c);
		}

		static void Defer(Component c)
		{
			if (c.queued) return;
			c.queued = true;
			deferred.Add(c);
		}

		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Send(c, Msg.Awake);
			RefreshEnable(c);
		}

		/// <summary>Sends OnEnable / OnDisable if the component's on-state changed.</summary>
		internal static void RefreshEnable(Component c)
		{
			if (!c.awoken || c.destroyed || c.owner == null || c.owner.asset) return;
			bool on = c.IsOn;
			if (on && !c.enableSent)
			{
				c.enableSent = true;
				Send(c, Msg.OnEnable);
			}
			else if (!on && c.enableSent)
			{
				c.enableSent = false;
				Send(c, Msg.OnDisable);
			}
		}

		/// <summary>After an activation change under go: Awake, OnEnable, OnDisable, coroutine stops.</summary>
		internal static void Refresh(GameObject go)
		{
			if (go.asset || go.destroyed) return;
			bool active = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (active && !c.awoken)
				{
					if (deferDepth > 0) Defer(c);
					else Wake(c);
				}
				else RefreshEnable(c);
				if (!active && c is MonoBehaviour mb) Stop(co => co.owner == mb);
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.owner);
		}

		/// <summary>Wakes what was created while a scene or clone was being put together.</summary>
		internal static void FlushDeferred()
		{
			if (deferDepth > 0) return;
			while (deferred.Count > 0)
			{
				Component[] list = deferred.ToArray();
				deferred.Clear();
				foreach (Component c in list)
				{
					c.queued = false;
					if (!c.destroyed && c.owner != null && c.owner.activeInHierarchy) Wake(c);
				}
			}
		}

		static MethodInfo[] Messages(Type type)
		{
			if (msgCache.TryGetValue(type, out var found)) return found;
			var result = new MethodInfo[msgNames.Length];
			for (int i = 0; i < msgNames.Length; i++)
			{
				for (Type t = type; t != null && result[i] == null; t = t.BaseType)
				{
					if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object)) break;
					result[i] = t.GetMethod(msgNames[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
						| BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
			}
			msgCache[type] = result;
			return result;
		}

		static void Send(Component c, Msg msg)
		{
			MethodInfo m = Messages(c.GetType())[(int)msg];
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
				// Start may be a coroutine.
				if (r is IEnumerator e && c is MonoBehaviour mb && !c.destroyed) mb.StartCoroutine(e);
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		internal static void Report(Exception e)
		{
			Console.WriteLine("Error: " + e);
		}

		#endregion

		#region Destruction

		internal static void QueueDestroy(Object obj, float t)
		{
			destroyQueue.Add((obj, t > 0f ? time + t : double.NegativeInfinity));
		}

		static void ProcessDestroys()
		{
			while (true)
			{
				var due = new List<Object>();
				for (int i = destroyQueue.Count - 1; i >= 0; i--)
				{
					if (destroyQueue[i].due <= time)
					{
						due.Add(destroyQueue[i].obj);
						destroyQueue.RemoveAt(i);
					}
				}
				if (due.Count == 0) break;
				due.Reverse();
				foreach (Object o in due) DestroyNow(o);
			}
			Purge();
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			purgeNeeded = true;
			if (obj is GameObject go)
			{
				var all = new List<GameObject>();
				Collect(go, all);
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components.ToArray())
					{
						if (c.enableSent && !g.asset) { c.enableSent = false; Send(c, Msg.OnDisable); }
					}
				}
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components.ToArray())
					{
						if (c.awoken && !g.asset) Send(c, Msg.OnDestroy);
					}
				}
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components)
					{
						c.destroyed = true;
						if (c is MonoBehaviour mb) Stop(co => co.owner == mb);
					}
				}
				Transform t = go.transform;
				t.parentRef?.children.Remove(t);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the Transform of " + obj.name + " is not allowed; destroy the GameObject.");
			}
			else if (obj is Component c)
			{
				if (c.enableSent) { c.enableSent = false; Send(c, Msg.OnDisable); }
				if (c.awoken) Send(c, Msg.OnDestroy);
				c.destroyed = true;
				c.owner?.components.Remove(c);
				if (c is MonoBehaviour mb) Stop(co => co.owner == mb);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			if (go.destroyed) return;
			all.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.owner, all);
		}

		static void Purge()
		{
			if (!purgeNeeded) return;
			purgeNeeded = false;
			objects.RemoveAll(g => g.destroyed);
			ticking.RemoveAll(c => c.destroyed);
		}

		#endregion

		#region Coroutines

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void Stop(Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines)
			{
				if (!co.done && which(co)) co.done = true;
			}
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0)
				{
					Finish(co);
					return;
				}
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					Finish(co);
					return;
				}
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object yielded = top.Current;
				co.waitFor = null;
				co.waitOp = null;
				co.resumeTime = double.NegativeInfinity;
				co.resumeFrame = frame + 1;
				switch (yielded)
				{
					case IEnumerator nested:
						// Runs at once inside this step; the caller resumes when it ends.
						co.stack.Push(nested);
						continue;
					case Coroutine other:
						if (other.done) continue;
						co.waitFor = other;
						return;
					case WaitForSeconds w:
						co.resumeTime = time + w.seconds;
						return;
					case AsyncOperation op:
						co.waitOp = op;
						return;
					default:
						// null (or anything else): the next frame.
						return;
				}
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			// Whoever waits on it goes on at once.
			foreach (Coroutine w in coroutines.ToArray())
			{
				if (!w.done && w.waitFor == co && OwnerAlive(w))
				{
					w.waitFor = null;
					Advance(w);
				}
			}
		}

		static bool OwnerAlive(Coroutine co)
		{
			MonoBehaviour mb = co.owner;
			if (mb.destroyed) return false;
			return mb.owner == null || mb.owner.activeInHierarchy;
		}

		static bool Ready(Coroutine co)
		{
			if (co.done) return false;
			if (!OwnerAlive(co)) { co.done = true; return false; }
			// A coroutine that was stopped also releases its waiters.
			if (co.waitFor != null) return co.waitFor.done;
			if (frame < co.resumeFrame) return false;
			if (co.waitOp != null) return co.waitOp.isDone;
			return time >= co.resumeTime;
		}

		static void RunCoroutines()
		{
			for (int i = 0; i < coroutines.Count; i++)
			{
				Coroutine co = coroutines[i];
				if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		#endregion

		#region Frames and scenes

		internal static void Step(float dt)
		{
			frame++;
			deltaTime = dt;
			time += dt;

			while (pendingLoads.Count > 0)
			{
				var (name, op) = pendingLoads.Dequeue();
				LoadNow(name);
				if (op != null) op.done = true;
			}

			Component[] list = ticking.ToArray();
			foreach (Component c in list)
			{
				if (!c.destroyed && c.awoken && !c.started && c.enableSent)
				{
					c.started = true;
					Send(c, Msg.Start);
				}
			}

			list = ticking.ToArray();
			foreach (Component c in list)
			{
				if (!c.destroyed && c.started && c.enableSent) Send(c, Msg.Update);
			}

			RunCoroutines();

			foreach (Component c in list)
			{
				if (!c.destroyed && c.started && c.enableSent) Send(c, Msg.LateUpdate);
			}

			ProcessDestroys();
		}

		internal static bool QueueLoad(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
				return false;
			}
			pendingLoads.Enqueue((name, op));
			return true;
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in new List<GameObject>(LiveObjects()))
			{
				if (!go.destroyed && go.transform.parentRef == null && !go.kept) DestroyNow(go);
			}
			Purge();
			activeScene = name;
			deferDepth++;
			try { scenes[name](); }
			catch (Exception e) { Report(e); }
			finally { deferDepth--; }
			FlushDeferred();
		}

		#endregion
	}
}
