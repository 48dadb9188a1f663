/*
 * Binds the setup environment controller factory so that it instantiates the prefab held in
 * _productionController.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers {

public class EnvironmentSetupControllerInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<SetupEnvironmentControllerFactory>(_productionController);
  }

  public GameObject _developmentController;
  public GameObject _productionController;
}

}
