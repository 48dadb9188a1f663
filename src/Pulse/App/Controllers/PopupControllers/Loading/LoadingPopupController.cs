/*
 * A loading popup whose view stays hidden until an optional delay from the model runs out. A
 * single tracked coroutine drives the delayed show, and AdjustDelayToMin can shorten the wait.
 */
using System.Collections;
using BridaFen.Pulse.Presentation.Popups.Loading;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Loading
{
	public class LoadingPopupController : BaseLoadingPopupController
	{
		[SerializeField]
		protected LoadingPopupView loadingPopupView;

        protected IEnumerator delayRoutine;

        protected float showInitialTime;
        protected float currentDelay;
		private void Awake()
		{
			loadingPopupView.Hide();
		}

		public LoadingPopupController()
		{			
		}

		public override void Initialize()
		{
			base.Initialize();
			loadingPopupView.Initialize( _modelData.LoadingText );
            currentDelay = _modelData.delay;
            SetDelayShow();
		}
              
		/// <summary>
		/// Restarts the wait at the new delay only when more than that is left. For example, a 3 s
		/// delay started at time 10 and adjusted at time 11 to 0.5 s has 2 s left, so the view
		/// shows at 11.5. Once the view is shown, the remaining time is negative and nothing
		/// changes.
		/// </summary>
		public void AdjustDelayToMin(float delay)
        {
			float timeSpent = Time.time - showInitialTime;
			float restTime = currentDelay - timeSpent;

            if (restTime > delay)
            {
				currentDelay = delay;         
                SetDelayShow();
            }
        }

        protected void SetDelayShow()
        {
            if(delayRoutine != null)
                StopCoroutine(delayRoutine);

            if (currentDelay > 0.0f)
            {
                loadingPopupView.Hide();
                delayRoutine = DelayRoutine(currentDelay);
                StartCoroutine(delayRoutine);
            }
            else
            {
                loadingPopupView.Show();
            }            
        }
        
		protected IEnumerator DelayRoutine(float delay)
		{
			showInitialTime = Time.time;
			yield return new WaitForSeconds(delay);
			loadingPopupView.Show();
		}

		/// <summary>
		/// The back button never closes this popup; it only runs the model's optional action.
		/// </summary>
		public override void HandleBackButton(out bool handled)
		{
			handled = true;

			if(_modelData.OnBackButtonAction != null)
				_modelData.OnBackButtonAction();
		}
	}
}
