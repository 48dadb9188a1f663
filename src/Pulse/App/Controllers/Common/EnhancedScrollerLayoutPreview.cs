/*
 * Previews, in the editor's layout, how an EnhancedScroller will stack its cells by acting as a
 * horizontal-or-vertical layout group over this object's children. Every Awake and Update it
 * copies the parent scroller's spacing, padding, alignment and expand flags into the layout group
 * fields, then re-anchors this RectTransform and switches its ContentSizeFitter to grow along the
 * scroll axis. The four layout overrides pass the scroll direction to the base group's axis math,
 * so cells stack vertically or horizontally to match the scroller.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(EditorOnlyGameObject), typeof(ContentSizeFitter))]
    public class EnhancedScrollerLayoutPreview : HorizontalOrVerticalLayoutGroup
    {
        [SerializeField]
        private EnhancedUI.EnhancedScroller.EnhancedScroller scroller;

        [SerializeField]
        private RectTransform container;

        [SerializeField]
        private ContentSizeFitter contentSizeFitter;

        public EnhancedUI.EnhancedScroller.EnhancedScroller Scroller
        {
            get
            {
                // Cached after the first successful lookup; a null result is searched for again on
                // the next access.
                if (scroller == null) {
                    scroller = this.GetComponentInParent<EnhancedUI.EnhancedScroller.EnhancedScroller>();
                }
                return scroller;
            }
        }

        private RectTransform Container
        {
            get
            {
                if (container == null) {
                    container = this.GetComponent<RectTransform>();
                }
                return container;
            }
        }

        public ContentSizeFitter ContentSizeFitter
        {
            get
            {
                if (contentSizeFitter == null) {
                    contentSizeFitter = this.GetComponent<ContentSizeFitter>();
                }
                return contentSizeFitter;
            }
        }

        bool IsVertical
        {
            get
            {
                // With no parent scroller the preview defaults to vertical stacking.
                return Scroller == null || Scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical;
            }
        }

        List<RectTransform> CellRects
        {
            get
            {
                return transform.GetComponentsInChildrenNonRecursive<RectTransform>().ToList();
            }
        }

        float GetLastCellLimit()
        {
            // A null or empty cell list gives 0; otherwise the last child's height when vertical
            // or its width when horizontal.
            if (CellRects.IsNullOrEmpty()) {
                return 0;
            }
            return IsVertical ? CellRects.Last().rect.size.y : CellRects.Last().rect.size.x;
        }

        void Refresh()
        {
            RefreshLayout();
            RefreshContainer();
        }

        void RefreshContainer()
        {
            // Vertical: anchored across the full top edge with a top-centre pivot, so width
            // follows the parent and the fitter grows height downward from the top.
            if (IsVertical)
            {
                Container.anchorMin = new Vector2(0, 1);
                Container.anchorMax = Vector2.one;
                Container.pivot = new Vector2(0.5f, 1);
                ContentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                ContentSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }
            else
            {
                // Horizontal: anchored along the full left edge with a left-middle pivot, so
                // height follows the parent and the fitter grows width to the right.
                Container.anchorMin = Vector2.zero;
                Container.anchorMax = new Vector2(0, 1);
                Container.pivot = new Vector2(0, 0.5f);
                ContentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                ContentSizeFitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
            }
            // Zero offsets make the stretched axis match the anchors exactly.
            Container.offsetMax = Vector2.zero;
            Container.offsetMin = Vector2.zero;
            Container.localScale = Vector3.one;
        }

        void RefreshLayout()
        {
            // Without a scroller the layout fields keep their serialized values.
            if (Scroller == null) {
                return;
            }
            m_Spacing = Scroller.spacing;
            m_Padding = Scroller.padding;
            m_ChildAlignment = Scroller.childAlignment;
            m_ChildForceExpandWidth = Scroller.expandWidth;
            m_ChildForceExpandHeight = Scroller.expandHeight;
        }

        protected override void Awake()
        {
            base.Awake();
            Refresh();
        }

        void Update()
        {
            // Runs every frame so changes to the scroller's settings show in the preview right
            // away.
            Refresh();
        }

        public override void CalculateLayoutInputHorizontal()
        {
            // The base call gathers the child rects that both axis passes then measure; the
            // vertical pass makes no base call and relies on that list.
            base.CalculateLayoutInputHorizontal();
            // When IsVertical is true, children are summed along y and sized across x, as in a
            // vertical layout group.
            CalcAlongAxis(0, IsVertical);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, IsVertical);
        }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0, IsVertical);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1, IsVertical);
        }
    }
}
