// Stand-in for the Unity engine (not Unity's code): renderers and property blocks that draw nothing
// but keep what the scripts set (enabled, sprite, the property block's values), plus Canvas.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		// The values the last SetPropertyBlock gave: a copy, as the block may change later. Replaced,
		// never changed in place, so a copy made by Instantiate can share it safely.
		Dictionary<string, object> blockValues = new Dictionary<string, object>();

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			blockValues = properties == null
				? new Dictionary<string, object>()
				: new Dictionary<string, object>(properties.values);
		}

		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
			dest.values.Clear();
			foreach (var kv in blockValues) dest.values[kv.Key] = kv.Value;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// Named shader values; nothing reads them but the player, which prints the colours.
	public sealed class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetColor(string name, Color value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }

		public Color GetColor(string name) => values.TryGetValue(name, out var v) && v is Color c ? c : default;
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public float planeDistance = 100f;
	}
}
