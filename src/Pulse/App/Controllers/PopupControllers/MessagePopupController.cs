/*
 * Fills a generic message popup from its request data: title, body, a type-specific look, and one
 * labelled button per entry in the Buttons dictionary. Each button calls OnButtonPressed with its
 * key, which looks up that key's action, runs it, and can then close the popup. Close runs the
 * data's OnClose callback before the base close, so every path that closes the popup runs it. The
 * back button either closes the popup or runs the button flagged as default.
 */
using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class MessagePopupController : BasePopupController<MessagePopupRequestData>
    {
        [SerializeField] private MessagePopupModel _model;
        [SerializeField] private PopupTypeView _popupType;
        [SerializeField] private Text _title;
        [SerializeField] private Text _body;
        [SerializeField] private Button[] _buttons;
        [SerializeField] private Button _closeButton;

        public override void Initialize()
        {
            // The model is set before the null check, so it receives the request data even when
            // that data is null.
            _model.SetModel(_modelData);
            if (_modelData != null)
            {
                _title.text = _model.Data.Title;
                _body.text = _model.Data.Message;
                _popupType.Init(_model.Data.Type);

                // index pairs dictionary keys with button slots in enumeration order. For example,
                // keys "OK" and "Cancel" with three slots give slot 0 "OK" and slot 1 "Cancel",
                // and slot 2 is hidden by the loop further down.
                int index = 0;

                // The close button's listeners are replaced only when an OnClose callback exists.
                // In that case the button calls the overridden Close, which runs OnClose.
                if (_model.Data.OnClose != null)
                {
                    _closeButton.onClick.RemoveAllListeners();
                    _closeButton.onClick.AddListener(() =>
                    {
                        Close();
                    });
                }

                foreach (var key in _model.Data.Buttons.Keys)
                {
                    // Keys beyond the number of slots get no button, but index still advances past
                    // them.
                    if (index < _buttons.Length)
                    {
                        var currentButton = _buttons[index];
                        if (currentButton == null)
                        {
                            // A null slot is skipped and index still advances, so the next key
                            // uses the next slot; the label is lost but its slot position
                            // stays.
                            index++;
                            continue;
                        }

                        currentButton.gameObject.SetActive(true);
                        var currentButtonText = currentButton.GetComponentInChildren<Text>();
                        currentButtonText.text = key;
                        // The key is copied so that each listener captures its own label to pass
                        // to OnButtonPressed.
                        string keyCopy = key;

                        // Old listeners are removed first, so a reused button fires only for the
                        // current key.
                        currentButton.onClick.RemoveAllListeners();

                        currentButton.onClick.AddListener(() =>
                        {
                            OnButtonPressed(keyCopy);
                        });
                    }
                    index++;
                }

                _closeButton.gameObject.SetActive(_modelData.ShowCloseButton);

                // This hides every slot that was not given a key. When there are at least as many
                // keys as slots, index already equals or exceeds the slot count and the loop does
                // nothing.
                for (; index < _buttons.Length; index++)
                {
                    _buttons[index].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The key is used to look up the action. Calls with an empty model, no dictionary or an
        /// unknown key return without acting or closing.
        /// </summary>
        public void OnButtonPressed(string name)
        {
            if (_model.IsEmpty)
            {
                return;
            }

            if (_model.Data.Buttons == null)
            {
                return;
            }

            if (!_model.Data.Buttons.ContainsKey(name))
            {
                return;
            }

            var buttonLogic = _model.Data.Buttons[name];

            if (buttonLogic != null && buttonLogic.buttonAction != null)
            {
                buttonLogic.buttonAction.Invoke();
            }

            // The popup closes only after the action has run, so the action still sees an open
            // popup.
            if (_model.Data.CloseOnAnyAction)
            {
                Close();
            }
        }

        public override void Close()
        {
            if (!_model.IsEmpty && _model.Data.OnClose != null)
            {
                _model.Data.OnClose.Invoke();
            }

            base.Close();
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back press is always reported as handled, so it never reaches anything behind
            // this popup.
            handled = true;

            if (_modelData.ShowCloseButton)
            {
                Close();
            }
            else
            {
                ButtonLogic defaultButton = null;

                // The loop does not stop at the first match. If several buttons are flagged as
                // default, the last one enumerated wins.
                foreach (var action in _modelData.Buttons.Values)
                {
                    if (action.defaultOption)
                    {
                        defaultButton = action;
                    }
                }

                if (defaultButton != null && defaultButton.buttonAction != null)
                {
                    defaultButton.buttonAction.Invoke();
                }

                // The popup closes here even when no default button exists, as long as
                // CloseOnAnyAction is set.
                if (_model.Data.CloseOnAnyAction)
                {
                    Close();
                }
            }
        }
    }
}
