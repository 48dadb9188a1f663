/*
 * Registers a factory that builds help popup item views by cloning the prefab assigned to itemView
 * in the inspector.
 */
using BridaFen.Pulse.Domain.HelpModule.Repositories;
using BridaFen.Pulse.Domain.HelpModule.Services;
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.App.AdjustModule.Installers
{
    public class HelpPopupInstaller : MonoInstaller
    {
        public GameObject itemView;

        public override void InstallBindings()
        {
            Container.BindGameObjectFactory<HelpPopupItemViewFactory>(itemView);
        }
    }
}
