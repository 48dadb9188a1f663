/*
 * Fills one row of a detailed buff list with the positive or negative frame, the localized buff
 * name, an icon chosen from the effect key, and a remaining-duration line. The duration line
 * combines a localized unit word for rounds or uses with the life count for the side being shown.
 * InitializeView stores the localization service that GetRemainingTimeString reads, so it must run
 * before any duration text is built.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class BattleIndividualDetailBuffEffectView : MonoBehaviour
	{
		[SerializeField]
		private GameObject positiveBuffObject;

		[SerializeField]
		private GameObject negativeBuffObject;

		[SerializeField]
		private ExtendedTextController titleLabel;

		[SerializeField]
		private ExtendedTextController durationLabel;

		[SerializeField]
		private BuffEffectDynamicSpriteController buffEffectIconController;

		private ILocalizationService _localizationService;

		public void InitializeView(IBuffEffectData buffEffectData, bool isPositiveBuff, ILocalizationService localizationService)
		{
			_localizationService = localizationService;
			SetGameobjectState(positiveBuffObject, isPositiveBuff);
			SetGameobjectState(negativeBuffObject, !isPositiveBuff);
			SetLabelText(titleLabel, buffEffectData.LocalizedName);
			// The same buff data carries separate lives for its positive and negative sides; the
			// one matching isPositiveBuff is shown, and it may be null.
			int? life = (isPositiveBuff ? buffEffectData.PositiveLife : buffEffectData.NegativeLife);
			string remainingTimeString = GetRemainingTimeString(buffEffectData.BuffDurationType, life);
			SetLabelText(durationLabel, remainingTimeString);
			if (buffEffectIconController != null)
			{
				buffEffectIconController.SetBuffEffectDynamicSprite((int)buffEffectData.EffectKeyEnum);
			}
		}

		private string GetRemainingTimeString(BattleConstants.BattleBuffEffectDurationType buffDurationType, int? life)
		{
			string arg;
			switch (buffDurationType)
			{
			case BattleConstants.BattleBuffEffectDurationType.ROUND:
				arg = _localizationService.GetStringForKey("loc_card_details_popup_rounds");
				break;
			case BattleConstants.BattleBuffEffectDurationType.USE:
				arg = _localizationService.GetStringForKey("loc_card_details_popup_uses");
				break;
			// Other duration types get an empty unit word, so only the count is inserted into the
			// template.
			default:
				arg = string.Empty;
				break;
			}
			string stringForKey = _localizationService.GetStringForKey("loc_buff_remaining_time");
			// The unit word goes in as format argument 0 and the life as argument 1 of the
			// localized template.
			return string.Format(stringForKey, arg, life);
		}

		private void SetGameobjectState(GameObject gameObjectReference, bool state)
		{
			if (gameObjectReference != null)
			{
				gameObjectReference.SetActive(state);
			}
		}

		private void SetLabelText(ExtendedTextController labelComponent, string labelContent)
		{
			if (labelComponent != null)
			{
				labelComponent.Value = labelContent;
			}
		}

		public void SetViewState(bool state)
		{
			base.gameObject.SetActive(state);
		}
	}
}
