/*
 * Defines the message popup request (title, message, type and named buttons) and the view that
 * builds one button per entry when the model raises its event. Button names are dictionary keys,
 * so a repeated name is padded with trailing spaces until it is unique. Each button's label shows
 * its name in upper case. A click passes the name to the controller, or sends Close up the
 * hierarchy when no controller is assigned.
 */
using System;
using System.Collections.Generic;
using BridaFen.MVP.Common;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.MessagePopup
{
    /// <summary>
    /// This pairs a button's action with whether it is the default option. Empty buttons have a
    /// null action.
    /// </summary>
    public class ButtonLogic
    {
        public Action buttonAction;
        public bool defaultOption;

        public ButtonLogic(Action buttonAction, bool defaultOption)
        {
            this.buttonAction = buttonAction;
            this.defaultOption = defaultOption;
        }
    }

    public class MessagePopupRequestData
    {
        public string Title;
        public string Message;
        public MessageType Type;

        public Dictionary<string, ButtonLogic> Buttons;
        public Action OnClose;

        /// <summary>
        /// Both flags default to true for every request.
        /// </summary>
        public bool CloseOnAnyAction = true;
        public bool ShowCloseButton = true;

        public MessagePopupRequestData()
        {
            Buttons = new Dictionary<string, ButtonLogic>();
        }

        public MessagePopupRequestData(MessageType type)
        {
            Buttons = new Dictionary<string, ButtonLogic>();
            Type = type;
        }

        /// <summary>
        /// For example, adding "OK" twice stores the keys "OK" and "OK ". Both labels then show the
        /// same visible text.
        /// </summary>
        public void AddEmptyButton(string name)
        {
            ButtonLogic btnLogic = new ButtonLogic(null, false);
            while (Buttons.ContainsKey(name))
            {
                name += " ";
            }
            Buttons.Add(name, btnLogic);
        }

        /// <summary>
        /// This uses the same key padding as AddEmptyButton, so a repeated name never makes Add
        /// throw.
        /// </summary>
        public void AddButton(string name, Action action, bool defaultOption)
        {
            ButtonLogic btnLogic = new ButtonLogic(action, defaultOption);
            while (Buttons.ContainsKey(name))
            {
                name += " ";
            }
            Buttons.Add(name, btnLogic);
        }
    }

    public class MessagePopupButtonsView : SingleEventView<MessagePopupModel>
    {
        [SerializeField] MessagePopupController _controller;
        [SerializeField] GameObject _buttonPrefab;
        [SerializeField] GameObject _buttonContainer;

        /// <summary>
        /// With no container there is nothing to fill. With no data or no button dictionary, the
        /// container is hidden instead.
        /// </summary>
        protected override void OnAllChecked(MessagePopupModel model)
        {
            if (_buttonContainer == null)
            {
                return;
            }

            if (model.Data == null)
            {
                _buttonContainer.SetActive(false);
                return;
            }

            if (model.Data.Buttons == null)
            {
                _buttonContainer.SetActive(false);
                return;
            }

            _buttonContainer.SetActive(true);

            // Buttons are created in the dictionary's key order.
            foreach (string name in model.Data.Buttons.Keys)
            {
                InstantiateButton(name);
            }
        }

        private void InstantiateButton(string name)
        {
            if (_buttonPrefab == null)
            {
                return;
            }

            var newButtonObj = Instantiate(_buttonPrefab);
            _buttonContainer.SetParentUI(newButtonObj.transform);
            // The object is named with the full key, including any padding, so duplicate labels
            // still get distinct names.
            newButtonObj.name = name;

            var text = newButtonObj.FindComponentBottom<Text>();
            if (text != null)
            {
                text.text = name.ToUpper();
            }

            var btn = newButtonObj.FindComponentBottom<Button>();

            if (btn == null)
                return;

            if (_controller == null)
            {
                // DontRequireReceiver means nothing happens, and no error is raised, if no
                // component up the hierarchy has a Close method.
                btn.onClick.AddListener(() => { gameObject.SendMessageUpwards("Close", SendMessageOptions.DontRequireReceiver); });
            }
            else
            {
                // The lambda captures this call's name parameter, so each button reports its own
                // padded key, which matches its entry in Buttons.
                btn.onClick.AddListener(() => { _controller.OnButtonPressed(name); });
            }
        }
    }
}
