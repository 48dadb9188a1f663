// Stand-in for the Unity engine: UnityEngine.UI.Graphic and MaskableGraphic; nothing is drawn, the state is kept.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField]
		private Color m_Color = Color.white;

		[SerializeField]
		private Material m_Material;

		// What a cross fade leaves on the renderer, apart from the graphic's own color.
		private Color m_CrossFadeColor = Color.white;

		private UnityAction m_OnDirtyMaterialCallback;

		private static Material s_DefaultUI;

		/// <summary>
		/// Setting the color marks nothing dirty here, unlike Unity, which marks the vertices
		/// dirty.
		/// </summary>
		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual Material material
		{
			get
			{
				if (m_Material != null)
				{
					return m_Material;
				}
				if (s_DefaultUI == null)
				{
					s_DefaultUI = new Material(Shader.Find("UI/Default"));
				}
				return s_DefaultUI;
			}
			set
			{
				if (m_Material == value)
				{
					return;
				}
				m_Material = value;
				SetMaterialDirty();
			}
		}

		public bool raycastTarget { get; set; } = true;

		public CanvasRenderer canvasRenderer
		{
			get
			{
				CanvasRenderer renderer = GetComponent<CanvasRenderer>();
				return renderer != null ? renderer : gameObject.AddComponent<CanvasRenderer>();
			}
		}

		public RectTransform rectTransform
		{
			get { return GetComponent<RectTransform>(); }
		}

		public virtual void SetAllDirty()
		{
			SetMaterialDirty();
		}

		protected void SetMaterialDirty()
		{
			if (m_OnDirtyMaterialCallback != null)
			{
				m_OnDirtyMaterialCallback();
			}
		}

		public void RegisterDirtyMaterialCallback(UnityAction action)
		{
			m_OnDirtyMaterialCallback += action;
		}

		public void UnregisterDirtyMaterialCallback(UnityAction action)
		{
			m_OnDirtyMaterialCallback -= action;
		}

		/// <summary>
		/// Duration and ignoreTimeScale are ignored and only the alpha reaches the renderer, at
		/// once, unlike Unity, which tweens the renderer's color over the duration.
		/// </summary>
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			if (!useAlpha)
			{
				targetColor.a = m_CrossFadeColor.a;
			}
			m_CrossFadeColor = targetColor;
			canvasRenderer.SetAlpha(targetColor.a);
		}

		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			m_CrossFadeColor.a = alpha;
			canvasRenderer.SetAlpha(alpha);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
