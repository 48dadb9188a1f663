/*
 * Shows a card's localized name. Setting CardId looks the character up and passes its name key to
 * the LocalizationController found on this object or its children; NameLK can also be set
 * directly. ServicesReady becomes true once injection finishes, and CardId needs the injected
 * service.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
	using Controllers.Localizaton;

	using Domain.Services;

	using UnityEngine;

	using Zenject;

	[RequireComponent(typeof(LocalizationController))]
	public class CardNameController : MonoBehaviour
	{
		#region Public properties

		public bool ServicesReady { get; internal set; }
		#endregion

		#region Observables

		[Inject]
		private ICharacterService _characterService = null;
		#endregion

		#region Private fields

		private LocalizationController localizationCtrl;

		private LocalizationController LocalizationController
		{
			get
			{
				if (localizationCtrl == null)
				{
					// Looked up on first use and cached afterwards.
					localizationCtrl = gameObject.SafeGetComponentInChildren<LocalizationController>();
				}

				return localizationCtrl;
			}
		}
		#endregion

		public long CardId
		{
			set
			{
				// Zero and unknown ids are ignored, leaving the previous text in place.
				if (value == 0)
				{
					return;
				}

				var character = this._characterService.GetCharacterById(value);
				if (character == null)
				{
					return;
				}

				NameLK = character.NameLK;
			}
		}

		public string NameLK
		{
			set
			{
				this.LocalizationController.LocalizeText(value);
			}
		}

		[PostInject]
		private void Initialize()
		{
			ServicesReady = true;
		}
	}
}
