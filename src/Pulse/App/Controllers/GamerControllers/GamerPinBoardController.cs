/*
 * Shows one pin board: its localized title, the character offered as a reward together with an
 * affinity state, an achievement grid and a details panel. Configure pushes the board's data
 * through private setter-only properties. Each of these returns without doing anything when its
 * serialized view reference is unassigned. Selecting an achievement in the grid is routed back
 * through HandleSelectionChanged into the details panel.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.Models;
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common.StateControllers;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Controllers.PinBoard;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class GamerPinBoardController : MonoBehaviour
	{
		[SerializeField]
		private LocalizationController titleController;
 
		[SerializeField]
		private BaseCardController rewardCardController;

		[SerializeField]
		private PinBoardAchievementGridController gridController;

		[SerializeField]
		private PinBoardDetailsController detailsController;

		[SerializeField]
		private AffinityPresentationStateController affinityStateController;

		[Inject]
		private ICharacterService _characterService;
		private bool isEvent;

		/// <summary>
		/// Order matters here: isEvent must be set before RewardCharacter, because the reward
		/// setter reads it to choose which affinity to show.
		/// </summary>
		public void Configure(IGamerPinBoard gamerPinBoard, 
			Action refreshPinBoardAction, 
			Action replacePinBoardAction)
		{
			NameLK = gamerPinBoard.PinBoardModel.NameLK;
			isEvent = gamerPinBoard.PinBoardModel.TypeEnum == PinBoardType.EVENT;
			RewardCharacter = gamerPinBoard.PinBoardModel.Reward;
			gridController.Configure(gamerPinBoard.Achievements, HandleSelectionChanged);
			detailsController.Configure(gamerPinBoard, refreshPinBoardAction, replacePinBoardAction);
		}

		private string NameLK
		{
			set 
			{
				if (titleController == null) 
				{
					return;
				}
				titleController.LocalizeText(value);
			}
		}

		private IReward RewardCharacter
		{
			set
			{
				if (rewardCardController == null) 
				{
					return;
				}

				// A reward of any other product type leaves both the reward card and the affinity
				// state untouched.
				if (value.ProductTypeEnum != BankConstants.ProductType.CHARACTER)
				{
					return;
				}
				ICharacter character = _characterService.GetCharacterById(value.ProductId);
				rewardCardController.UpdateCharacter(character, false, false);
				// Only event boards show the character's own affinity; every other board type
				// resets the state to None.
				RewardCardAffinity = isEvent ? character.AffinityEnum : CharacterConstants.Affinity.None;
			}
		}

		private CharacterConstants.Affinity RewardCardAffinity
		{
			set
			{
				if (affinityStateController == null)
				{
					return;
				}
				affinityStateController.EnterState(value, false);
			}
		}

		private void HandleSelectionChanged(IGamerAchievement selectedAchievement)
		{
			detailsController.GamerAchievement = selectedAchievement;	
		}
	}
}
