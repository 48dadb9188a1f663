/*
 * Runs the production environment setup. StartSetup runs the service's GetProdURL coroutine on
 * this component, and reaching the server URL invokes the success callback. When the URL fails to
 * load, the embedded data model is loaded instead with two callbacks. One passes the load-data
 * error to the error controller for a popup, along with StartSetup. The other quits the
 * application.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Common;
using BridaFen.Infrastructure.ProductionEnvironmentModule.Services;
using BridaFen.Pulse.App.PulseDataModelUpdaterModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.App.Controllers.ErrorController;

namespace BridaFen.Pulse.App.Controllers
{
  public class ProductionEnvironmentSetupController : BaseEnvironmentSetupController
  {
    [Inject]
    private ProductionEnvironmentService _productionEnvironmentService;

    [Inject]
    private PulseDataModelUpdaterService _dmUpdateService;

    [Inject]
    private IErrorService _errorService;

    [Inject]
    private IErrorController _errorController;

    public override void StartSetup()
    {
      StartCoroutine(_productionEnvironmentService.GetProdURL(OnServerUrlReady, OnServerUrlLoadError));
    }

    private void OnServerUrlReady()
    {
      OnSuccessCallback();
    }

    private void OnServerUrlLoadError()
    {
      _dmUpdateService.LoadEmbeddedDataModel(
        () =>
        {
          BridaFen.Pulse.Domain.Models.IErrors error = _errorService.GetLoadDataError();
          _errorController.ProcessError(error, StartSetup, ErrorConstants.ErrorAction.SHOW_POPUP);
        },
        () =>
        {
          ApplicationQuitController.QuitApplication();
        });
    }
  }
}
