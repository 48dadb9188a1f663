/*
 * Lets the player pick one cell from a scrolling grid, where the grid delegate, the labels and the
 * callbacks all come from the model. Initialize writes upper-cased title and button labels, then
 * configures the scroller and restores the model's selected index. Accept reports the delegate's
 * current index before closing.
 */
using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Popups.Selection;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class GridSelectionPopupController : BaseModelPopupController<GridSelectionPopupModel,GridSelectionPopupRequestData>
	{
		#region Dependency Injection
		#pragma warning disable 0649

		[SerializeField]
		private Text titleText;

		[SerializeField]
		private Text noButtonText;

		[SerializeField]
		private Text yesButtonText;

		[SerializeField]
		private EnhancedScroller scroller;

		#pragma warning restore 0649
		#endregion


		public override void Initialize()
		{
			base.Initialize();

			InitText();

			InitScroller();
		}

		private void InitText()
		{
			TitleText = _modelData.Title;
			NoButtonText = _modelData.NoButtonText;
			YesButtonText = _modelData.YesButtonText;	
		}

		/// <summary>
		/// Missing Text fields are skipped; for example, "Cancel" becomes "CANCEL" under the
		/// current culture's rules.
		/// </summary>
		private void UpperTextSetter(Text text, string value)
		{
			if (text == null)
				return;

			text.text = value.ToUpper();
		}

		private string TitleText
		{
			set
			{
				UpperTextSetter(titleText, value);
			}
		}


		private string NoButtonText
		{
			set
			{
				UpperTextSetter(noButtonText, value);
			}
		}
	

		private string YesButtonText
		{
			set
			{
				UpperTextSetter(yesButtonText, value);			
			}
		}

		private void InitScroller()
		{
			ConfigureScroller(
				scroller,
				_modelData.ScrollerPropSetter,
				_modelData.GridSelectionController
			);
		}

		/// <summary>
		/// A missing scroller aborts everything, and a missing property setter only skips styling.
		/// A missing delegate stops after styling, so no grid content or selection is set.
		/// </summary>
		private void ConfigureScroller(EnhancedScroller scroller, EnhancedScrollerDynamicPropertySetter scrollerPropSetter, GridSelectionController scrollerDelegate)
		{
			if (scroller == null)
				return;

			if (scrollerPropSetter != null)
				scrollerPropSetter.SetProperties(scroller);

			if (scrollerDelegate == null)
				return;

			// The delegate is initialized before the scroller receives it, and the stored index is
			// applied only after the link exists.
			scrollerDelegate.Init();
			scroller.Delegate = scrollerDelegate;
			scrollerDelegate.SelectedIdx = _modelData.SelectedIdx;
		}

		public void Accept()
		{
			if (_modelData.AcceptCallback != null)
				_modelData.AcceptCallback( _modelData.GridSelectionController.SelectedIdx );

			Close();
		}

		/// <summary>
		/// CancelCallback runs on every close, including the one that follows AcceptCallback in
		/// Accept.
		/// </summary>
		public override void Close()
		{
			if (_modelData.CancelCallback != null)
				_modelData.CancelCallback();

			base.Close();
		}
	}
}
