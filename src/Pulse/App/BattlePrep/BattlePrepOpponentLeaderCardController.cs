/*
 * Shows the name of the opponent's leader card by handing its id to a CardNameController. Both
 * Initialize overloads hide the name view and stop there if Enable(false) was called. Otherwise
 * they show the view and start a coroutine that waits until the card controller reports its
 * services ready before setting CardId. One overload reads the id from the channel stats, the
 * other takes it directly.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.BattlePrep;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepOpponentLeaderCardController : MonoBehaviour
    {
        [SerializeField] private CardNameController cardNameController;
        [SerializeField] private BattlePrepBaseView cardNameView;

        /// <summary>
        /// Set by Enable(false). Both Initialize overloads check it after hiding the view, so a
        /// disabled controller stays hidden.
        /// </summary>
        private bool forceDisable;

        public void Enable(bool value)
        {
            forceDisable = !value;

            if (cardNameView != null)
            {
                cardNameView.Enable(value);
            }
        }

        public void Initialize(IPvpChannel enemyChannel)
        {
            if (cardNameView == null)
            {
                return;
            }

            // Reset component to initial visual state
            DisableViews();

            if (forceDisable)
            {
                return;
            }

            if (enemyChannel != null)
            {
                if (cardNameController == null)
                {
                    return;
                }

                // Requires enemyChannel.Stats to be non-null, because LeaderId is read from it
                // directly.
                long leaderCardId = enemyChannel.Stats.LeaderId;
                cardNameView.Enable(true);
                StartCoroutine(SetCard(leaderCardId));
            }
        }

        /// <summary>
        /// Used for story useCases
        /// </summary>
        public void Initialize(long leaderCardId)
        {
            cardNameView.Enable(false);

            if (forceDisable)
            {
                return;
            }

            if (cardNameController == null)
            {
                return;
            }

            cardNameView.Enable(true);
            StartCoroutine(SetCard(leaderCardId));
        }

        /// <summary>
        /// CardId is set only once cardNameController reports ready, checked once per fixed update.
        /// The name view is already enabled while it waits.
        /// </summary>
        private IEnumerator SetCard(long leaderCardId)
        {
            while (!cardNameController.ServicesReady)
            {
                yield return new WaitForFixedUpdate();
            }
            cardNameController.CardId = leaderCardId;
        }

        #region Auxiliary methods
        private void DisableViews()
        {
            cardNameView.Enable(false);
        }
        #endregion
    }
}
