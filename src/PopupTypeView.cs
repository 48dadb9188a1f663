/*
 * Sets a popup's header title and tint from its MessageType. Init calls Inject on the GameObject,
 * then picks a localized title key and one colorList entry for the type; any type without its own
 * case gets the information title.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Presentation.Popups;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

public class PopupTypeView : MonoBehaviour
{
	[Inject]
	private ILocalizationService _localizationService;

	public Text typeLabel;

	public Image typeImage;

	/// <summary>
	/// Needs at least three entries: index 0 is used for Error, index 2 for Warning, and index 1
	/// for every other type.
	/// </summary>
	public Color[] colorList;

	public void Init(MessageType type)
	{
		// Runs before the switch, which reads the [Inject]-marked _localizationService.
		gameObject.Inject();
		switch (type)
		{
		case MessageType.Error:
			typeLabel.text = _localizationService.GetStringForKey("loc_error_title");
			typeImage.color = colorList[0];
			break;
		case MessageType.Warning:
			typeLabel.text = _localizationService.GetStringForKey("loc_warning_title");
			typeImage.color = colorList[2];
			break;
		case MessageType.Confirmation:
			typeLabel.text = _localizationService.GetStringForKey("loc_confirmation_title");
			typeImage.color = colorList[1];
			break;
		case MessageType.PurchaseConfirmation:
			typeLabel.text = _localizationService.GetStringForKey("loc_purchase_confirmation_title");
			typeImage.color = colorList[1];
			break;
		case MessageType.Conflict:
			typeLabel.text = _localizationService.GetStringForKey("loc_conflict_title");
			typeImage.color = colorList[1];
			break;
		case MessageType.Congratulation:
			typeLabel.text = _localizationService.GetStringForKey("loc_congratulation_popup_title");
			typeImage.color = colorList[1];
			break;
		default:
			typeLabel.text = _localizationService.GetStringForKey("loc_information_title");
			typeImage.color = colorList[1];
			break;
		}
	}
}
