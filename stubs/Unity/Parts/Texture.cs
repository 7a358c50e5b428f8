// Stand-in for the Unity engine (not Unity's code): textures as plain pixel arrays, Sprite and Rect.
// Pixel arrays run row by row from the bottom row up, as Unity's do; LoadImage decodes PNG (and the
// other formats StbImageSharp reads) and flips the rows to that order.
using System;
using StbImageSharp;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		// width * height pixels, index = x + y * width, y = 0 is the bottom row.
		internal Color32[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32() => (Color32[])pixels.Clone();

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
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite();
		}
	}

	[Serializable]
	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}
}
