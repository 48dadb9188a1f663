/*
 * Internal accessors for a battle scene's board, per-team units and decks, shaker, camera,
 * mulligan view, board slots and wave transition cut-in controllers.
 */
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    internal interface IBattleSceneProperties
    {
        BoardController GetInitialBoardController();

        /// <summary>
        /// Looks up a unit by team plus an int whose parameter is named index.
        /// </summary>
        IBattleUnit GetBattleUnitByTeamAndBattleCharacterId(BattleConstants.Team teamType, int index);

        BattleDeckController GetBattleDeckController(BattleConstants.Team teamType);

        Shaker GetShake();

        BattleCameraController GetBattleCameraController();

        MulliganPhaseViewController GetMulliganPhaseViewController();

        SlotController GetBoardSlotController();

        WaveTransitionCutinController GetWaveTransitionCutinController();
    }
}
