/*
 * Shows a character's localized name and a card built from the character model, placed under
 * cardParent. OnConfirm passes the character to the request's onConfirm callback and then closes
 * the popup.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.RuneSwap;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

public class RuneSwapPopupController : BaseModelPopupController<RuneSwapPopupModel, RuneSwapPopupRequestData>
{
    [SerializeField] private Text nameLabel;
    [SerializeField] private Transform cardParent;

    [Inject] private CardDetailFactory _cardFactory;

    public override void Initialize()
    {
        base.Initialize();
        var characterModel = _modelData.character;
        // Without a character, the label and the card are left untouched.
        if (characterModel != null)
        {
            if (nameLabel != null)
            {
                nameLabel.text = characterModel.LocalizedName;
            }
            var cardDetailsController = _cardFactory.Create();
            // Only the character model is supplied: every other argument is null, and the last
            // flag is false.
            cardDetailsController.Initialize(new BaseCardControllerModel(characterModel),null, null, null, null, null, null, null, null, false);
            cardDetailsController.transform.SetParent(cardParent);
            // Resets the position and scale after reparenting, so the card sits at cardParent's
            // origin at its own size.
            cardDetailsController.transform.localPosition = Vector3.zero;
            cardDetailsController.transform.localScale = Vector3.one;
        }
    }

    public void OnConfirm()
    {
        // Without an onConfirm callback, confirming neither reports the character nor closes the
        // popup.
        if (_modelData.onConfirm != null)
        {
            _modelData.onConfirm(_modelData.character);
            Close();
        }
    }
}
