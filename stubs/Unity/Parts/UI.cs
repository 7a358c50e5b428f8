// Stand-in for the Unity engine (not Unity's code): the uGUI components the scripts use. They draw
// nothing and take no pointer input; they keep what the scripts set (colour, sprites, text,
// interactable, enabled) so the host can print it.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color
		{
			get => m_Color;
			set => m_Color = value;
		}
	}

	public class Image : Graphic
	{
		Sprite m_Sprite;
		Sprite m_OverrideSprite;

		public Sprite sprite
		{
			get => m_Sprite;
			set => m_Sprite = value;
		}

		// Shown instead of sprite when set; reading it gives the sprite shown.
		public Sprite overrideSprite
		{
			get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
			set => m_OverrideSprite = value;
		}
	}

	public class Text : Graphic
	{
		string m_Text = "";

		public virtual string text
		{
			get => m_Text;
			set => m_Text = value ?? "";
		}
	}

	public class Button : UIBehaviour
	{
		bool m_Interactable = true;

		public bool interactable
		{
			get => m_Interactable;
			set => m_Interactable = value;
		}
	}

	public class ScrollRect : UIBehaviour
	{
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}
}
