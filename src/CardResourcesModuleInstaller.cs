/*
 * Binds a repository and a service for card sprite names and another pair for card material names,
 * each as one shared instance per container.
 */
using BridaFen.Pulse.Domain.CardResourcesModel.Repositories;
using BridaFen.Pulse.Domain.CardResourcesModel.Services;
using Zenject;

public class CardResourcesModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<ICardSpriteNamesRepository>().ToSingle<CardSpriteNamesRepository>();
    Container.Bind<ICardSpriteNamesService>().ToSingle<CardSpriteNamesService>();
    Container.Bind<ICardMaterialNamesRepository>().ToSingle<CardMaterialNamesRepository>();
    Container.Bind<ICardMaterialNamesService>().ToSingle<CardMaterialNamesService>();
  }
}
