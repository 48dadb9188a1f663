/*
 * Shows one wave's number and a row of card slots for it. Awake finds the slots once under
 * cardsContainer, and the Waves setter fills slot i from list entry i and hides the slots left
 * over. Each slot is a pair: a card loader that draws the character, and a WaveInfoCardController
 * that holds the wave's capture, level and stat values.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.StageInfo
{
    public class WaveInfoController : MonoBehaviour
    {
        [SerializeField]
        private Common.NumberTextController waveNumberText;
        [SerializeField]
        private GameObject cardsContainer;

        /// <summary>
        /// Both arrays come from the same container and are paired by index, so the loaders and
        /// info cards must appear in matching child order.
        /// </summary>
        private CardNodeLoader[] cardLoaders;
        private WaveInfoCardController[] waveInfoCards;

        private void Awake()
        {
            this.cardLoaders = cardsContainer.GetComponentsInChildren<CardNodeLoader>();
            this.waveInfoCards = cardsContainer.GetComponentsInChildren<WaveInfoCardController>();
        }

        public int WaveNumber
        {
            set { waveNumberText.Value = value; }
        }

        public List<IStageWaves> Waves
        {
            set
            {
                // The index is declared outside the loop so that the hiding loop below continues
                // from the first unused slot.
                int i = 0;
                // The loop stops at whichever runs out first, the list or the slots. With 5
                // entries and 3 slots, 3 cards are filled and nothing is hidden; the last 2
                // entries are not shown.
                for (i = 0; i < value.Count && i < this.cardLoaders.Length; i++)
                {
                    CardNodeLoader cardLoader = this.cardLoaders[i];
                    cardLoader.transform.parent.gameObject.SetActive(true);
                    IStageWaves stageWaves = value[i];
                    ICharacter character = stageWaves.Character;
                    cardLoader.GetNode(0).Initialize(new ControllerModels.BaseCardControllerModel(character));

                    WaveInfoCardController waveInfoCard = this.waveInfoCards[i];
                    // Any capture rate above zero marks the card as capturable.
                    waveInfoCard.IsCapturable = stageWaves.CaptureRate > 0;
                    waveInfoCard.CharacterId = stageWaves.CardId;
                    waveInfoCard.SkillLevel = stageWaves.SkillLevel;
                    waveInfoCard.CharacterLevel = stageWaves.CardLevel;
                    waveInfoCard.EnemyCharacterStats = stageWaves.EnemyCharacterStats;
                }
                // Slots left unused are hidden by deactivating the loader's parent. Used slots are
                // reactivated above, so a reused controller given a longer list shows them again.
                for (; i < this.cardLoaders.Length; i++)
                {
                    GameObject cardLoaderParent = this.cardLoaders[i].transform.parent.gameObject;
                    cardLoaderParent.SetActive(false);
                }
            }
        }
    }
}
