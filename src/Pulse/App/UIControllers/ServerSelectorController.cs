/*
 * Lets the user pick a server configuration from a dropdown and, for the custom-IP type, enter an
 * address. Initialize fills the dropdown, pre-fills the input from AppConfig.CUSTOM_IP and shows
 * the field only for a custom-IP entry. Each later selection raises OnServerSelected and updates
 * the field's visibility. UpdateLocalhost writes the typed text back to AppConfig.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Config;
using BridaFen.Pulse.App.UI;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers
{
    public class ServerSelectorController : MonoBehaviour
    {
        [SerializeField] private DropDownController dropDownController;
        public InputField inputField;

        /// <summary>
        /// The empty delegate default lets the event be raised without a null check.
        /// </summary>
        public event Action<ServerConfiguration> OnServerSelected = delegate { };

        /// <summary>
        /// Reads the live input text, which may differ from AppConfig.CUSTOM_IP until
        /// UpdateLocalhost runs.
        /// </summary>
        public string CustomIp => inputField.text;

        public void Initialize(List<ServerConfiguration> dataSource, int selectedIndex = 0)
        {
            var castedDataSource = dataSource.CastToList<object, ServerConfiguration>();
            dropDownController.Initialize(castedDataSource, selectedIndex, OnItemSelected, null);

            inputField.text = AppConfig.CUSTOM_IP;
            // selectedIndex must be a valid index into dataSource. OnServerSelected is not raised
            // for this initial entry.
            var configuration = dataSource[selectedIndex];
            SetTextFieldState(configuration);
        }

        private void OnItemSelected(int index, object cell)
        {
            var typedCell = cell as DropDownServerCell;
            OnServerSelected(typedCell.Content);
            SetTextFieldState(typedCell.Content);
        }

        private void SetTextFieldState(ServerConfiguration currentServerConfiguration)
        {
            var isActive = currentServerConfiguration.EnvironmentType == ServerConfiguration.ServerType.CUSTOM_IP;
            inputField.gameObject.SetActive(isActive);
        }

        public void UpdateLocalhost()
        {
            AppConfig.CUSTOM_IP = inputField.text;
        }
    }
}
