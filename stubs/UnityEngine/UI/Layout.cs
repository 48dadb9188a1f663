// Stand-in for the Unity engine: the UnityEngine.UI layout components; a rebuild places the children of a group.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class LayoutElement : UIBehaviour
	{
		[SerializeField]
		private float m_MinHeight = -1f;

		[SerializeField]
		private float m_PreferredWidth = -1f;

		[SerializeField]
		private float m_PreferredHeight = -1f;

		public float minHeight
		{
			get { return m_MinHeight; }
			set { m_MinHeight = value; }
		}

		public float preferredWidth
		{
			get { return m_PreferredWidth; }
			set { m_PreferredWidth = value; }
		}

		public float preferredHeight
		{
			get { return m_PreferredHeight; }
			set { m_PreferredHeight = value; }
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField]
		protected RectOffset m_Padding = new RectOffset();

		[SerializeField]
		protected TextAnchor m_ChildAlignment;

		private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();

		private readonly float[] m_TotalPreferredSize = new float[2];

		public RectOffset padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		internal List<RectTransform> rectChildren
		{
			get { return m_RectChildren; }
		}

		internal float GetTotalPreferredSize(int axis)
		{
			return m_TotalPreferredSize[axis];
		}

		internal void SetTotalPreferredSize(int axis, float size)
		{
			m_TotalPreferredSize[axis] = size;
		}

		internal float GetPaddingStart(int axis)
		{
			return axis == 0 ? m_Padding.left : m_Padding.top;
		}

		internal float GetPaddingTotal(int axis)
		{
			return axis == 0 ? m_Padding.left + m_Padding.right : m_Padding.top + m_Padding.bottom;
		}

		internal float GetAlignmentOnAxis(int axis)
		{
			int alignment = (int)m_ChildAlignment;
			return axis == 0 ? (alignment % 3) * 0.5f : (alignment / 3) * 0.5f;
		}

		/// <summary>
		/// Collects every active child RectTransform, whereas Unity leaves out children whose
		/// layout element sets ignoreLayout.
		/// </summary>
		public virtual void CalculateLayoutInputHorizontal()
		{
			m_RectChildren.Clear();
			foreach (Transform child in transform)
			{
				RectTransform rect = child as RectTransform;
				if (rect != null && rect.gameObject.activeInHierarchy)
				{
					m_RectChildren.Add(rect);
				}
			}
		}

		public abstract void CalculateLayoutInputVertical();

		public abstract void SetLayoutHorizontal();

		public abstract void SetLayoutVertical();

		/// <summary>
		/// When there is no LayoutElement, or its preferred size is negative, the rect's current
		/// size is used, and minWidth is never read, unlike Unity, which takes the largest min and
		/// preferred values over all layout elements on the object and falls back to zero.
		/// </summary>
		internal static float GetPreferredSize(RectTransform rect, int axis)
		{
			LayoutGroup group = rect.GetComponent<LayoutGroup>();
			if (group != null)
			{
				return group.GetTotalPreferredSize(axis);
			}
			LayoutElement element = rect.GetComponent<LayoutElement>();
			float preferred = element == null ? -1f : (axis == 0 ? element.preferredWidth : element.preferredHeight);
			float minimum = element == null || axis == 0 ? -1f : element.minHeight;
			if (preferred < 0f)
			{
				preferred = axis == 0 ? rect.rect.width : rect.rect.height;
			}
			return Mathf.Max(preferred, minimum);
		}

		internal static void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
		{
			Vector2 anchorMin = rect.anchorMin;
			Vector2 anchorMax = rect.anchorMax;
			Vector2 sizeDelta = rect.sizeDelta;
			Vector2 anchoredPosition = rect.anchoredPosition;
			if (axis == 0)
			{
				anchorMin.x = 0f;
				anchorMax.x = 0f;
				sizeDelta.x = size;
				anchoredPosition.x = pos + size * rect.pivot.x;
			}
			else
			{
				anchorMin.y = 1f;
				anchorMax.y = 1f;
				sizeDelta.y = size;
				anchoredPosition.y = -pos - size * (1f - rect.pivot.y);
			}
			rect.anchorMin = anchorMin;
			rect.anchorMax = anchorMax;
			rect.sizeDelta = sizeDelta;
			rect.anchoredPosition = anchoredPosition;
		}
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField]
		protected float m_Spacing;

		[SerializeField]
		protected bool m_ChildForceExpandWidth = true;

		[SerializeField]
		protected bool m_ChildForceExpandHeight = true;

		public float spacing
		{
			get { return m_Spacing; }
			set { m_Spacing = value; }
		}

		protected void CalcAlongAxis(int axis, bool isVertical)
		{
			bool alongOtherAxis = isVertical ^ (axis == 1);
			float total = 0f;
			foreach (RectTransform child in rectChildren)
			{
				float size = GetPreferredSize(child, axis);
				total = alongOtherAxis ? Mathf.Max(total, size) : total + size;
			}
			if (!alongOtherAxis && rectChildren.Count > 0)
			{
				total += m_Spacing * (rectChildren.Count - 1);
			}
			SetTotalPreferredSize(axis, total + GetPaddingTotal(axis));
		}

		protected void SetChildrenAlongAxis(int axis, bool isVertical)
		{
			RectTransform rect = transform as RectTransform;
			float size = axis == 0 ? rect.rect.width : rect.rect.height;
			float innerSize = size - GetPaddingTotal(axis);
			bool forceExpand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
			bool alongOtherAxis = isVertical ^ (axis == 1);

			if (alongOtherAxis)
			{
				foreach (RectTransform child in rectChildren)
				{
					float childSize = forceExpand ? innerSize : Mathf.Min(GetPreferredSize(child, axis), innerSize);
					SetChildAlongAxis(child, axis, GetPaddingStart(axis) + (innerSize - childSize) * GetAlignmentOnAxis(axis), childSize);
				}
				return;
			}

			float used = GetTotalPreferredSize(axis) - GetPaddingTotal(axis);
			float extra = forceExpand && rectChildren.Count > 0 ? Mathf.Max(0f, innerSize - used) / rectChildren.Count : 0f;
			float pos = GetPaddingStart(axis) + (extra > 0f ? 0f : Mathf.Max(0f, innerSize - used) * GetAlignmentOnAxis(axis));
			foreach (RectTransform child in rectChildren)
			{
				float childSize = GetPreferredSize(child, axis) + extra;
				SetChildAlongAxis(child, axis, pos, childSize);
				pos += childSize + m_Spacing;
			}
		}
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		public override void CalculateLayoutInputHorizontal()
		{
			base.CalculateLayoutInputHorizontal();
			CalcAlongAxis(0, true);
		}

		public override void CalculateLayoutInputVertical()
		{
			CalcAlongAxis(1, true);
		}

		public override void SetLayoutHorizontal()
		{
			SetChildrenAlongAxis(0, true);
		}

		public override void SetLayoutVertical()
		{
			SetChildrenAlongAxis(1, true);
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode
		{
			Unconstrained,
			PreferredSize
		}

		[SerializeField]
		private FitMode m_HorizontalFit;

		[SerializeField]
		private FitMode m_VerticalFit;

		public FitMode horizontalFit
		{
			get { return m_HorizontalFit; }
			set { m_HorizontalFit = value; }
		}

		public FitMode verticalFit
		{
			get { return m_VerticalFit; }
			set { m_VerticalFit = value; }
		}

		internal void Fit(int axis)
		{
			if ((axis == 0 ? m_HorizontalFit : m_VerticalFit) != FitMode.PreferredSize)
			{
				return;
			}
			RectTransform rect = transform as RectTransform;
			Vector2 sizeDelta = rect.sizeDelta;
			float size = LayoutGroup.GetPreferredSize(rect, axis);
			if (axis == 0)
			{
				sizeDelta.x = size;
			}
			else
			{
				sizeDelta.y = size;
			}
			rect.sizeDelta = sizeDelta;
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public class AspectRatioFitter : UIBehaviour
	{
		public enum AspectMode
		{
			None,
			WidthControlsHeight,
			HeightControlsWidth
		}

		[SerializeField]
		private AspectMode m_AspectMode;

		[SerializeField]
		private float m_AspectRatio = 1f;

		public AspectMode aspectMode
		{
			get { return m_AspectMode; }
			set { m_AspectMode = value; }
		}

		public float aspectRatio
		{
			get { return m_AspectRatio; }
			set { m_AspectRatio = value; }
		}

		/// <summary>
		/// With no OnEnable or size-change hook in this class, the ratio is applied only when
		/// SetDirty is called, unlike Unity, which reapplies it on those events and also offers fit
		/// and envelope modes.
		/// </summary>
		protected void SetDirty()
		{
			RectTransform rect = transform as RectTransform;
			if (rect == null || m_AspectRatio <= 0f)
			{
				return;
			}
			Vector2 sizeDelta = rect.sizeDelta;
			switch (m_AspectMode)
			{
				case AspectMode.WidthControlsHeight:
					sizeDelta.y = rect.rect.width / m_AspectRatio;
					break;
				case AspectMode.HeightControlsWidth:
					sizeDelta.x = rect.rect.height * m_AspectRatio;
					break;
				default:
					return;
			}
			rect.sizeDelta = sizeDelta;
		}
	}

	public static class LayoutRebuilder
	{
		/// <summary>
		/// Runs the whole pass at once, on this rect's own groups and fitters only, unlike Unity,
		/// which queues the rebuild for the next canvas update from the topmost layout root and
		/// lays out nested groups as well.
		/// </summary>
		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect == null)
			{
				return;
			}
			LayoutGroup[] groups = rect.GetComponents<LayoutGroup>();
			ContentSizeFitter[] fitters = rect.GetComponents<ContentSizeFitter>();
			foreach (LayoutGroup group in groups)
			{
				group.CalculateLayoutInputHorizontal();
			}
			foreach (ContentSizeFitter fitter in fitters)
			{
				fitter.Fit(0);
			}
			foreach (LayoutGroup group in groups)
			{
				group.SetLayoutHorizontal();
				group.CalculateLayoutInputVertical();
			}
			foreach (ContentSizeFitter fitter in fitters)
			{
				fitter.Fit(1);
			}
			foreach (LayoutGroup group in groups)
			{
				group.SetLayoutVertical();
			}
		}
	}
}
