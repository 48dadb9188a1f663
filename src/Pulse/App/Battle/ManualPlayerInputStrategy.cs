/*
 * Implements touch-driven selection. During mulligan it wires tap and long-tap on the player's
 * hand and long-tap on the enemy hand. During main selection the player can tap cards not yet on
 * the board, after which all callbacks are cleared and the tap event is raised. It also provides a
 * timed coroutine that reports progress each frame and then runs a final action, holding input
 * blocked for a while if the app was paused near the end of the wait. The auto hooks are empty
 * here; subclasses add the timers.
 */
using System.Collections;
using System.Diagnostics;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Battle
{
    public class ManualPlayerInputStrategy : BasePlayerInputStrategy
    {
        /// <summary>
        /// Zero turns off the post-pause input block in BeginAutoActionCoroutine; subclasses
        /// override it to turn the block on.
        /// </summary>
        protected virtual float WaitAfterPauseTime { get { return 0f; } }

        /// <summary>
        /// Set by OnApplicationPause and cleared on every frame of the timer loop.
        /// </summary>
        private bool backFromPause;

        public override void PrePlayerMulliganSelection ()
        {
			DisableAllCallbacks ();
        }

		public override void PrePlayerSelection ()
		{
		}
        
        public override void BeginSelection(bool autoplay) {}
        public override void BeginAutoMulligan (bool autoplay) {}
        public override void BeginAutoSelection (bool autoplay) {}

        public override void PrepareHandForMulliganSelection()
		{
			EnableMulliganCallbacks ();
		}

		public override void PrepareHandForSelection()
		{
			EnablePlayerSelectionCallbacks ();
		}

		/// <summary>
		/// Clearing the callbacks first stops a second tap from selecting another unit after the
		/// first selection has been made.
		/// </summary>
		protected virtual void OnPlayerSelection(IBattleUnit battleUnit)
		{
			DisableAllCallbacks ();
			TriggerOnTapUnit (battleUnit);
		}

		private void EnableMulliganCallbacks()
		{
			foreach (IBattleUnit unit in battleController.GetHandBattleUnits (BattleConstants.Team.Player).Values)
			{
				unit.UpdateOnTapUnitAction (unit2 => TriggerOnTapUnit (unit2));
				unit.UpdateOnLongTapUnitAction (unit2 => TriggerOnLongTapUnit (unit2));
				// Skill arming is turned off and any armed skill is dropped, so no card keeps an
				// armed skill during the mulligan choice.
				unit.SetSkillArmedActionState (false);
				unit.DisarmSkill ();
			}
            foreach (IBattleUnit unit in battleController.GetHandBattleUnits (BattleConstants.Team.Enemy).Values)
            {
				unit.UpdateOnLongTapUnitAction (unit2 => TriggerOnLongTapUnit (unit2));
            }
		}

		private void EnablePlayerSelectionCallbacks()
		{
            //Leader Long Tap
            IBattleUnit leader = battleController.GetDeckController (BattleConstants.Team.Player).LeaderBattleUnit;
            if (leader != null)
            {
                leader.UpdateOnLongTapUnitAction (unit => this.TriggerOnLongTapUnit (unit));
            }

            //Cards Hand Long Tap
            BattleConstants.Team teamType = BattleConstants.Team.Player;

            foreach (IBattleUnit unit in battleController.GetHandBattleUnits (teamType).Values)
			{
                // Cards already on the board get no tap action, so only cards still in hand can be
                // selected. Long tap is wired for all of them.
                if (!unit.IsInBoard)
                {
                    unit.SetSkillArmedActionState (true);
                    unit.UpdateOnTapUnitAction (OnPlayerSelection);
                } 
                unit.UpdateOnLongTapUnitAction(unit2 => this.TriggerOnLongTapUnit(unit2));
			}

            teamType = BattleConstants.Team.Enemy;
            foreach (IBattleUnit unit in battleController.GetHandBattleUnits (teamType).Values)
            {
                unit.UpdateOnLongTapUnitAction(unit2 => this.TriggerOnLongTapUnit(unit2));
            }
        }

        /// <summary>
        /// Example: with totalDuration 10, progress is first reported as 0, then as the clamped
        /// elapsed seconds each frame. Once elapsed time passes 10, the loop exits. If a pause was
        /// flagged and WaitAfterPauseTime is positive, input is blocked for that long, and then
        /// finalAction runs.
        /// </summary>
        protected IEnumerator BeginAutoActionCoroutine(float totalDuration, System.Action<float, float> setProgressAction, System.Action finalAction)
        {
            // Stopwatch measures real elapsed time, so time spent while the app is paused also
            // counts toward totalDuration.
            Stopwatch sw = Stopwatch.StartNew ();
            sw.Start ();

			float currentDuration = 0f;
            setProgressAction(currentDuration, totalDuration);
            while (true)
			{
				currentDuration = sw.ElapsedMilliseconds*0.001f;
                setProgressAction (Mathf.Clamp (currentDuration, 0f, totalDuration), totalDuration);
                if(currentDuration > totalDuration)
                {
                    break;
                }
                // Because the flag is cleared here, it is still set when the loop breaks only if a
                // pause was reported during the last frame wait.
                backFromPause = false;
				yield return 0;
            }

			sw.Stop ();

            bool waitForLogic = this.backFromPause;

            this.backFromPause = false;

            if (waitForLogic && WaitAfterPauseTime > 0f)
            {
                battleController.LoadingService.StartLoading (LoadingType.BlockInput, null, null);
                yield return new WaitForSeconds (WaitAfterPauseTime);
                battleController.LoadingService.StopLoading (LoadingType.BlockInput, LoadingSystemType.All);
            }
            finalAction.Invoke ();
        }

        /// <summary>
        /// Only raises the flag. Pausing and resuming both set it, because pauseStatus is not
        /// checked.
        /// </summary>
        public override void OnApplicationPause (bool pauseStatus) 
        {
            base.OnApplicationPause (pauseStatus);
            this.backFromPause = true;
        }
    }
}
