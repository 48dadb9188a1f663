/*
 * Shows a card's details during battle and lets the user swipe between the characters in the
 * request. The lists characterToShow, battleUnits and skillLevel are read with one shared index,
 * so they must line up. A single card view is made after injection and reused; each SetupCharacter
 * fills it with the profile, any class boost, the battle character's stats, skills and current
 * buffs, then waits for the card image before calling the load callback.
 */
using BridaFen.ABLib;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Common.Constants;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Presentation.Popups.CardBattleDetailsPopup;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.CardDetailsPopup
{
	public class CardBattleDetailsPopupController : BasePopupController<CardBattleSummaryRequestData>
	{
		[SerializeField] private CardBattleDetailsPopupModel model;
		[SerializeField] private RectTransform cardParent;	
		[SerializeField] private GameObject swipeController;	
		[Inject] CardDetailFactory _cardDetailFactory;
		[Inject] ISkillService _skillService;
		
		CardDetailsController cardController;
		int currentIndexOfCard;
		ICharacterProfileStats currentCharacterProfileStats;
		IBattleUnit localBattleUnit;

		/// <summary>
		/// Runs once after Zenject injection, so the factory is available; the card goes under
		/// cardParent at unit scale and zero offset.
		/// </summary>
		[PostInject]
		void CreateCard()
		{
			cardController = _cardDetailFactory.Create();
			cardController.transform.SetParent(cardParent);
			cardController.transform.localScale = Vector3.one;	
			cardController.transform.localPosition = Vector3.zero;	
		}
		
		public override void Initialize()
		{
			model.SetModel(_modelData);
			if(_modelData != null)
			{
				currentIndexOfCard = _modelData.indexOfCard;
				SetupCharacter();
				// Swiping is only enabled when there is more than one character to step through.
				if (swipeController != null)
					swipeController.SetActive(_modelData.characterToShow.Count > 1);
			}
		}
		void SetupCharacter()
		{
			currentCharacterProfileStats = _modelData.characterToShow[currentIndexOfCard];
			localBattleUnit = _modelData.battleUnits[currentIndexOfCard];
			// A class boost is copied onto the profile only when it has no boost values yet; if
			// both boosts match the card's class, the second wins because it is assigned last. The
			// assignment changes the profile object held in the request list.
			if (_modelData.battleClassBoost != null && currentCharacterProfileStats.BoostsValues.Count == 0)
			{
				if (_modelData.battleClassBoost.FirstBoost != null && currentCharacterProfileStats.CardClass == _modelData.battleClassBoost.FirstBoost.BoostClass && _modelData.battleClassBoost.FirstBoost.BoostsValues.Count > 0)
				{
					currentCharacterProfileStats.BoostsValues =_modelData.battleClassBoost.FirstBoost.BoostsValues;
				}
				
				if (_modelData.battleClassBoost.SecondBoost != null && currentCharacterProfileStats.CardClass == _modelData.battleClassBoost.SecondBoost.BoostClass && _modelData.battleClassBoost.SecondBoost.BoostsValues.Count > 0)
				{
					currentCharacterProfileStats.BoostsValues =_modelData.battleClassBoost.SecondBoost.BoostsValues;
				}
			}

			// With no battle unit for this index the card keeps its previous content and no load
			// wait starts.
			if (localBattleUnit != null)
			{
				var baseCardControllerModel = new BaseCardControllerModel(currentCharacterProfileStats);
				cardController.Initialize(baseCardControllerModel);
				IGamerBattleCharacter currentBattleCharacter = localBattleUnit.GetBattleCharacter();
				cardController.LoadBattleCharacterStats(currentCharacterProfileStats, currentBattleCharacter);
				IActiveSkill activeSkill = _skillService.GetActiveSkillById(currentCharacterProfileStats.ActiveSkillId);
				ILeaderSkill leaderSkill = _skillService.GetLeaderSkillById(currentCharacterProfileStats.LeaderSkillId);
				cardController.InitializeSkills(activeSkill, leaderSkill, currentCharacterProfileStats, currentCharacterProfileStats.SkillCounter, _modelData.skillLevel[currentIndexOfCard]);
				cardController.LoadBuffs(currentCharacterProfileStats,currentBattleCharacter,localBattleUnit.CurrentBuffs);
				StartCoroutine(WaitForImageLoad());
			}
		}
		
		/// <summary>
		/// Right steps forward and left back, wrapping around: with 3 characters, left from index 0
		/// gives (0 - 1 + 3) % 3 = 2.
		/// </summary>
		public void ChangeCharacter(SwipeEventData swipeEventData)
		{
			SwipeDirection swipeDirection = swipeEventData.SwipeDirection;
			if (swipeEventData.IsHorizontal)
			{
				int stepMove = swipeDirection == SwipeDirection.RIGHT ? 1 : -1;
				currentIndexOfCard = (currentIndexOfCard + stepMove + _modelData.characterToShow.Count) % _modelData.characterToShow.Count;
				SetupCharacter();
			}
		}
		
		/// <summary>
		/// Waits up to 120 frames for the card to be loaded, off its default asset and visible,
		/// then half a second more, and fires the load callback even when the frame limit ran out.
		/// It starts on every setup that has a battle unit, swipes included.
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
