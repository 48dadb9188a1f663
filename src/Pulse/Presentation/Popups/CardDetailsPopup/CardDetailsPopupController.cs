/*
 * Shows a character's card with its skills outside battle and lets the user swipe through the
 * request's characters. characterToShow and skillLevel share one index. The card view is made once
 * after injection; Initialize fills it and starts a single wait that reports loading done, while
 * swipes only refill the card.
 */
using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Common.Constants;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.CardDetailsPopup
{
	public class CardDetailsPopupController : BasePopupController<CardSummaryRequestData>
	{
		[SerializeField] private RectTransform cardDestination;
		[SerializeField] private CardDetailsPopupModel model;
		[SerializeField] private GameObject swipeController;
		[Inject] private CardDetailFactory _cardDetailFactory;
		[Inject] private ISkillService _skillService;

		CardDetailsController cardController;

		private int currentIndexOfCard;

		/// <summary>
		/// Runs after Zenject injection; the card is only parented here, with no scale or position
		/// reset.
		/// </summary>
		[PostInject]
		private void CreateCard()
		{
			cardController = _cardDetailFactory.Create();
			cardController.transform.SetParent(cardDestination);
		}

		public override void Initialize()
		{
			model.SetModel(_modelData);
			
			if(_modelData != null)
			{
				currentIndexOfCard = _modelData.indexOfCard;
				var character = _modelData.characterToShow[currentIndexOfCard];
				var skillLevel = _modelData.skillLevel[currentIndexOfCard];
				
				SetupCharacter(character,skillLevel);
				
				if (swipeController != null)
					swipeController.SetActive(_modelData.characterToShow.Count > 1);
			}
			
			StartCoroutine(WaitForImageLoad());
		}

		/// <summary>
		/// A null character leaves the card showing whatever it held before.
		/// </summary>
		void SetupCharacter(ICharacterProfileStats character, int skillLevel)
		{
			if (character != null)
			{
				var baseCardControllerModel = new BaseCardControllerModel(character);
				cardController.Initialize(baseCardControllerModel);
				var activeSkill = _skillService.GetActiveSkillById(character.ActiveSkillId);
				var leaderSkill = _skillService.GetLeaderSkillById(character.LeaderSkillId);
				cardController.InitializeSkills(activeSkill,leaderSkill, character,character.SkillCounter, skillLevel);	
			}
		}

		public void ChangeCharacter(SwipeEventData swipeEventData)
		{
			SwipeDirection swipeDirection = swipeEventData.SwipeDirection;
			if (swipeEventData.IsHorizontal)
			{
				// Right steps forward and left back, wrapping at both ends; with 4 characters,
				// right from index 3 gives (3 + 1 + 4) % 4 = 0.
				int stepMove = swipeDirection == SwipeDirection.RIGHT? 1 : -1;
				currentIndexOfCard = (currentIndexOfCard + stepMove + _modelData.characterToShow.Count) % _modelData.characterToShow.Count;
				var character = _modelData.characterToShow[currentIndexOfCard];
				var skillLevel = _modelData.skillLevel[currentIndexOfCard];
				
				SetupCharacter(character,skillLevel);
			}
		}
		
		/// <summary>
		/// Polls once per frame, at most 120 times, until the card has its real asset loaded and
		/// visible, then waits half a second and fires the load callback; with no callback it
		/// returns at once.
		/// </summary>
		IEnumerator WaitForImageLoad()
		{
			var attemps = 0;
			const int maxAttemps = 120;
			if (_modelData.OnLoadComplete == null)
				yield break;

			while (!cardController.IsLoaded 
			       || cardController.IsDefaultAssetLoaded 
			       || !cardController.IsAssetVisible)
			{
				attemps++;
				if (attemps <= maxAttemps)
				{
					yield return new WaitForEndOfFrame();
				}
				else
				{
					break;
				}
			}
			yield return new WaitForSeconds(0.5f);
			_modelData.OnLoadComplete.Invoke();
		}
	}
}
