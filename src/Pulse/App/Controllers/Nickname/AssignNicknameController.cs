/*
 * Runs the nickname entry form. Each finished edit runs the nickname service's check and, through
 * the write-only InvalidNickname property, turns the invalid-state indicator on and disables the
 * accept button for a bad name. Submitting raises OnNicknameRequested with the raw field text and
 * does not validate again.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Zenject;

using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.NicknameModule.Services;
using BridaFen.Pulse.Domain.Services;

using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.App.Controllers.Nickname {
  public class AssignNicknameController : MonoBehaviour {
    // Serialized fields
    [SerializeField]
    InputField inputField;
    [SerializeField]
    OnState invalidState;
    [SerializeField]
    Button acceptButton;

    // Injected services
    [Inject]
    INicknameService _nicknameService;

    // Delegates
    public Action<string> OnNicknameRequested = delegate { };

    // Initialization
    void Awake() {
      // Starts in the valid state, with the indicator off and the accept button enabled.
      InvalidNickname = false;
    }

    // Methods
    public void SubmitNickname() {
      if(OnNicknameRequested != null) {
        OnNicknameRequested(inputField.text);
      }
    }

    // Properties

    public bool InvalidNickname {
      // Both targets are optional, so a missing reference is skipped instead of throwing.
      set {
        if(invalidState != null) {
          invalidState.On = value;
        }

        if(acceptButton != null) {
          acceptButton.interactable = !value;
        }
      }
    }

    // Handlers
    public void HandleFinishedTextInput() {
      InvalidNickname = !_nicknameService.IsValidNickname(inputField.text);
    }
  }
}
