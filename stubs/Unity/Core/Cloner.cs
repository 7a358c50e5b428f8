// Stand-in for the Unity engine (not Unity's code): what Object.Instantiate does. The original's
// hierarchy and components are copied field by field (public and private, base classes too);
// references into the copied hierarchy are pointed at the copies, others are kept. Lists, arrays,
// structs and the game's [Serializable] classes are copied, as a scene file stores them by value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, bool> plainCache = new Dictionary<Type, bool>();
		static readonly MethodInfo memberwiseClone =
			typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, bool hasPose, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// A plain asset (texture, sprite, ...): a shallow copy.
				Object copy = (Object)memberwiseClone.Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject root;
			Engine.deferDepth++;
			try
			{
				root = CopyTree(source, map, pairs);
				foreach (var (from, to) in pairs) CopyFields(from, to, map);
				root.name = source.name + "(Clone)";

				Transform t = root.transform, st = source.transform;
				if (hasPose)
				{
					t.position = position;
					t.rotation = rotation;
				}
				else
				{
					t.position = st.position;
					t.rotation = st.rotation;
				}
			}
			finally
			{
				Engine.deferDepth--;
			}
			Engine.FlushDeferred();
			return original is Component c ? (Object)map[c] : root;
		}

		// Objects and components first (no field values yet), so every reference can be remapped.
		static GameObject CopyTree(GameObject source, Dictionary<object, object> map,
			List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name);
			copy.SetActiveSilently(source.activeSelf);
			copy.tag = source.tag;
			map[source] = copy;

			Transform st = source.transform;
			if (st is RectTransform srt) copy.UseRectTransform().CopyLayout(srt);
			copy.transform.CopyPose(st);
			map[st] = copy.transform;

			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(nc);
				if (c is Behaviour b) ((Behaviour)nc).SetEnabledSilently(b.enabled);
				map[c] = nc;
				pairs.Add((c, nc));
				Engine.Added(nc);
			}

			foreach (Transform child in st.children)
			{
				GameObject cc = CopyTree(child.owner, map, pairs);
				Transform ct = cc.transform;
				ct.parentRef = copy.transform;
				copy.transform.children.Add(ct);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		/// <summary>The instance fields of a script or part, without the engine core's own.</summary>
		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(type, out var cached)) return cached;
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object) && !IsCore(t); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
						| BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						list.Add(f);
					}
				}
				var result = list.ToArray();
				fieldCache[type] = result;
				return result;
			}
		}

		static bool IsCore(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
			|| t == typeof(MonoBehaviour) || t == typeof(Transform);

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || t.IsPointer) return value;
			if (t.IsValueType)
			{
				if (!HasReferences(t)) return value;
				object box = RuntimeHelpers.GetObjectValue(value);
				RemapFields(box, t, map);
				return box;
			}
			if (map.TryGetValue(value, out var done)) return done;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				var a = (Array)value;
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[value] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)value;
				var nl = (IList)Activator.CreateInstance(t, list.Count);
				map[value] = nl;
				foreach (object item in list) nl.Add(CopyValue(item, map));
				return nl;
			}
			if (IsPlainData(t))
			{
				object copy = memberwiseClone.Invoke(value, null);
				map[value] = copy;
				RemapFields(copy, t, map);
				return copy;
			}
			return value;
		}

		static void RemapFields(object target, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
					| BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(target, CopyValue(f.GetValue(target), map));
				}
			}
		}

		// A [Serializable] class of the game (or of the parts), copied by value like a scene does.
		static bool IsPlainData(Type t)
		{
			lock (plainCache)
			{
				if (plainCache.TryGetValue(t, out bool plain)) return plain;
				plain = t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
					&& !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
					&& t.Assembly != typeof(object).Assembly
					&& !(t.Namespace ?? "").StartsWith("System");
				plainCache[t] = plain;
				return plain;
			}
		}

		// Whether a struct holds any reference (directly or in nested structs).
		static bool HasReferences(Type t)
		{
			lock (plainCache)
			{
				// Keyed apart from IsPlainData by using the byref type.
				Type key = t.MakeByRefType();
				if (plainCache.TryGetValue(key, out bool has)) return has;
				plainCache[key] = false;
				has = false;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					Type ft = f.FieldType;
					if (ft.IsPrimitive || ft.IsEnum || ft.IsPointer) continue;
					if (!ft.IsValueType || HasReferences(ft)) { has = true; break; }
				}
				plainCache[key] = has;
				return has;
			}
		}
	}
}
