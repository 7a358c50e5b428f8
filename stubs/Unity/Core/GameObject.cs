// Stand-in for the Unity engine (not Unity's code): GameObject, the holder of a Transform and
// components, with activation, component lookup and the name / tag searches the scripts use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformRef;
		bool selfActive = true;
		string tagName = "Untagged";

		// A prefab asset (built by EngineHost.Prefab): never awake, never in a scene.
		internal readonly bool asset;
		// Kept across scene loads (DontDestroyOnLoad, or under such an object).
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.assetDepth > 0;
			transformRef = new Transform();
			transformRef.owner = this;
			components.Add(transformRef);
			if (!asset) Engine.Register(this);
		}

		public Transform transform => transformRef;

		public GameObject gameObject => this;

		public string tag
		{
			get { return tagName; }
			set { tagName = value ?? "Untagged"; }
		}

		public bool activeSelf => selfActive;

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transformRef; t != null; t = t.parentRef)
				{
					if (!t.owner.selfActive) return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Activates or deactivates the object: OnEnable / OnDisable follow, Awake comes on the first
		/// activation, and deactivation stops the coroutines of the scripts under it.
		/// </summary>
		public void SetActive(bool value)
		{
			if (selfActive == value || destroyed) return;
			selfActive = value;
			Engine.Refresh(this);
		}

		// Used while cloning: the state is copied before any message may be sent.
		internal void SetActiveSilently(bool value) { selfActive = value; }

		internal void SetKept(bool value)
		{
			kept = value;
			foreach (Transform child in transformRef.children) child.owner.SetKept(value);
		}

		#region Components

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// Adds a component of that type (first the ones its RequireComponent names). Awake and
		/// OnEnable run at once when the object is active, unless a scene or a clone is being put
		/// together; then they wait until it is complete.
		/// </summary>
		public Component AddComponent(Type type)
		{
			if (destroyed) return null;
			if (type == typeof(Transform)) return transformRef;
			if (typeof(RectTransform).IsAssignableFrom(type)) return UseRectTransform();
			foreach (RequireComponent rc in type.GetCustomAttributes<RequireComponent>(true))
			{
				foreach (Type req in rc.required)
				{
					if (req != null && GetComponent(req) == null) AddComponent(req);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (!asset) Engine.RegisterComponent(c);
		}

		/// <summary>Swaps the plain Transform for a RectTransform, keeping pose, parent and children.</summary>
		internal RectTransform UseRectTransform()
		{
			if (transformRef is RectTransform rt) return rt;
			Transform old = transformRef;
			rt = new RectTransform();
			rt.owner = this;
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			rt.parentRef = old.parentRef;
			if (old.parentRef != null)
			{
				int i = old.parentRef.children.IndexOf(old);
				old.parentRef.children[i] = rt;
			}
			foreach (Transform child in old.children)
			{
				child.parentRef = rt;
				rt.children.Add(child);
			}
			old.children.Clear();
			old.parentRef = null;
			components[components.IndexOf(old)] = rt;
			transformRef = rt;
			old.destroyed = true;
			if (!asset) Engine.RegisterComponent(rt);
			return rt;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) return t;
			}
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) list.Add(t);
			}
			return list.ToArray();
		}

		/// <summary>This object first, then its children depth first; inactive objects only when asked.</summary>
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return default;
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transformRef.children)
			{
				found = child.owner.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default;
		}

		#endregion

		#region Searches

		/// <summary>
		/// The first active object of the loaded scenes with that name; a path "a/b" names an object b
		/// whose parent is a (a leading "/" asks for a root).
		/// </summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				if (MatchesPath(go, parts, rooted)) return go;
			}
			return null;
		}

		static bool MatchesPath(GameObject go, string[] parts, bool rooted)
		{
			Transform t = go.transformRef;
			int first = rooted ? 1 : 0;
			for (int i = parts.Length - 1; i >= first; i--)
			{
				if (t == null || t.owner.name != parts[i]) return false;
				if (i > first) t = t.parentRef;
			}
			return !rooted || t.parentRef == null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy) list.Add(go);
			}
			return list.ToArray();
		}

		#endregion
	}
}
