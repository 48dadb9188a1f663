// Stand-in for the Unity engine: UnityEngine.UI.ScrollRect; a drag moves the content, the scroll position is kept.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField]
		private RectTransform m_Content;

		private Vector2 m_NormalizedPosition;

		private bool m_Dragging;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set { m_NormalizedPosition = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y)); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
		}

		public void StopMovement()
		{
			m_Dragging = false;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!IsActive())
			{
				return;
			}
			m_Dragging = true;
		}

		/// <summary>
		/// Content moves by the raw pointer delta with no bounds or elasticity, and, unlike Unity,
		/// dragging and normalizedPosition never affect each other.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || !IsActive() || m_Content == null)
			{
				return;
			}
			m_Content.anchoredPosition = m_Content.anchoredPosition + eventData.delta;
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			m_Dragging = false;
		}
	}
}
