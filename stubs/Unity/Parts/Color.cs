// Stand-in for the Unity engine (not Unity's code): Color (float channels 0..1) and Color32 (byte channels),
// written from their documented behaviour.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white => new Color(1f, 1f, 1f, 1f);

		// h, s, v in [0, 1]; alpha 1.
		public static Color HSVToRGB(float H, float S, float V)
		{
			if (S <= 0f) return new Color(V, V, V, 1f);
			float h = (H - (float)Math.Floor(H)) * 6f;
			int sector = (int)Math.Floor(h);
			float f = h - sector;
			float p = V * (1f - S);
			float q = V * (1f - S * f);
			float t = V * (1f - S * (1f - f));
			switch (sector)
			{
				case 0: return new Color(V, t, p, 1f);
				case 1: return new Color(q, V, p, 1f);
				case 2: return new Color(p, V, t, 1f);
				case 3: return new Color(p, q, V, 1f);
				case 4: return new Color(t, p, V, 1f);
				default: return new Color(V, p, q, 1f);
			}
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32(Color c) => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

		static byte ToByte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

		public bool Equals(Color o) => r.Equals(o.r) && g.Equals(o.g) && b.Equals(o.b) && a.Equals(o.a);
		public override bool Equals(object obj) => obj is Color c && Equals(c);
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	[Serializable]
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() => string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
	}
}
