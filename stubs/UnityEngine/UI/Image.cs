// Stand-in for the Unity engine: UnityEngine.UI.Image, keeping its sprite, override and fill.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		[SerializeField]
		private Sprite m_Sprite;

		private Sprite m_OverrideSprite;

		[SerializeField]
		private float m_FillAmount = 1f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set
			{
				if (m_Sprite == value)
				{
					return;
				}
				m_Sprite = value;
				SetAllDirty();
			}
		}

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
			set
			{
				if (m_OverrideSprite == value)
				{
					return;
				}
				m_OverrideSprite = value;
				SetAllDirty();
			}
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			// Clamps the value as Unity does, but unlike Unity it marks nothing dirty when the
			// amount changes.
			set { m_FillAmount = Mathf.Clamp01(value); }
		}
	}
}
