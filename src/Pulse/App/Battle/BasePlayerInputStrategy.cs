/*
 * Base for the ways a player's card choices are gathered in battle. Subclasses implement the
 * mulligan and selection phases. This class holds the battle controller, raises tap, long-tap and
 * swipe events to listeners, and tracks the auto-mulligan and auto-selection coroutines so they
 * can be stopped. It also offers a random fallback card pick. SetBattleController must be called
 * before any method that reaches battleController.
 */
using System;
using System.Collections;
using BridaFen.Pulse.Domain.BattleModule;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public abstract class BasePlayerInputStrategy
    {
        protected BattleController battleController;
        /// <summary>
        /// Each coroutine field is null when no timer of that kind runs, and the Stop methods rely
        /// on this.
        /// </summary>
        protected IEnumerator autoSelectionCoroutine;
        protected IEnumerator autoMulliganCoroutine;

        public abstract void BeginAutoMulligan (bool autoplay);
        public abstract void BeginAutoSelection (bool autoplay);
        public abstract void PrePlayerMulliganSelection ();
		public abstract void PrepareHandForMulliganSelection ();
		public abstract void PrePlayerSelection ();
		public abstract void PrepareHandForSelection ();
        public abstract void BeginSelection(bool autoplay);

		/// <summary>
		/// The empty default delegates let the Trigger methods invoke these events without a null
		/// check, even with no subscribers.
		/// </summary>
		public event Action<IBattleUnit> OnTapUnit = delegate { };
		public event Action<IBattleUnit> OnLongTapUnit = delegate { };
        public event Action<SwipeEventData, IBattleUnit> OnSwipeUnit = delegate { };

		protected void TriggerOnTapUnit(IBattleUnit battleUnit)
		{
			OnTapUnit (battleUnit);
		}

		protected void TriggerOnLongTapUnit(IBattleUnit battleUnit)
		{
			OnLongTapUnit (battleUnit);
		}
      
        protected void TriggerOnSwipeEvent(SwipeEventData swipeEventData, IBattleUnit battleUnit)
        {
            OnSwipeUnit (swipeEventData, battleUnit);
        }

        /// <summary>
        /// Stops the coroutine on the same battleController that started it, then clears the field,
        /// so repeated calls do nothing.
        /// </summary>
        public void StopAutoMulligan()
        {
            if (autoMulliganCoroutine != null)
            {
                battleController.StopCoroutine(autoMulliganCoroutine);
                autoMulliganCoroutine = null;
            }
        }

        public void StopAutoSelection()
        {
            if (autoSelectionCoroutine != null)
            {
                battleController.StopCoroutine(autoSelectionCoroutine);
                autoSelectionCoroutine = null;
            }
        }

        /// <summary>
        /// Picks a uniformly random available player hand card id, looks up its hand unit and arms
        /// its skill if the skill is ready. Returns null when the available list is null or empty.
        /// Example: with available ids 4, 9 and 12, the index is 0, 1 or 2, so each id has a one in
        /// three chance.
        /// </summary>
        public virtual IBattleUnit AutoSelectNextUnit () 
        {
            IBattleUnit unitToPlace = null;
            int[] availableHandCards = this.GetAvailableHandCardsWithTeam(BattleConstants.Team.Player);
            if (availableHandCards != null && availableHandCards.Length > 0)
            {
                // The integer overload of Range excludes its upper bound, so the index always
                // falls inside the array.
                int randomIndex = UnityEngine.Random.Range(0, availableHandCards.Length);
                int battleCharId = availableHandCards[randomIndex];     
                if (!this.battleController.GetHandBattleUnits (BattleConstants.Team.Player).TryGetValue (battleCharId, out unitToPlace)) {}
                if (unitToPlace.SkillReady)
                {
                    unitToPlace.SkillArmed = true;
                }
            }
            else
            {
                return null;
            }
            return unitToPlace;
        }

        /// <summary>
        /// Queries the current battle state on every call instead of keeping a reference to an
        /// earlier one.
        /// </summary>
        public int[] GetAvailableHandCardsWithTeam(BattleConstants.Team team)
        {
            IBattleState state = this.battleController.BattleService.GetCurrentBattleState();
            IGamerBattleTeam playerTeam = state.GetCurrentBattleTeamWithType(team);
            return playerTeam.AvailableHandCards;
        }

		public void SetBattleController(BattleController battleController)
		{
			this.battleController = battleController;
		}

        /// <summary>
        /// No-op here; subclasses override it to react to the app being paused or resumed.
        /// </summary>
        public virtual void OnApplicationPause (bool pauseStatus) {}
        
        /// <summary>
        /// Clears the swipe, tap and long-tap actions on every hand unit by passing null. Input is
        /// then ignored until a strategy wires the callbacks again.
        /// </summary>
        public void DisableAllCallbacks ()
        {
            foreach (IBattleUnit unit in battleController.GetAllHandBattleUnits())
            {
                unit.UpdateOnSwipeUnitAction (null); 
                unit.UpdateOnTapUnitAction (null);
                unit.UpdateOnLongTapUnitAction (null);
            }
        }
    }
}
