/*
 * Registers the gamer domain as factory, repository and service triples for gamer sync, gamer,
 * deck, skill, rune and character. Alongside these come an essence repository and service without
 * a factory, and a standalone gamer request factory. Every binding uses ToSingle, so each
 * interface resolves to one shared instance per container. Several types are written with full
 * namespaces, because their namespaces are either not imported or sit beside other imported ones.
 */
using BridaFen.Pulse.Domain.DeckModule.Factories;
using BridaFen.Pulse.Domain.DeckModule.Repositories;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.Factories;
using BridaFen.Pulse.Domain.GamerModule.Factories;
using BridaFen.Pulse.Domain.GamerModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Repositories;
using BridaFen.Pulse.Domain.RuneModule.Factories;
using BridaFen.Pulse.Domain.Services;
using Zenject;

public class GamerModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    // GamerSyncModule
    Container.Bind<IGamerSyncFactory>().ToSingle<GamerSyncFactory>();
    Container.Bind<IGamerSyncRepository>().ToSingle<GamerSyncRepository>();
    Container.Bind<IGamerSyncService>().ToSingle<GamerSyncService>();
    Container.Bind<IGamerRequestFactory>().ToSingle<GamerRequestFactory>();
    Container.Bind<IGamerFactory>().ToSingle<GamerFactory>();
    Container.Bind<IGamerRepository>().ToSingle<GamerRepository>();
    Container.Bind<IGamerService>().ToSingle<GamerService>();
    Container.Bind<IDeckFactory>().ToSingle<DeckFactory>();
    Container.Bind<IDeckRepository>().ToSingle<DeckRepository>();
    Container.Bind<IDeckService>().ToSingle<DeckService>();
    // The fully qualified names make these bindings use the skill types in
    // BridaFen.Pulse.Domain.Services, whatever the other imported namespaces contain.
    Container.Bind<BridaFen.Pulse.Domain.Services.ISkillFactory>().ToSingle<BridaFen.Pulse.Domain.Services.SkillFactory>();
    Container.Bind<BridaFen.Pulse.Domain.Services.ISkillRepository>().ToSingle<BridaFen.Pulse.Domain.Services.SkillRepository>();
    Container.Bind<BridaFen.Pulse.Domain.Services.ISkillService>().ToSingle<BridaFen.Pulse.Domain.Services.SkillService>();
    Container.Bind<IRuneFactory>().ToSingle<RuneFactory>();
    // The rune repository and service need full names because only the RuneModule.Factories
    // namespace is imported, for IRuneFactory.
    Container.Bind<BridaFen.Pulse.Domain.RuneModule.Repositories.IRuneRepository>().ToSingle<BridaFen.Pulse.Domain.RuneModule.Repositories.RuneRepository>();
    Container.Bind<BridaFen.Pulse.Domain.RuneModule.Services.IRuneService>().ToSingle<BridaFen.Pulse.Domain.RuneModule.Services.RuneService>();
    // The essence types live in the singular Repository and Service namespaces, which are not
    // imported, hence the full names.
    Container.Bind<BridaFen.Pulse.Domain.EssenceModule.Repository.IEssenceRepository>().ToSingle<BridaFen.Pulse.Domain.EssenceModule.Repository.EssenceRepository>();
    Container.Bind<BridaFen.Pulse.Domain.EssenceModule.Service.IEssenceService>().ToSingle<BridaFen.Pulse.Domain.EssenceModule.Service.EssenceService>();
    Container.Bind<ICharacterFactory>().ToSingle<CharacterFactory>();
    Container.Bind<ICharacterRepository>().ToSingle<CharacterRepository>();
    Container.Bind<ICharacterService>().ToSingle<CharacterService>();
  }
}
