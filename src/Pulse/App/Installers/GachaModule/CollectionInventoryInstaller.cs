/*
 * Binds the card back repository and service, the rune service, and an attribute cell factory
 * built from the serialized attributePrefab, for the collection inventory.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.CardBackModule.Repositories;
using BridaFen.Pulse.Domain.CardBackModule.Services;
using BridaFen.Pulse.Domain.RuneModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class CollectionInventoryInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<ICardBackRepository>().ToSingle<CardBackRepository>();
    Container.Bind<ICardBackService>().ToSingle<CardBackService>();
    // This IRuneService comes from RuneModule.Services, the same interface that the gamer
    // installer binds under its full name.
    Container.Bind<IRuneService>().ToSingle<RuneService>();
    Container.BindGameObjectFactory<AttributeCellFactory>(attributePrefab);
  }

  [SerializeField] private GameObject attributePrefab;
}

}
