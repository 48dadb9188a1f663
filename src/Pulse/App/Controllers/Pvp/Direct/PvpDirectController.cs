/*
 * Drives the direct-challenge tab of the PvP screen. Once the shared main scene controller reports
 * Ready, it marks the DIRECT menu as current, subscribes to tab changes and keeps the battle
 * button in step with the chosen opponent. Every path that changes the tab or the identifier ends
 * in ConfigureBattleButton. That method decides whether the button can be pressed and which
 * opponent it carries. The identifier comes from the input field text, which the user edits or the
 * player-select popup fills in.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common.SceneButtons;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Enums.Pvp;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Pvp.Direct
{
    public class PvpDirectController : MonoBehaviour
    {
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private IGamerService _gamerService;

        [SerializeField]
        private PvpMainSceneController pvpMainSceneController;
        [SerializeField]
        private PvpDirectTabStateController tabStateController;

        [SerializeField]
        private PushBattlePrepSceneButton battleButton;
        [SerializeField]
        private InputField inputField;

        private Coroutine showUiCoroutine;
        private string opponentIdentifier;

        #region - Unity Functions -

        private void OnEnable()
        {
            // A fresh coroutine starts on each enable, so the setup in ShowUI runs again every
            // time the object is shown.
            showUiCoroutine = StartCoroutine(ShowUI());
        }

        private void OnDisable()
        {
            if (showUiCoroutine != null)
            {
                StopCoroutine(showUiCoroutine);
            }
        }

        #endregion

        #region - IEnumerator -

        private IEnumerator ShowUI()
        {
            // Checks once per frame until the main scene controller is ready, because
            // SetCurrentMenu and the tab setup below are only used after that.
            while (!pvpMainSceneController.Ready)
            {
                yield return 0;
            }

            pvpMainSceneController.SetCurrentMenu(PvpMainRadioMenuType.DIRECT);
            Initilize();
        }

        #endregion

        #region - Private functions -

        private void Initilize()
        {
            // Assigns the handler rather than adding it, so enabling again replaces it instead of
            // stacking calls.
            tabStateController.OnStateEntered = HandleTabStateEntered;
            ConfigureBattleButton(tabStateController.CurrentStateKey);
        }

        private void HandleTabStateEntered(PvpDirectTabType newStateKey, PvpDirectTabType prevStateKey)
        {
            ConfigureBattleButton(newStateKey);
        }

        private string OpponentIdentifier
        {
            set
            {
                opponentIdentifier = value;
                ConfigureBattleButton(tabStateController.CurrentStateKey);
            }

            get
            {
                return opponentIdentifier;
            }
        }

        private void ConfigureBattleButton(PvpDirectTabType state)
        {
            if (state == PvpDirectTabType.Active)
            {
                var gamer = _gamerService.GetCurrentGamer();
                // The button is pressable only for a non-empty identifier that matches neither the
                // current gamer's tag nor their id as text; e.g. with Id 42, typing "42" leaves it
                // disabled.
                var isInteractable = !String.IsNullOrEmpty(OpponentIdentifier) &&
                    OpponentIdentifier != gamer.GamerTag &&
                    OpponentIdentifier != gamer.Id.ToString();

                battleButton.Button.interactable = isInteractable;
                battleButton.opponentIdentifier = OpponentIdentifier;
            }
            else
            {
                // Outside the Active tab the button is always enabled and carries no opponent.
                battleButton.Button.interactable = true;
                battleButton.opponentIdentifier = string.Empty;
            }
        }

        private void OpenPlayerSelectPopup()
        {
            var popupRequest = _popupRequestService.GetPlayerSelectPopup(OnSelectPlayer, OnCancelPlayerSelectPopup);
            _popupService.Push(popupRequest, LoadingType.TimeBasedSpinnerOverlay, false, false);
        }

        private void OnCancelPlayerSelectPopup()
        {
        }

        private void OnSelectPlayer(long gamerId)
        {
            // The picked id is written as text into the input field, the same source
            // OnInputTextChanged reads the identifier from.
            inputField.text = gamerId.ToString();
        }

        #endregion

        #region - Public functions -

        public void OnInputTextChanged()
        {
            OpponentIdentifier = inputField.text;
        }

        public void OnClickPlayerSelectPopup()
        {
            OpenPlayerSelectPopup();
        }

        #endregion
    }
}
