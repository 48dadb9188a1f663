/*
 * Registers a TutorialFactory built from the tutorial controller prefab, and binds the dialog and
 * tutorial repositories and services, each as a single shared instance.
 */
using BridaFen.Pulse.Domain.DialogModule.Repositories;
using BridaFen.Pulse.Domain.DialogModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Factories;
using BridaFen.Pulse.Domain.TutorialModule.Repositories;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;

public class TutorialServiceInstaller : MonoInstaller
{
    [SerializeField] private GameObject tutorialControllerPrefab;

    public override void InstallBindings()
    {
        // The prefab comes from the inspector, and each tutorial controller created through this
        // factory is instantiated from it.
        Container.BindGameObjectFactory<TutorialFactory>(tutorialControllerPrefab);
        Container.Bind<IDialogRepository>().ToSingle<DialogRepository>();
        Container.Bind<IDialogService>().ToSingle<DialogService>();
        Container.Bind<ITutorialRepository>().ToSingle<TutorialRepository>();
        Container.Bind<ITutorialService>().ToSingle<TutorialService>();
    }
}
