using System.Collections.Generic;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    /// <summary>
    /// Class <c>BattleCardStatsView</c> displaying the battle stats of the characters
    /// that are being selected from the deck to the battle
    /// </summary>
    public class BattleCardStatsView : MonoBehaviour
    {
        [SerializeField] private CardMulliganStatsView cardMulliganStatsView;
        [SerializeField] private CardBattleStatsView cardBattleStatsView;

        /// <summary>
        /// Sets active or inactive the CardMulliganStatsView.
        /// </summary>
        /// <param name="mulliganViewState">battle mulligan state</param>
        public void SetMulliganViewState(bool mulliganViewState)
        {
            // Unlike the battle stats view, the mulligan view is not checked for null here.
            cardMulliganStatsView.gameObject.SetActive(mulliganViewState);
        }

        /// <summary>
        /// Increases the skill counter by the input integer amount
        /// </summary>
        /// <param name="increaseAmount"> </param>
        public void IncreaseSkillCounter(int increaseAmount, bool isEnemy)
        {
            // Only this call checks for a missing battle stats view. The other battle updates use
            // it directly.
            if (cardBattleStatsView != null)
            {
                cardBattleStatsView.IncreaseSkillCounter(increaseAmount, isEnemy);
            }
        }

        public void UpdateHP(int currentHp, int maxHp)
        {
            cardBattleStatsView.UpdateHP(currentHp, maxHp);
        }

        /// <summary>
        /// Updates the stats.
        /// </summary>
        public void UpdateBuffs(IGamerBattleCharacter gamerBattleCharacter, Dictionary<string, IBuffEffectData> currentBuffs)
        {
            cardBattleStatsView.UpdateBuffs(gamerBattleCharacter, currentBuffs);
        }
        public void UpdateView(IGamerBattleCharacter gamerBattleCharacter, ICharacter characterModel, Dictionary<string, IBuffEffectData> currentBuffs = null)
        {
            // The mulligan view gets only the battle character, while the battle view also gets
            // the model and any current buffs.
            cardMulliganStatsView.UpdateView(gamerBattleCharacter);
            cardBattleStatsView.UpdateView(gamerBattleCharacter, characterModel, currentBuffs);
        }

        public void ClearData()
        {
            // Both child views are cleared together, so both must be assigned.
            cardMulliganStatsView.ClearData();
            cardBattleStatsView.ClearData();
        }
    }
}
