// Stand-in for the EnhancedScroller list view: asks its delegate for the cells and keeps their views, recycling them by identifier.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
	public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScroller : MonoBehaviour
	{
		public enum ScrollDirectionEnum
		{
			Vertical,
			Horizontal
		}

		public enum TweenType
		{
			immediate
		}

		public ScrollDirectionEnum scrollDirection;
		public float spacing;
		public RectOffset padding = new RectOffset();
		public TextAnchor childAlignment;
		public bool expandWidth = true;
		public bool expandHeight = true;
		public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;

		readonly List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
		readonly List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();
		readonly List<float> lineOffsets = new List<float>();
		ScrollRect scrollRect;
		float scrollPosition;
		float contentSize;
		int itemsPerLine = 1;

		IEnhancedScrollerDelegate scrollerDelegate;
		bool reloadData;

		// A new delegate's cells are asked for on the next frame, unless the code reloads first.
		public IEnhancedScrollerDelegate Delegate
		{
			get { return scrollerDelegate; }
			set
			{
				scrollerDelegate = value;
				reloadData = true;
			}
		}

		void Update()
		{
			if (reloadData)
			{
				ReloadData();
			}
		}

		public int ItemsPerLine
		{
			get { return itemsPerLine; }
			set { itemsPerLine = Math.Max(1, value); }
		}

		public ScrollRect ScrollRect
		{
			get
			{
				if (scrollRect == null)
				{
					scrollRect = GetComponent<ScrollRect>();
					if (scrollRect == null)
					{
						scrollRect = gameObject.AddComponent<ScrollRect>();
					}
				}
				return scrollRect;
			}
		}

		bool Vertical
		{
			get { return scrollDirection == ScrollDirectionEnum.Vertical; }
		}

		Rect ViewRect
		{
			get
			{
				var rectTransform = GetComponent<RectTransform>();
				return rectTransform != null ? rectTransform.rect : new Rect(0f, 0f, 0f, 0f);
			}
		}

		/// The width of one cell across the scroll direction: the view's size less padding and
		/// spacing, shared by the cells of a line.
		public float EffectiveLateralCellSize
		{
			get
			{
				var view = ViewRect;
				float lateral = Vertical ? view.width - padding.left - padding.right : view.height - padding.top - padding.bottom;
				return Math.Max(0f, (lateral - spacing * (itemsPerLine - 1)) / itemsPerLine);
			}
		}

		public float ScrollPosition
		{
			get { return scrollPosition; }
			set
			{
				var view = ViewRect;
				float max = Math.Max(0f, contentSize - (Vertical ? view.height : view.width));
				scrollPosition = Math.Max(0f, Math.Min(value, max));
			}
		}

		public void Setup()
		{
			scrollRect = ScrollRect;
		}

		public void GetContainerSpace(Action<float> onSpace)
		{
			onSpace(EffectiveLateralCellSize);
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			var cellView = recycledCellViews.Find(v => v != null && v.cellIdentifier == cellPrefab.cellIdentifier);
			if (cellView != null)
			{
				recycledCellViews.Remove(cellView);
				cellView.gameObject.SetActive(true);
				return cellView;
			}
			var go = (GameObject)Instantiate(cellPrefab.gameObject, Container, false);
			go.SetActive(true);
			return go.GetComponent<EnhancedScrollerCellView>();
		}

		Transform Container
		{
			get { return ScrollRect.content != null ? ScrollRect.content : transform; }
		}

		/// Recycles the current views, then asks the delegate for every cell again.
		public void ReloadData()
		{
			reloadData = false;
			foreach (var cellView in activeCellViews.ToArray())
			{
				Recycle(cellView);
			}
			activeCellViews.Clear();
			lineOffsets.Clear();
			contentSize = 0f;
			if (Delegate == null)
			{
				return;
			}
			int count = Delegate.GetNumberOfCells(this);
			float offset = Vertical ? padding.top : padding.left;
			float lineSize = 0f;
			for (int i = 0; i < count; i++)
			{
				if (i % itemsPerLine == 0)
				{
					if (i > 0)
					{
						offset += lineSize + spacing;
					}
					lineOffsets.Add(offset);
					lineSize = 0f;
				}
				lineSize = Math.Max(lineSize, Delegate.GetCellViewSize(this, i));
				var cellView = Delegate.GetCellView(this, i, i);
				if (cellView == null)
				{
					continue;
				}
				cellView.dataIndex = i;
				cellView.active = true;
				cellView.transform.SetParent(Container, false);
				activeCellViews.Add(cellView);
				if (cellViewVisibilityChanged != null)
				{
					cellViewVisibilityChanged(cellView);
				}
			}
			contentSize = offset + lineSize + (Vertical ? padding.bottom : padding.right);
			ScrollPosition = scrollPosition;
		}

		void Recycle(EnhancedScrollerCellView cellView)
		{
			if (cellView == null)
			{
				return;
			}
			cellView.active = false;
			if (cellViewVisibilityChanged != null)
			{
				cellViewVisibilityChanged(cellView);
			}
			cellView.gameObject.SetActive(false);
			recycledCellViews.Add(cellView);
		}

		public void RefreshActiveCellViews()
		{
			foreach (var cellView in activeCellViews.ToArray())
			{
				if (cellView != null)
				{
					cellView.RefreshCellView();
				}
			}
		}

		public void ClearRecycled()
		{
			foreach (var cellView in recycledCellViews)
			{
				if (cellView != null)
				{
					Destroy(cellView.gameObject);
				}
			}
			recycledCellViews.Clear();
		}

		public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true, TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
		{
			int line = dataIndex / itemsPerLine;
			float position = line >= 0 && line < lineOffsets.Count ? lineOffsets[line] : 0f;
			if (!useSpacing && line > 0)
			{
				position -= spacing * line;
			}
			var view = ViewRect;
			ScrollPosition = position - (Vertical ? view.height : view.width) * scrollerOffset;
			if (jumpComplete != null)
			{
				jumpComplete();
			}
		}
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public string cellIdentifier;
		[NonSerialized]
		public int dataIndex;
		[NonSerialized]
		public bool active;

		public virtual void RefreshCellView()
		{
		}
	}
}
