/*
 * Shows the name of the leader card in the player's currently selected deck. Awake hides the view
 * and the Zenject PostInject hook marks services ready. Unless the controller was force-disabled,
 * Initialize starts a two-stage wait: first for this controller's own services, then for the
 * CardNameController, before passing it the leader id.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Presentation.BattlePrep;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepPlayerLeaderCardController : MonoBehaviour
    {
        #region Injection
        [Inject] private IDeckService _deckService;
        [SerializeField] private CardNameController cardNameController;
        [SerializeField] private BattlePrepBaseView cardNameView;
        #endregion

        #region Propierties
        public bool ServicesReady
        {
            get; internal set;
        }
        #endregion

        private bool forceDisable;

        public void Enable(bool value)
        {
            forceDisable = !value;

            if (cardNameView != null)
            {
                cardNameView.Enable(value);
            }
        }

        /// <summary>
        /// Must be called explicitly, because neither Awake nor the PostInject hook starts the
        /// setup.
        /// </summary>
        public void Initialize()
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

            StartCoroutine(Setup());
        }

        [PostInject]
        private void OnPostInject()
        {
            ServicesReady = true;
        }

        /// <summary>
        /// Hides the name view as soon as the object wakes, so nothing shows before Initialize
        /// runs.
        /// </summary>
        private void Awake()
        {
            DisableViews();
        }

        private IEnumerator Setup()
        {
            while (!ServicesReady)
            {
                yield return new WaitForFixedUpdate();
            }

            // The current deck index is used directly as the GamerDecks index. For example, index
            // 0 reads GamerDecks[0], so the service must hold a deck at that position.
            int currentDeckIndex = _deckService.GetCurrentDeckIndex();
            long leaderCardId = _deckService.GamerDecks[currentDeckIndex].GetLeaderId();
            cardNameView.Enable(true);
            StartCoroutine(SetCard(leaderCardId));
        }

        /// <summary>
        /// Second wait, one fixed update at a time, until the card controller is ready to accept
        /// the id.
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
