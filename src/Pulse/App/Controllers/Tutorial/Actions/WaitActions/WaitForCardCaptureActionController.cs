/*
 * Tutorial action that waits until an enemy unit in hand is captured, optionally one specific
 * card. PerformAction removes input blocking and collects matching units from the current battle
 * controller. It then subscribes OnUnitCaptured to each unit, checks isUnitCaptured each frame,
 * and unsubscribes at the end.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions
{
    public class WaitForCardCaptureActionController : BaseTutorialActionController
    {
		[Inject]
	    private IScreenNavigationService _screenNavigationService;

		[Inject]
	    private ILoadingService _loadingService;

	    private long cardId;

	    private bool isUnitCaptured;
	    private BattleController battleController;
	    /// <summary>
	    /// Filled in PerformAction and used by SubscribeToOnUnitCaptured for both subscribing and
	    /// unsubscribing.
	    /// </summary>
	    private List<IBattleUnit> allPlayerBattleUnits = new List<IBattleUnit>();

	    /// <summary>
	    /// Cached after the first successful lookup; returns null while the current scene
	    /// controller is not a BattleSceneController.
	    /// </summary>
	    BattleController BattleController
	    {
	    	get
	    	{
	    		if(battleController == null)
	    		{
	    			var battleScene = _screenNavigationService.CurrentSceneController as BattleSceneController;

	    			if(battleScene != null)
	    			{
	    				battleController = battleScene.battleController;
	    			}
	    		}

	    		return battleController;
	    	}
	    }

	    public override TutorialActionType Type
	    {
		    get { return TutorialActionType.WaitForCardCapture; }
	    }

	    public override string Param
		{
			get { return cardId.ToString(); }
			set
		    {
				// Empty text, or text that does not parse, leaves cardId unchanged.
				if(!string.IsNullOrEmpty(value))
				{
					try
					{
						cardId = long.Parse(value);
					}
					catch
					{

					}
				}
			}
		}

		public override IEnumerator PerformAction()
		{
			// End input blocking if it was going on
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

			isUnitCaptured = false;

			List<IBattleUnit> allUnits = BattleController.GetAllHandBattleUnits();

			foreach(IBattleUnit unit in allUnits)
			{
				if(IsValidBattleUnit(unit))
				{
					allPlayerBattleUnits.Add(unit);
				}
			}

			SubscribeToOnUnitCaptured(true);

			// Wait for unit to become captured
			while(!isUnitCaptured)
			{
				yield return null;
			}

			SubscribeToOnUnitCaptured(false);
		}

		void SubscribeToOnUnitCaptured(bool state)
		{
			foreach(IBattleUnit battleUnit in allPlayerBattleUnits)
			{
				if(battleUnit == null) { continue; }

				// A unit that is already captured ends the wait at once and stops the loop, so the
				// remaining units in the list are neither subscribed nor unsubscribed in that
				// pass.
				if(battleUnit.IsCaptured)
				{
					OnUnitCaptured(battleUnit);
					break;
				}

				if(state == true)
				{
					battleUnit.OnUnitCaptured += OnUnitCaptured;
				}
				else
				{
					battleUnit.OnUnitCaptured -= OnUnitCaptured;
				}
			}
		}

		bool IsValidBattleUnit(IBattleUnit battleUnit)
		{
			if(battleUnit == null)
			{
				return false;
			}

			if(battleUnit.Team != BattleConstants.Team.Enemy)
			{
				return false;
			}

			// cardId 0 accepts any enemy unit. Otherwise only a matching unit qualifies; for
			// example, with cardId 5 only a unit whose character has CharId 5 counts.
			if(cardId != 0)
			{
				IGamerBattleCharacter battleCharacter = battleUnit.GetBattleCharacter();
				return battleCharacter != null && battleCharacter.CharId == cardId;
			}

			return true;
		}

		void OnUnitCaptured(IBattleUnit unit)
		{
			// Later captures are ignored once the first one has ended the wait.
			if(isUnitCaptured)
			{
				return;
			}

			isUnitCaptured = true;
		}
	}
}
