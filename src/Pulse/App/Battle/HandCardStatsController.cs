/*
 * Shows a battle unit's stats and card state on a hand card. UpdateStats binds the unit, writes
 * base Atk, Def, MagAtk and MagDef to the view, overwrites each buffed stat with its adjusted
 * value, and sets the dead or used overlay. While bound, the unit's move and death events keep the
 * overlay and the base card object in step: moving to the board shows the base card and marks the
 * card used, and moving to hand hides it. ResetStats unbinds and blanks every label with the -1
 * value.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Presentation.Views.BattleModule;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Card;

namespace BridaFen.Pulse.App.Battle
{
    public class HandCardStatsController : MonoBehaviour
    {
        [SerializeField]
        private HandCardStatsView handCardStatsView;
        [SerializeField]
        private BaseCardController baseCardController;

        /// <summary>
        /// The unit whose events are subscribed; null when nothing is bound.
        /// </summary>
        private IBattleUnit currentBattleUnit;

        private Coroutine currentCoroutine;


        #region # Private Methods

        /// <summary>
        /// At most one overlay is shown; a value other than these three leaves both overlays
        /// unchanged.
        /// </summary>
        private void SetHandCardState(HandCardState state)
        {
            switch (state)
            {
                case HandCardState.USED:
                    handCardStatsView.SetDeadCardOverlayState(false);
                    handCardStatsView.SetUsedCardOverlayState(true);
                    break;
                case HandCardState.DEAD:
                    handCardStatsView.SetDeadCardOverlayState(true);
                    handCardStatsView.SetUsedCardOverlayState(false);
                    break;
                case HandCardState.NONE:
                    handCardStatsView.SetDeadCardOverlayState(false);
                    handCardStatsView.SetUsedCardOverlayState(false);
                    break;
            }
        }

        private void OnUnitMovedToBoard(IBattleUnit selectedBattleUnit)
        {
            // Runs before UpdateHandCardState; with true it reads currentBattleUnit, which is set
            // because these handlers are only subscribed in SetupBattleUnit.
            SetBaseCardControllerState(true);
            UpdateHandCardState(selectedBattleUnit);
        }

        private void OnUnitMovedToHand(IBattleUnit selectedBattleUnit)
        {
            SetBaseCardControllerState(false);
            UpdateHandCardState(selectedBattleUnit);
        }

        private void OnUnitMovedToMulligan(IBattleUnit selectedBattleUnit)
        {

        }

        private void OnUnitDead(IBattleUnit selectedBattleUnit)
        {
            UpdateHandCardState(selectedBattleUnit);
        }

        /// <summary>
        /// battleUnit must not be null, since its events are subscribed without a check. Unbinding
        /// first means rebinding the same unit ends with one subscription per event, not two.
        /// </summary>
        public void SetupBattleUnit(IBattleUnit battleUnit)
        {
            if (currentBattleUnit != null)
            {
                ClearBattleUnit();
            }

            currentBattleUnit = battleUnit;

            currentBattleUnit.OnMoveToHand += OnUnitMovedToHand;
            currentBattleUnit.OnMoveToBoard += OnUnitMovedToBoard;
            currentBattleUnit.OnMoveToMulligan += OnUnitMovedToMulligan;
            currentBattleUnit.OnAfterUnitDead += OnUnitDead;
        }

        public void ClearBattleUnit()
        {
            // Calling it with nothing bound does nothing.
            if (currentBattleUnit != null)
            {
                currentBattleUnit.OnMoveToHand -= OnUnitMovedToHand;
                currentBattleUnit.OnMoveToBoard -= OnUnitMovedToBoard;
                currentBattleUnit.OnMoveToMulligan -= OnUnitMovedToMulligan;
                currentBattleUnit.OnAfterUnitDead -= OnUnitDead;

                currentBattleUnit = null;
            }
        }
        #endregion

        #region # Public Methods

        public void ResetStats()
        {
            // Unbinding comes first; SetBaseCardControllerState(false) does not read the unit, so
            // it works with nothing bound.
            ClearBattleUnit();

            SetHandCardState(HandCardState.NONE);
            SetBaseCardControllerState(false);
            ResetHandCardStats();
        }

        public void UpdateStats(IBattleUnit battleUnit, Dictionary<string, IBuffEffectData> buffsEffectData)
        {
            var gamerBattleCharacter = battleUnit.GetBattleCharacter();
            SetupBattleUnit(battleUnit);
            
            if (baseCardController)
            {
                // UpdateCharacter is called whether or not the base card object is active.
                baseCardController.UpdateCharacter(gamerBattleCharacter.Character, false);
            }
            
            // Base values are written first; LoadBuffs then overwrites only the stats that have a
            // buff entry.
            LoadHandCardStats(gamerBattleCharacter);

            if (buffsEffectData != null)
            {
                LoadBuffs(gamerBattleCharacter, buffsEffectData);
            }

            UpdateHandCardState(battleUnit);
        }

        private void UpdateHandCardState(IBattleUnit battleUnit)
        {
            // Dead takes precedence over being on the board; a unit in neither state clears both
            // overlays, and a null unit leaves them as they are.
            HandCardState state = HandCardState.NONE;

            if (battleUnit != null)
            {
                if (battleUnit.IsDead)
                {
                    state = HandCardState.DEAD;
                }
                else if (battleUnit.IsInBoard)
                {
                    state = HandCardState.USED;
                }

                SetHandCardState(state);
            }
        }

        /// <summary>
        /// Passing true requires a bound unit, since the character is read from currentBattleUnit.
        /// </summary>
        private void SetBaseCardControllerState(bool state)
        {
            if (baseCardController != null)
            {
                baseCardController.gameObject.SetActive(state);
                if (state)
                {
                    baseCardController.UpdateCharacter(currentBattleUnit.GetBattleCharacter().Character, false);
                }
            }
        }

        public void Show(bool show)
        {
            // Only showing is handled: the base card is active only when a bound unit is on the
            // board, and Show(false) changes nothing.
            if (show)
            {
                var state = currentBattleUnit != null && currentBattleUnit.IsInBoard ? true : false;
                SetBaseCardControllerState(state);
            }
        }

        private void LoadHandCardStats(IGamerBattleCharacter gamerBattleCharacter)
        {
            SetAtk(gamerBattleCharacter.Atk);
            SetDefense(gamerBattleCharacter.Def);
            SetMagicAtk(gamerBattleCharacter.MagAtk);
            SetMagicDefense(gamerBattleCharacter.MagDef);
        }

        /// <summary>
        /// -1 is the blank value that GetLabelValueFromInt turns into an empty label.
        /// </summary>
        private void ResetHandCardStats()
        {
            SetAtk(-1);
            SetDefense(-1);
            SetMagicAtk(-1);
            SetMagicDefense(-1);
        }

        private void LoadBuffs(IGamerBattleCharacter gamerBattleCharacter, Dictionary<string, IBuffEffectData> buffsEffectData)
        {
            if (buffsEffectData == null)
            {
                return;
            }

            foreach (var buffEffectData in buffsEffectData.Values)
            {
                var totalValue = 0;

                // Each adjusted value is built from the base stat, not from earlier entries, and
                // clamped at 0, so it never produces the blank -1. For example, Atk 5 with
                // TotalValue -7 gives Max(0, -2) = 0. If two entries share an effect type, the
                // later one in enumeration order overwrites the label; other effect types are
                // skipped.
                switch (buffEffectData.EffectKeyEnum)
                {
                    case BattleConstants.BuffEffectType.atk:
                        totalValue = Mathf.Max(0, gamerBattleCharacter.Atk + (int)buffEffectData.TotalValue);
                        SetAtk(totalValue, buffEffectData.IsPositiveTotalValue);
                        break;
                    case BattleConstants.BuffEffectType.def:
                        totalValue = Mathf.Max(0, gamerBattleCharacter.Def + (int)buffEffectData.TotalValue);
                        SetDefense(totalValue, buffEffectData.IsPositiveTotalValue);
                        break;
                    case BattleConstants.BuffEffectType.magAtk:
                        totalValue = Mathf.Max(0, gamerBattleCharacter.MagAtk + (int)buffEffectData.TotalValue);
                        SetMagicAtk(totalValue, buffEffectData.IsPositiveTotalValue);
                        break;
                    case BattleConstants.BuffEffectType.magDef:
                        totalValue = Mathf.Max(0, gamerBattleCharacter.MagDef + (int)buffEffectData.TotalValue);
                        SetMagicDefense(totalValue, buffEffectData.IsPositiveTotalValue);
                        break;
                }
            }
        }

        #endregion

        #region # Private methods

        /// <summary>
        /// Maps only -1 to an empty string; every other value, including other negatives, is
        /// printed as a number.
        /// </summary>
        private string GetLabelValueFromInt(int value)
        {
            return value == -1 ? string.Empty : value.ToString();
        }

        #endregion

        #region # Overloading

        private void SetAtk(int totalValue)
        {
            handCardStatsView.SetAtkLabel(GetLabelValueFromInt(totalValue));
        }

        /// <summary>
        /// The two-argument overloads also pass the buff's sign flag to the view; the one-argument
        /// ones are used for base and blank values.
        /// </summary>
        private void SetAtk(int totalValue, bool isPositive)
        {
            handCardStatsView.SetAtkLabel(GetLabelValueFromInt(totalValue), isPositive);
        }

        private void SetDefense(int totalValue)
        {
            handCardStatsView.SetDefenseLabel(GetLabelValueFromInt(totalValue));
        }

        private void SetDefense(int totalValue, bool isPositive)
        {
            handCardStatsView.SetDefenseLabel(GetLabelValueFromInt(totalValue), isPositive);
        }

        private void SetMagicAtk(int totalValue)
        {
            handCardStatsView.SetMagicAtkLabel(GetLabelValueFromInt(totalValue));
        }

        private void SetMagicAtk(int totalValue, bool isPositive)
        {
            handCardStatsView.SetMagicAtkLabel(GetLabelValueFromInt(totalValue), isPositive);
        }

        private void SetMagicDefense(int totalValue)
        {
            handCardStatsView.SetMagicDefenseLabel(GetLabelValueFromInt(totalValue));
        }

        private void SetMagicDefense(int totalValue, bool isPositive)
        {
            handCardStatsView.SetMagicDefenseLabel(GetLabelValueFromInt(totalValue), isPositive);
        }

        #endregion
    }
}
