// Stand-in for the Unity engine (not Unity's code): the object model the game scripts build on
// (Object with the engine's null semantics, Component, Behaviour, MonoBehaviour, ScriptableObject)
// and the inspector attributes the scripts carry, written from how the scripts use them.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null and is false
	/// as a bool, although the C# reference still exists.
	/// </summary>
	public class Object
	{
		string objectName;

		// Set once the engine has destroyed the object.
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && destroyed;
		}

		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public override string ToString() => (destroyed ? "null" : name) + " (" + GetType().FullName + ")";

		/// <summary>
		/// Destroys the object at the end of the current frame, or t seconds of game time later.
		/// A GameObject takes its children and components with it; a component leaves its object.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, t);
		}

		/// <summary>Keeps a root GameObject (and what is under it) across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects: " + go.name);
				return;
			}
			go.SetKept(true);
		}

		public static T Instantiate<T>(T original) where T : Object
			=> (T)Cloner.Clone(original, false, default, default);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)Cloner.Clone(original, true, position, rotation);
	}

	/// <summary>
	/// Something attached to a GameObject. Created by AddComponent (or `new`, which leaves it
	/// detached: no object, no messages, but its methods still work).
	/// </summary>
	public class Component : Object
	{
		internal GameObject owner;

		// Lifecycle bookkeeping.
		internal bool awoken;
		internal bool enableSent;
		internal bool started;
		// Waiting in the list of components to wake once a scene or clone is complete.
		internal bool queued;

		public GameObject gameObject => owner;

		public Transform transform => owner?.transform;

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set { if (owner != null) owner.name = value; else base.name = value; }
		}

		public string tag
		{
			get { return owner?.tag; }
			set { if (owner != null) owner.tag = value; }
		}

		public T GetComponent<T>() => owner != null ? owner.GetComponent<T>() : default;

		// True while the component should receive Update: on an active object and, for a
		// behaviour, enabled.
		internal virtual bool IsOn => owner != null && owner.activeInHierarchy;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Switching it sends OnEnable / OnDisable when the object is active.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (owner != null && !destroyed) Engine.RefreshEnable(this);
			}
		}

		internal void SetEnabledSilently(bool value) { isEnabled = value; }

		public bool isActiveAndEnabled => isEnabled && owner != null && !destroyed && owner.activeInHierarchy;

		internal override bool IsOn => isEnabled && base.IsOn;
	}

	/// <summary>
	/// Base of the game's scripts. The engine sends Awake, OnEnable, Start, Update, LateUpdate,
	/// OnDisable and OnDestroy (found by name, public or private, no arguments) and runs its
	/// coroutines.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts routine and runs it up to its first yield before returning. Returns null (and
		/// logs an error) on an inactive object, as the engine does.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: the routine is null");
				return null;
			}
			if (destroyed || (owner != null && !owner.activeInHierarchy))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.Start(this, routine);
		}

		/// <summary>Starts the coroutine method of that name on this script (private ones too).</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = null;
			for (Type t = GetType(); t != null && method == null; t = t.BaseType)
			{
				method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
					| BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (destroyed || (owner != null && !owner.activeInHierarchy))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Engine.Report(e);
				return null;
			}
			return Engine.Start(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.Stop(co => co.owner == this);
		}
	}

	public class ScriptableObject : Object
	{
	}

	// Inspector attributes: they only describe fields for the editor.

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>AddComponent adds the named components first when the object lacks them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type[] required;
		public RequireComponent(Type requiredComponent) { required = new[] { requiredComponent }; }
	}
}
