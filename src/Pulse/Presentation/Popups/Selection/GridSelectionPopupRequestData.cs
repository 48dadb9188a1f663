/*
 * Bundles what a grid selection popup is built from: a title, two button texts, a scroller
 * property setter, the grid controller, an accept callback taking an int, a cancel callback and an
 * int index. Every value is set once in the constructor and is read-only afterward. None is
 * checked for null.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.Presentation.Popups.Selection
{
    public class GridSelectionPopupRequestData
    {
        public GridSelectionPopupRequestData(string title, string noButtonText, string yesButtonText, EnhancedScrollerDynamicPropertySetter scrollerPropSetter,
         GridSelectionController gridSelectionController, Action<int> acceptCallback, Action cancelCallback, int selectedIdx)
        {
            Title = title;
            NoButtonText = noButtonText;
            YesButtonText = yesButtonText;
            ScrollerPropSetter = scrollerPropSetter;
            GridSelectionController = gridSelectionController;
            AcceptCallback = acceptCallback;
            CancelCallback = cancelCallback;
            SelectedIdx = selectedIdx;
        }

        public string Title { get; private set; }

        public string NoButtonText { get; private set; }

        public string YesButtonText { get; private set; }

        public EnhancedScrollerDynamicPropertySetter ScrollerPropSetter { get; private set; }

        public GridSelectionController GridSelectionController { get; private set; }

        public Action<int> AcceptCallback { get; private set; }

        public Action CancelCallback { get; private set; }

        public int SelectedIdx { get; private set; }
    }
}
