/*
 * A tutorial battle uses the PvE handler unchanged: the constructor forwards all seven services to
 * PVEBattleHandler, so its base constructor also resets the world map to the current stage, and
 * every battle call behaves as in a PvE battle.
 */
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class TutorialBattleHandler : PVEBattleHandler 
    {
        public TutorialBattleHandler(IServerCommunicationService serverCommunicationService, IPurchaseService purchaseService,
            IStageService stageService, IGamerService gamerService, IStageInfoService stageInfoService, IWorldMapService worldMapService,
            IErrorReporterService errorReporterService) 
            : base(serverCommunicationService, purchaseService, stageService, gamerService, stageInfoService, worldMapService, errorReporterService) 
        {
        }
    }
}
