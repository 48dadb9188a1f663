/*
 * Registers app-wide services in one installer: LCD, localization, networking, thread pools,
 * navigation, popups, analytics, bank, errors and emoticons, plus header, footer and audio cache
 * objects built from prefabs. Almost every interface is bound with ToSingle, so each resolves to
 * one shared instance, created when first requested. The game server client is the one object
 * constructed directly, while bindings are being installed. Zenject resolves only after installers
 * finish, so the order of these lines does not set construction order; constructor dependencies
 * do.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.AssetBundleDownloadModule.Repositories;
using BridaFen.Pulse.App.AssetBundleDownloadModule.Services;
using BridaFen.Pulse.App.ButtonModule.Repositories;
using BridaFen.Pulse.App.Common.Factories;
using BridaFen.Pulse.App.Common.Repository;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.MainMenu;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.BankModule.Repositories;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Factories;
using BridaFen.Pulse.Domain.ErrorModule.Repositories;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.Emoticons.Repositories;
using BridaFen.Pulse.Domain.Emoticons.Services;
using BridaFen.Pulse.Domain.HelpModule.Repositories;
using BridaFen.Pulse.Domain.HelpModule.Services;
using BridaFen.Pulse.Domain.HintModule.Repositories;
using BridaFen.Pulse.Domain.HintModule.Services;
using BridaFen.Pulse.Domain.LCDModule.Repositories;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Handler;
using BridaFen.Pulse.Domain.LocalizationModule.Repositories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.PinboardModule.Repositories;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.Pulse.Infrastructure.Repositories.Analytics;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using BridaFen.Pulse.Infrastructure.Services.GeneralThreadPoolModule;
using BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule;
using BridaFen.Pulse.Presentation.AudioModule;
using BridaFen.SpriteCacheModule;
using BridaFen.Supernova.Client;
using UnityEngine;
using Zenject;

/// <summary>
/// Sits on a GameObject in the scene so the inspector can supply the three prefabs that the UI and
/// audio bindings need.
/// </summary>
public class GlobalServiceInstaller : MonoInstaller
{
    /// <summary>
    /// Cloned once for IHeaderController; the prefab needs a HeaderController component, which is
    /// what the binding hands out.
    /// </summary>
    [SerializeField] GameObject headerPrefab = null;
    /// <summary>
    /// Same pattern for the footer: cloned once, and its FooterController component is returned for
    /// IFooterController.
    /// </summary>
    [SerializeField] GameObject footerPrefab = null;
    /// <summary>
    /// Cloned once so its GlobalAudioCacheModel component can be injected by concrete type; no
    /// interface is bound for it.
    /// </summary>
    [SerializeField] GameObject globalAudioCacheModelPrefab = null;

    public override void InstallBindings()
    {
        // LCDController is a component, so Zenject makes a fresh GameObject to hold the single
        // instance of the concrete class.
        Container.Bind<LCDController>().ToSingleGameObject();
        // Also exposes the controller through every interface it implements, so consumers can
        // depend on those interfaces instead of the concrete type.
        Container.BindAllInterfacesToSingle<LCDController>();
        Container.Bind<ILCDRepository>().ToSingle<LCDRepository>();
        Container.Bind<ILCDService>().ToSingle<LCDService>();
        Container.Bind<IPulseLocalizationRepository>().ToSingle<PulseLocalizationRepository>();
        // IBridaFenLocalizationHandler is satisfied by the Pulse implementation, so the shared
        // localization code receives this game's handler wherever it asks for one.
        Container.Bind<IBridaFenLocalizationHandler>().ToSingle<PulseLocalizationHandler>();
        Container.Bind<IBridaFenLocalizationRepository>().ToSingle<BridaFenLocalizationRepository>();
        Container.Bind<IBridaFenLocalizationLanguageStorageRepository>().ToSingle<BridaFenLocalizationLanguageStorageRepository>();
        Container.Bind<IBridaFenLocalizationService>().ToSingle<BridaFenLocalizationService>();
        Container.Bind<ILocalizationService>().ToSingle<LocalizationService>();
        // Network, both thread pools and server communication are singletons, so everything
        // resolved from this container shares one instance of each.
        Container.Bind<INetworkService>().ToSingle<NetworkService>();
        Container.Bind<IGeneralThreadPoolService>().ToSingle<GeneralThreadPoolService>();
        Container.Bind<IServerThreadPoolService>().ToSingle<ServerThreadPoolService>();
        Container.Bind<IServerCommunicationService>().ToSingle<ServerCommunicationService>();
        // Built directly at install time, so AppConfig.GameServerHost and AppConfig.clientVersion
        // are read once, here; later changes to them do not reach this instance.
        var supernovaService = new SupernovaService(AppConfig.GameServerHost, AppConfig.clientVersion);
        // ToSingleInstance hands out this exact object instead of letting the container construct
        // one, so the container never builds SupernovaService itself.
        Container.Bind<ISupernovaService>().ToSingleInstance(supernovaService);
        Container.Bind<IDeviceInfoRepository>().ToSingle<DeviceInfoRepository>();
        Container.Bind<IDeviceInfoService>().ToSingle<DeviceInfoService>();
        Container.Bind<CoroutineFactory>().ToSingle<CoroutineFactory>();
        Container.Bind<IHintRepository>().ToSingle<HintRepository>();
        Container.Bind<IHintService>().ToSingle<HintService>();
        Container.Bind<ILoadingRepository>().ToSingle<LoadingRepository>();
        Container.Bind<ILoadingRepositoryFactory>().ToSingle<LoadingRepositoryFactory>();
        Container.Bind<ILoadingService>().ToSingle<LoadingService>();
        Container.Bind<IScreenNavigationRepository>().ToSingle<ScreenNavigationRepository>();
        Container.Bind<IScreenNavigationService>().ToSingle<ScreenNavigationService>();
        Container.Bind<IPopupRepository>().ToSingle<PopupRepository>();
        Container.Bind<IPopupService>().ToSingle<PopupService>();
        Container.Bind<INotificationBadgeRepository>().ToSingle<NotificationBadgeRepository>();
        Container.Bind<INotificationBadgeService>().ToSingle<NotificationBadgeService>();
        Container.Bind<IWorldMapRepository>().ToSingle<WorldMapRepository>();
        Container.Bind<IWorldMapService>().ToSingle<WorldMapService>();
        Container.Bind<IPinBoardRepository>().ToSingle<PinBoardRepository>();
        Container.Bind<IPinBoardService>().ToSingle<PinBoardService>();
        Container.Bind<IButtonRepository>().ToSingle<ButtonRepository>();
        Container.Bind<IAssetBundleDownloadService>().ToSingle<AssetBundleDownloadService>();
        Container.Bind<IAssetBundleDownloadRepository>().ToSingle<AssetBundleDownloadRepository>();
        Container.Bind<IHelpRepository>().ToSingle<HelpRepository>();
        Container.Bind<IHelpService>().ToSingle<HelpService>();
        Container.Bind<ISceneRequestFactory>().ToSingle<SceneRequestFactory>();
        Container.Bind<ISceneRequestService>().ToSingle<SceneRequestService>();
        Container.Bind<IPopupRequestFactory>().ToSingle<PopupRequestFactory>();
        Container.Bind<IPopupRequestRepository>().ToSingle<PopupRequestRepository>();
        Container.Bind<IPopupRequestService>().ToSingle<PopupRequestService>();
        Container.Bind<IAnalyticsRepository>().ToSingle<AnalyticsRepository>();
        Container.Bind<IAnalyticsService>().ToSingle<AnalyticsService>();
        Container.Bind<IBankRepository>().ToSingle<BankRepository>();
        Container.Bind<IBankService>().ToSingle<BankService>();
        Container.Bind<ISpriteCacheRepository>().ToSingle<SpriteCacheRepository>();
        // Each of these three instantiates its prefab once, when first resolved, and returns the
        // named component from the clone.
        Container.Bind<IHeaderController>().ToSinglePrefab<HeaderController>(headerPrefab);
        Container.Bind<IFooterController>().ToSinglePrefab<FooterController>(footerPrefab);
        Container.Bind<GlobalAudioCacheModel>().ToSinglePrefab<GlobalAudioCacheModel>(globalAudioCacheModelPrefab);
        Container.Bind<IRateGameRepository>().ToSingle<RateGameRepository>();
        Container.Bind<IRateGameService>().ToSingle<RateGameService>();
        
        // All four error bindings are singletons, so every class that injects one of them shares
        // the same factory, repository, service and controller.
        Container.Bind<IErrorFactory>().ToSingle<ErrorFactory>();
        Container.Bind<IErrorRepository>().ToSingle<ErrorRepository>();
        Container.Bind<IErrorService>().ToSingle<ErrorService>();
        Container.Bind<IErrorController>().ToSingle<ErrorController>();

        // The emoticon service is listed before its repository; Zenject still builds the
        // repository first if the service's constructor needs it.
        Container.Bind<IEmoticonService>().ToSingle<EmoticonService>();
        Container.Bind<IEmoticonRepository>().ToSingle<EmoticonRepository>();
    }
}
