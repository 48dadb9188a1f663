/*
 * Lets the player pick a server before play. On start it lists the configured servers, restores
 * the last choice saved in PlayerPrefs, fills the selector and listens for changes; each selection
 * updates the app config and is saved. Pressing play applies the typed address when the custom-IP
 * server is chosen, resets the communication configs and raises OnPlay. It then hides the play
 * button and destroys this object.
 */
using System;
using System.Linq;
using UnityEngine;
using BridaFen.Pulse.App.Config;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Models;
using Zenject;

namespace BridaFen.Pulse.App.Controllers {
	public class ServersController : MonoBehaviour {
		[Inject]
		IServerCommunicationService _serverCommunicationService;

		[SerializeField]
		private ServerSelectorController serverSelector;
		[SerializeField]
		private GameObject playButton;

		public Action OnPlay = delegate { };

		public void Start() {
			if (serverSelector) {
				System.Collections.Generic.List<ServerConfiguration> availableServers = AppConfig.ServerConfigurations.Values.Select(x => x).ToList();

				int index = LoadLastServerIndex(availableServers);
				// -1 means the saved name matched no configured server; nothing is applied and the
				// selector receives -1.
				if (index != -1)
					OnServerSelected(availableServers[index]);

				serverSelector.Initialize(availableServers, index);

				serverSelector.OnServerSelected += OnServerSelected;

				SetPlayButtonState(true);
			}
		}

		int LoadLastServerIndex(System.Collections.Generic.List<ServerConfiguration> availableServers) {
			int index = -1;
			string server = PlayerPrefs.GetString("LastSelectedServer");
			// A missing key yields an empty string, so the first launch stores and selects the
			// first listed server.
			if (server == String.Empty) {
				PlayerPrefs.SetString("LastSelectedServer", availableServers[0].EnvironmentType.ToString());
				index = 0;
			}
			else
				index = availableServers.FindIndex(x => x.EnvironmentType.ToString() == server);

			return index;
		}

		void SetPlayButtonState(bool state) {
			if (playButton) 
				playButton.SetActive(state);
		}

		public void OnServerSelected(ServerConfiguration serverConfiguration) {
			AppConfig.SetCurrentServerType(serverConfiguration.EnvironmentType);
			PlayerPrefs.SetString("LastSelectedServer", serverConfiguration.EnvironmentType.ToString());
		}

		public void OnPlayPressed() {
			if (OnPlay != null) {
				// Set IP for custom server
				var serverConfiguration = AppConfig.GetCurrentServerConfiguration();

				// The custom address is written both into the selected configuration and into
				// AppConfig.CUSTOM_IP before the configs are reset.
				if (serverConfiguration.EnvironmentType == ServerConfiguration.ServerType.CUSTOM_IP) {
					serverConfiguration.SetServerURL(serverSelector.CustomIp);

					AppConfig.CUSTOM_IP = serverSelector.CustomIp;
				}

				_serverCommunicationService.ResetConfigs();
					
				OnPlay();

				SetPlayButtonState(false);
				Destroy(gameObject);
			}
		}
	}
}
