/*
 * Shows a card with its stat increases appearing one after another. Initialize draws the card and
 * name and creates a fresh queue, so it must run before AddStatToSequence or Play. Stats are
 * queued with AddStatToSequence. Play drains the queue into a DOTween sequence that alternates two
 * steps: a callback that creates one stat row under the vertical layout, and a wait of
 * delayBetweenStats.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using static BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views.CardVesselActivation
{
    public class CardVesselActivationCutInView : MonoBehaviour
    {
        [Inject] private VesselStatsIncreaseViewFactory _statIncreaseFactory;

        [SerializeField] private VerticalLayoutGroup statParent;
        [SerializeField] private BaseCardController cardController;
        [SerializeField] private Text cardName;

        [SerializeField] private float delayBetweenStats = 2f;

        private Queue<VesselStatSequenceItem> valueQueue;

        public void Initialize(ICharacterProfileStats characterStats)
        {
            cardController.UpdateCharacter(characterStats, false, false);
            cardName.text = characterStats.LocalizedName;
            valueQueue = new Queue<VesselStatSequenceItem>();
        }

        public void AddStatToSequence(StatsType type, int originalValue, int newValue, float percentage)
        {
            valueQueue.Enqueue(new VesselStatSequenceItem(type, originalValue, newValue, percentage));
        }

        /// <summary>
        /// Creates a row right away. The factory result is checked for null, and the row's scale is
        /// reset to one after it is moved into the layout.
        /// </summary>
        public void CreateItem(StatsType type, int originalValue, int newValue, float percentage)
        {
            VesselStatsIncreaseView item = _statIncreaseFactory.Create();
            if (item != null) {
                item.Initialize(type, originalValue, newValue, percentage);
                item.transform.SetParent(statParent.transform);
                item.transform.localScale = Vector3.one;
            }
        }
        
        /// <summary>
        /// With three queued stats and the 2 second default, rows appear at 0, 2 and 4 seconds and
        /// the sequence ends at 6. Play empties the queue, so a second Play without new stats adds
        /// no rows.
        /// </summary>
        public void Play()
        {
            Sequence sequence = DOTween.Sequence();
            while (valueQueue.Count > 0)
            {
                VesselStatSequenceItem action = valueQueue.Dequeue();
                // action is declared inside the loop, so each callback captures its own item.
                sequence.AppendCallback(() => { CreateItem(action.type, action.originalValue, action.newValue, action.percentage); });
                sequence.AppendInterval(delayBetweenStats);
            }
            sequence.Play();
        }

        private class VesselStatSequenceItem
        {
            public StatsType type;
            public int originalValue;
            public int newValue;
            public float percentage;

            public VesselStatSequenceItem(StatsType type, int originalValue, int newValue, float percentage)
            {
                this.newValue = newValue;
                this.originalValue = originalValue;
                this.type = type;
                this.percentage = percentage;
            }
        }
    }
}
