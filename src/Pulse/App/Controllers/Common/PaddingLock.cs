using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{

	/// <summary>
	/// Anchors a rect transform the the layout group it is parented under.
	/// Helpful for keeping a Radial layout centered while also scrolling
	/// </summary>
	[ExecuteInEditMode]
	[RequireComponent(typeof(RectTransform))]
	public class PaddingLock:MonoBehaviour  {
		[SerializeField]	private LayoutGroup layoutGroup;
		[SerializeField]	private AnchorTo anchorSide;

		public enum AnchorTo{
			Left, Right, Top, Bottom
		}
		private RectTransform rectTransform;

		/// <summary>
		/// Locked again on Awake, Start, OnEnable and every Update, also in edit mode, so the
		/// padding keeps up with size changes.
		/// </summary>
		void Awake () {
			rectTransform = GetComponent<RectTransform> ();
			LockAnchor();
		}

		void OnEnable(){
			LockAnchor();
		}

		void Update(){
			LockAnchor();
		}

		void Start(){
			LockAnchor ();
		}

		private void LockAnchor(){
			if (layoutGroup == null)
				return;
			// Only Bottom is handled; the other sides still trigger the horizontal layout pass.
			switch(anchorSide){
			case AnchorTo.Bottom:AnchorToBottom ();
				break;
			}
			layoutGroup.SetLayoutHorizontal ();
		}
		

		private void AnchorToBottom(){
			// Bottom padding is set to minus half this rect's height, so a height of 200 gives
			// -100; the layout is refreshed only when that value changes.
			int height = (int)(-rectTransform.rect.height * .5f);
			if (height != layoutGroup.padding.bottom) {
				layoutGroup.padding.bottom = height;
				layoutGroup.Refresh ();
			}
		}
	}
}
