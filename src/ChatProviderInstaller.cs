/*
 * Registers the chat module's specs, provider and configuration types, each as a single shared
 * instance.
 */
using BridaFen.Chat.Domain.Repositories;
using BridaFen.Chat.Domain.Services;
using BridaFen.Pulse.App.ChatModule.Services;
using BridaFen.Pulse.Domain.ChatModule.Repositories;
using BridaFen.Pulse.Domain.ChatModule.Services;
using Zenject;

public class ChatProviderInstaller : MonoInstaller {
  public override void InstallBindings() {
    // Chat Module
    Container.Bind<IChatSpecsService>().ToSingle<ChatSpecsService>();
    Container.Bind<IChatSpecsRepository>().ToSingle<ChatSpecsRepository>();
    // ToSingleGameObject creates the provider repository as a component on a new game object with
    // the given name, instead of as a plain C# instance.
    Container.Bind<IChatProviderRepository>().ToSingleGameObject<ChatProviderRepository>("ChatProviderRepository");
    Container.Bind<IChatProviderService>().ToSingle<ChatProviderService>();
    Container.Bind<IChatConfigurationService>().ToSingle<ChatConfigurationService>();
  }
}
