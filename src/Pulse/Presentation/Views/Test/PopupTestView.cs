/*
 * Test view that shows popups repeatedly. Each load closes the previous popup if it is still
 * present and pushes the new request. When loop is set, it waits for that popup to finish and
 * disappear, then asks the controller to play the cut-in again after half a second.
 */
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Test;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Test
{
  public class PopupTestView : MonoBehaviour
  {
    [SerializeField]
    private bool loop;

    private PopupTestController Controller;

    PopupResponseModel responseModel;

    public void Setup(PopupTestController controller)
    {
      this.Controller = controller;
    }

    /// <summary>
    /// Stopping coroutines first cancels a reload still pending from the previous popup, so only
    /// the newest request drives the loop.
    /// </summary>
    public void LoadCutIn(PopupRequestModel popupRequestModel)
    {
      this.StopAllCoroutines();
      // A controller whose ToString gives "null" is treated as already gone and is not closed.
      if (responseModel != null && responseModel.Controller != null && !responseModel.Controller.ToString().Equals("null")) responseModel.Controller.Close();
      responseModel = SingletonUnit<PopupSystemController>.instance.Push(popupRequestModel);
      if (loop) responseModel.Subscribe(OnResponseUpdate);
    }

    void OnResponseUpdate(PopupResponseModel responseModel)
    {
      if (responseModel.isFinish) StartCoroutine(WaitAndReload(responseModel));
    }

    /// <summary>
    /// Polls once per frame until the popup controller is gone, then adds a 0.5 second delay before
    /// the next cut-in.
    /// </summary>
    IEnumerator WaitAndReload(PopupResponseModel responseModel)
    {
      while (responseModel.Controller != null && !responseModel.Controller.ToString().Equals("null"))
      {
        yield return null;
      }
      yield return new WaitForSeconds(0.5f);
      Controller.PlayCutIn();
    }
  }
}
