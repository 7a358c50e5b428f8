// Stand-in for the Unity engine (not Unity's code): Transform (parent chain with local and world
// position, rotation and scale) and RectTransform (a Transform with the layout values UI code sets).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();

		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = Quaternion.Normalize(value); }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 position
		{
			get { return parentRef == null ? localPos : parentRef.TransformPoint(localPos); }
			set { localPos = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentRef == null ? localRot : parentRef.rotation * localRot; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}

		/// <summary>World scale as the product of the local scales (exact without skew).</summary>
		public Vector3 lossyScale => parentRef == null ? localScl : Vector3.Scale(parentRef.lossyScale, localScl);

		/// <summary>A point in this transform's space, in world space.</summary>
		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
			return parentRef == null ? p : parentRef.TransformPoint(p);
		}

		/// <summary>A world point, in this transform's space.</summary>
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentRef == null ? point : parentRef.InverseTransformPoint(point);
			Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
		}

		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		/// <summary>Moves by translation along this transform's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>Turns by the Euler angles about this transform's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRot * Quaternion.Euler(eulers);
		}

		#region Hierarchy

		/// <summary>Setting it keeps the world pose, as SetParent(p) does.</summary>
		public Transform parent
		{
			get { return parentRef; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) => SetParent(p, true);

		/// <summary>
		/// Moves this under p (null: to the root). worldPositionStays keeps the world position,
		/// rotation and scale; otherwise the local ones are kept.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, null) || p.destroyed) p = null;
			if (ReferenceEquals(p, parentRef)) return;
			for (Transform t = p; t != null; t = t.parentRef)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("SetParent: " + name + " can't be put under its own child " + p.name);
					return;
				}
			}
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			parentRef?.children.Remove(this);
			parentRef = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				rotation = wr;
				position = wp;
				if (p != null)
				{
					Vector3 ps = p.lossyScale;
					localScl = new Vector3(ps.x == 0f ? ws.x : ws.x / ps.x, ps.y == 0f ? ws.y : ws.y / ps.y,
						ps.z == 0f ? ws.z : ws.z / ps.z);
				}
				else localScl = ws;
			}
			if (owner != null)
			{
				if (p != null && p.owner != null) owner.SetKept(p.owner.kept);
				if (!owner.asset) Engine.Refresh(owner);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>A child by name (inactive ones too); "a/b" walks down the path.</summary>
		public Transform Find(string n)
		{
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform child in t.children)
				{
					if (child.owner.name == part) { next = child; break; }
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>Enumerates the children (a snapshot, so they may be moved while walking).</summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		#endregion

		internal void CopyPose(Transform from)
		{
			localPos = from.localPos;
			localRot = from.localRot;
			localScl = from.localScl;
		}
	}

	/// <summary>A Transform for UI objects, holding the layout values the scripts set.</summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

		internal void CopyLayout(RectTransform from)
		{
			anchorMin = from.anchorMin;
		}
	}
}
