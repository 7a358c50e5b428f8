// Stand-in for the Unity engine (not Unity's code): textures as plain pixel arrays, Sprite and Rect.
// Pixel arrays run row by row from the bottom row up, as Unity's do; LoadImage decodes PNG (and the
// other formats StbImageSharp reads) and flips the rows to that order.
using System;
using StbImageSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		// width * height pixels, index = x + y * width, y = 0 is the bottom row.
		internal Color32[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32() => (Color32[])pixels.Clone();

		public Color GetPixel(int x, int y)
		{
			x = Math.Clamp(x, 0, width - 1);
			y = Math.Clamp(y, 0, height - 1);
			return pixels[x + y * width];
		}

		internal void Replace(int w, int h, Color32[] p)
		{
			width = w;
			height = h;
			pixels = p;
		}
	}

	public static class ImageConversion
	{
		// Replaces the texture's size and pixels with the decoded image; false if it cannot be read.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (tex == null || data == null || data.Length == 0) return false;
			ImageResult img;
			try { img = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			if (img == null || img.Data == null) return false;
			int w = img.Width, h = img.Height;
			var p = new Color32[w * h];
			for (int row = 0; row < h; row++)
			{
				int src = row * w * 4;          // decoder rows run top down
				int dst = (h - 1 - row) * w;    // ours bottom up
				for (int x = 0; x < w; x++, src += 4)
					p[dst + x] = new Color32(img.Data[src], img.Data[src + 1], img.Data[src + 2], img.Data[src + 3]);
			}
			tex.Replace(w, h, p);
			return true;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	[Serializable]
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}
}
