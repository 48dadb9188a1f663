/*
 * Starts a battle by reading the session autoplay setting, resetting the battle UI and showing the
 * opponent's info. It then blocks input, shows a long-wait loading indicator and asks the battle
 * service to start, restarting battle logic first if a battle already began. On success it waits
 * frame by frame until the player's deck reports its units ready, loads the enemy hand and then
 * the player hand, and finishes the phase. On failure it logs the error code, stops the loading
 * indicator and passes the error to the controller.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    public class IntroPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        public IntroPhase()
        {
        }

        public override void OnEnterPhase()
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnEnterPhase IntroPhase");

            // Save state autoplay (in case the user has activated it on the home screen).
            bool autoPlayOn = Controller.IsSessionAutoPlayOn();

            Controller.SetBattleProgressControllerState(false);
            Controller.SetMulliganBattleProgressControllerState(false);
            Controller.SetOpponentInfoVisible(true);
            Controller.SetOpponentInfo();
            Controller.SetAutoplayToggleState(autoPlayOn);
            Controller.SetMulliganButton(false);

            InitBattle();
        }

        /************************************
         * INIT CURRENT BATTLE
         ***********************************/
        private void InitBattle()
        {
            BlockInput(true);
            // A battle that already started is restarted on the controller's side before a new one
            // is requested.
            if(Controller.BattleService.HasBattleStarted)
            {
                Controller.RestartBattleLogic();
            }
            
            Controller.StartLongWaitLoading(false);
            // The flow continues in either BattleCreated or OnError, and each of them stops the
            // long-wait loading.
            Controller.BattleService.StartBattle(BattleCreated, OnError);
        }

        private void OnError(IErrors error)
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnError IntroPhase " + error.ErrorCode);
            Controller.StopLongWaitLoading();
            Controller.ProcessError(error);
        }

        private void BattleCreated()
        {
            Controller.StopLongWaitLoading();
            StartCoroutine(IntroPhaseSequence());
        }

        // logic for the intro phase
        private IEnumerator IntroPhaseSequence()
        {
            // Polls once per frame with no timeout.
            while (!Controller.GetDeckController(BattleConstants.Team.Player).BattleUnitsReady)
            {
                yield return new WaitForEndOfFrame();
            }
            
            yield return StartCoroutine(LoadDeck());
            Controller.FinishPhase();
        }

        private IEnumerator LoadDeck()
        {
            // The enemy hand loads fully before the player hand. The player's second argument is
            // true on every wave except the first.
            yield return StartCoroutine(Controller.LoadHandBattleUnits(BattleConstants.Team.Enemy,false));
            yield return StartCoroutine(Controller.LoadHandBattleUnits(BattleConstants.Team.Player, !Controller.IsFirstWave()));
        }

        
        /// <summary>
        /// Returns false for a null or empty list, or as soon as any card is not yet loaded;
        /// returns true only when every card reports IsLoaded.
        /// </summary>
        private bool AreControllersLoaded(List<DeckCardController> cardsList)
        {
            if (cardsList == null || cardsList.Count == 0 )
                return false;
            foreach (DeckCardController card in cardsList)
            {
                if(!card.IsLoaded){
                    return false;
                }
            }
            return true;
        }
    }
}
