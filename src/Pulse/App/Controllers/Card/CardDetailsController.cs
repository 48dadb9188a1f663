/*
 * Fills the card details screen for one character. Initialize stores the model's profile stats and
 * the parent screen's callbacks, and sets up the tabs only once. UpdateData then pushes the stats
 * into the attribute, rune, essence, skill, evolution and train views. Buff icons are cloned from
 * a template into a layout group and tracked, so every UpdateData destroys them and LoadBuffs has
 * to run after it. Button handlers forward to the stored callbacks, while tab changes, hiding the
 * UI and finished training keep the tutorial service's card details state in step.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
	using System;
	using System.Collections.Generic;

	using App.Controllers.ControllerModels;
	using App.Controllers.GamerControllers;
	using App.UI;
	using Domain.BattleModule;
	using Domain.BattleModule.Constants;
	using Domain.EssenceModule.Service;
	using Domain.GamerModule;
	using Domain.LocalizationModule.Services;
	using Domain.Models;
	using Domain.TutorialModule.Constants;
	using Domain.TutorialModule.Services;
	using Presentation.Views.CardDetails;
	using Presentation.Views.Common;
	using Presentation.Views.GamerViewModule;

	using UnityEngine;
	using UnityEngine.UI;

	using Zenject;

	public class CardDetailsController : BaseCardController
	{
		#region Editor serialized fields

		[SerializeField]
		private TabComponent tabs = null;

		[SerializeField]
		private CardAttributesDisplayView attributesView = null;

		[SerializeField]
		private Text cardName = null;

		[SerializeField]
		private CardRuneDisplayView runesView = null;

		[SerializeField]
		private CardSkillDisplayView skillView = null;

		[SerializeField]
		private CardEssencesDisplayView essenceView = null;

		[SerializeField]
		private TrainCharacterController trainCharacterController = null;

		[SerializeField]
		private CharacterEvolutionController characterEvolutionController = null;

		[SerializeField]
		private GameObject maxStatsLabel = null;

		[SerializeField]
		private BattleIndividualDetailBuffEffectView boostView = null;

		[SerializeField]
		private Transform boostsLayoutGroup = null;

		[SerializeField]
		private Animator levelUpEffect = null;

		[SerializeField]
		private CanvasGroup uiCanvasGroup = null;

		[SerializeField]
		private GameObject uiRoot = null;

		[SerializeField]
		private Button defaultTabButton = null;

		[SerializeField]
		private Button showArtButton = null;

		[SerializeField]
		private CharacterSkillTrainController skillTrainController = null;

		[SerializeField]
		private CharacterFusionTrainController fusionTrainController = null;

		[SerializeField]
		private ClassBoostImageColorChanger classBoostColorChanger = null;
		#endregion

		#region Observables

		[Inject]
		private IEssenceService _essenceService = null;

		[Inject]
		private ILocalizationService _localizationService = null;

		[Inject]
		private ITutorialService _tutorialService = null;
		#endregion

		#region Private fields

		/// <summary>
		/// Set by each Initialize from the model; while it is null, UpdateData does nothing.
		/// </summary>
		private ICharacterProfileStats characterProfileStats = null;

		private Action<int> onEditRunesClicked = null;

		private Action onClearAllRunesClicked = null;

		private Action onAutoFillRunesClicked = null;

		private Action onRuneSwapClicked = null;

		private Action<int> onImbueEssencesClicked = null;

		private Action<ICharacterProfileStats> onEvolutionClicked = null;

		private Action<int> onFusionTrainAccepted = null;

		private Action<int> onSkillTrainAccepted = null;

		/// <summary>
		/// Holds the clones made by InstantiateBuffEffectView; ResetBuffs destroys them and empties
		/// the list.
		/// </summary>
		private List<GameObject> boosts = new List<GameObject>();

		/// <summary>
		/// Tracks the hide-UI toggle; while it is false, the tutorial state is forced to NONE.
		/// </summary>
		private bool uiActive = true;

		/// <summary>
		/// Keeps tabs.Init from running again when Initialize is called more than once.
		/// </summary>
		private bool tabsInitialized = false;
		#endregion

		#region Public Methods

		public void GoToDefaultTab()
		{
			// Invokes the button's click, so the button's own listeners select the default tab.
			this.defaultTabButton.onClick.Invoke();
		}

		public void Initialize(BaseCardControllerModel cardControllerModel, Action<int> onEditRunesClicked, Action onClearAllRunesClicked, Action onAutoFillRunesClicked, Action<int> onImbueEssencesClicked, Action<ICharacterProfileStats> onEvolutionClicked, Action onRuneSwapClicked, Action<int> onFusionTrainAccepted, Action<int> onSkillTrainAccepted, bool isMaxStats = false)
		{
			base.Initialize(cardControllerModel);

			if (cardName != null)
			{
				cardName.text = cardControllerModel.characterModel.LocalizedName;
			}

			this._essenceService.InitializePlayerEssences();

			if (!tabsInitialized && tabs != null)
			{
				// Tabs start on index 0, and OnTabClicked handles each change.
				tabs.Init(0, OnTabClicked);
				UpdateTutorialState();
				tabsInitialized = true;
			}

			// Null when the model is not an ICharacterProfileStats; the class boost check below
			// then clears the boost.
			characterProfileStats = cardControllerModel.characterModel as ICharacterProfileStats;

			if (trainCharacterController != null)
			{
				trainCharacterController.Initialize(characterProfileStats);
				trainCharacterController.OnTrainingComplete += OnTrainingComplete;
			}

			if (characterEvolutionController != null)
			{
				// The UpdateTutorialState call after this hands the newly assigned stats to the
				// tutorial service.
				characterEvolutionController.Initialize(characterProfileStats, onEvolutionClicked);
				UpdateTutorialState();
			}

			if (classBoostColorChanger != null)
			{
				if (characterProfileStats != null && characterProfileStats.ClassBoosted)
				{
					classBoostColorChanger.ShowClassBoost();
				}
				else
				{
					classBoostColorChanger.Clear();
				}
			}

			// Callbacks are stored before UpdateData runs; skill and fusion controllers get this
			// class's wrappers, which read these fields at click time.
			this.onEditRunesClicked = onEditRunesClicked;
			this.onClearAllRunesClicked = onClearAllRunesClicked;
			this.onAutoFillRunesClicked = onAutoFillRunesClicked;
			this.onImbueEssencesClicked = onImbueEssencesClicked;
			this.onEvolutionClicked = onEvolutionClicked;
			this.onRuneSwapClicked = onRuneSwapClicked;
			this.onFusionTrainAccepted = onFusionTrainAccepted;
			this.onSkillTrainAccepted = onSkillTrainAccepted;
			SetMaxStatsLabelState(isMaxStats);
			UpdateData();
		}

		private void SetMaxStatsLabelState(bool state)
		{
			if (maxStatsLabel != null)
			{
				maxStatsLabel.SetActive(state);
			}
		}

		public void LoadBattleCharacterStats(ICharacterProfileStats stats, IGamerBattleCharacter gamerBattleCharacter)
		{
			// Does nothing when the battle character or the attributes view is missing.
			if (gamerBattleCharacter != null && attributesView != null)
			{
				attributesView.Reset();
				attributesView.InitWithBattleCharacter(characterProfileStats, gamerBattleCharacter);
			}
		}

		/// <summary>
		/// Call after Initialize or UpdateData, since both destroy the existing buff views through
		/// ResetBuffs. A null dictionary still reaches the attributes view but creates no icons.
		/// </summary>
		public void LoadBuffs(ICharacterProfileStats stats, IGamerBattleCharacter gamerBattleCharacter, Dictionary<string, IBuffEffectData> buffsEffectData)
		{
			attributesView.LoadBuffs(stats, gamerBattleCharacter, buffsEffectData);

			if (buffsEffectData != null)
			{
				LoadBuffEffectViews(buffsEffectData);
			}
		}

		private void LoadBuffEffectViews(Dictionary<string, IBuffEffectData> buffsEffectData)
		{
			foreach (BuffEffectData currentBuff in buffsEffectData.Values)
			{
				CreateIndividualBuffEffectView(currentBuff);
			}

		}

		private void CreateIndividualBuffEffectView(IBuffEffectData buffEffectData)
		{
			BattleIndividualDetailBuffEffectView newBuffEffect = null;

			// A buff active both ways gets two views, one positive and one negative; with no
			// template set, nothing is created.
			if (boostView != null)
			{
				if (buffEffectData.IsPositiveActive)
				{
					newBuffEffect = InstantiateBuffEffectView();

					newBuffEffect.InitializeView(buffEffectData, true, this._localizationService);
				}

				if (buffEffectData.IsNegativeActive)
				{
					newBuffEffect = InstantiateBuffEffectView();

					newBuffEffect.InitializeView(buffEffectData, false, this._localizationService);
				}
			}
		}

		private BattleIndividualDetailBuffEffectView InstantiateBuffEffectView()
		{
			BattleIndividualDetailBuffEffectView buffEffect;

			// The template is cloned and set active, then parented with worldPositionStays false
			// so it takes local coordinates under the layout group. It is injected and recorded in
			// boosts so that ResetBuffs can destroy it.
			buffEffect = UnityEngine.Object.Instantiate(boostView);

			buffEffect.transform.SetParent(boostsLayoutGroup, false);

			buffEffect.gameObject.SetActive(true);

			buffEffect.gameObject.Inject();

			boosts.Add(buffEffect.gameObject);

			return buffEffect;
		}

		/// <summary>
		/// Rebuilds every stats view from the stored profile stats and destroys old buff icons
		/// first; it is skipped when no stats are stored.
		/// </summary>
		public void UpdateData()
		{
			if (characterProfileStats != null)
			{
				ResetBuffs();

				if (attributesView != null)
				{
					attributesView.Reset();
					attributesView.Init(characterProfileStats);
				}

				if (runesView != null)
				{
					runesView.Init(characterProfileStats);
				}

				if (essenceView != null)
				{
					// Essences come from the service's player list, which is loaded in Initialize.
					essenceView.Init(characterProfileStats, this._essenceService.PlayerEssences, null);
				}

				if (characterEvolutionController != null)
				{
					characterEvolutionController.Initialize(characterProfileStats, onEvolutionClicked);
				}

				if (skillTrainController != null)
				{
					skillTrainController.Initialize(characterProfileStats, OnSkillTrainAccept);
				}

				if (fusionTrainController != null)
				{
					fusionTrainController.Initialize(characterProfileStats, OnFusionTrainAccept);
				}

				// The skill counter goes into the cooldown parameter and the active skill level
				// into the level parameter.
				InitializeSkills(characterProfileStats.ActiveSkill, characterProfileStats.LeaderActiveSkill, characterProfileStats, characterProfileStats.SkillCounter, characterProfileStats.ActiveSkillLevel);
			}
		}

		public void ResetBuffs()
		{
			for (int i = 0; i < boosts.Count; i++)
			{
				Destroy(boosts[i]);
			}
			boosts.Clear();
		}

		public void InitializeSkills(IActiveSkill activeSkill, ILeaderSkill leaderSkill, ICharacter character, int skillCooldown, int activeSkillLevel)
		{
			// Unity's object truth test also skips a destroyed view.
			if (skillView)
			{
				skillView.UpdateView(activeSkill, leaderSkill, character, activeSkillLevel, skillCooldown);
			}
		}

		public void OnTabClicked(int tabIndex)
		{
			// Every tab switch stops the level-up effect. Only the chosen tab's object stays
			// active, and the art button works only on tab 0. For example, index 2 of three tabs
			// hides tabs 0 and 1.
			levelUpEffect.SetTrigger("StopAnimation");

			for (int i = 0; i < tabs.tabs.Length; i++)
			{
				tabs.tabs[i].TabGameObject.SetActive(tabIndex == i);
			}
			this.showArtButton.interactable = (tabIndex == 0);

			UpdateTutorialState();
		}

		/// <summary>
		/// This handler and the ones below forward to the callback given to Initialize, and do
		/// nothing if none was given.
		/// </summary>
		public void OnEditRunesClicked(int value)
		{
			if (onEditRunesClicked != null)
			{
				onEditRunesClicked(value);
			}
		}

		public void OnClearAllClicked()
		{
			if (onClearAllRunesClicked != null)
			{
				onClearAllRunesClicked();
			}
		}

		public void OnAutoRuneFillClicked()
		{
			if (onAutoFillRunesClicked != null)
			{
				onAutoFillRunesClicked();
			}
		}

		public void OnImbueEssenceClicked(int value)
		{
			if (onImbueEssencesClicked != null)
			{
				onImbueEssencesClicked(value);
			}
		}

		public void OnRuneSwapClicked()
		{
			if (onRuneSwapClicked != null)
			{
				onRuneSwapClicked();
			}
		}

		public void OnFusionTrainAccept(int numberOfCopies)
		{
			if (onFusionTrainAccepted != null)
			{
				onFusionTrainAccepted(numberOfCopies);
			}
		}

		public void OnSkillTrainAccept(int numberOfCopies)
		{
			if (onSkillTrainAccepted != null)
			{
				onSkillTrainAccepted(numberOfCopies);
			}
		}

		/// <summary>
		/// Registered on the train controller in Initialize; it refreshes every view before playing
		/// the level-up animation.
		/// </summary>
		public void OnTrainingComplete()
		{
			UpdateData();
			//Play the animation when training ended.
			levelUpEffect.SetTrigger("PlayAnimation");
		}

		private void OnDestroy()
		{
			// Drops the training subscription so the train controller no longer calls into this
			// destroyed object.
			if (trainCharacterController != null)
			{
				trainCharacterController.OnTrainingComplete -= OnTrainingComplete;
			}
		}

		public void OnHideUIClicked()
		{
			// Each click flips the stored flag.
			SetUIActive(!uiActive);
		}

		public void SetUIActive(bool active)
		{
			// The flag is stored even without a UI root, so a later toggle flips from this value.
			uiActive = active;

			if (uiRoot == null)
			{
				return;
			}

			// The tutorial state changes before the root does and becomes NONE when hiding.
			UpdateTutorialState();

			uiRoot.SetActive(uiActive);

			ShowOpacity(uiActive);
		}

		public void CleanResources()
		{
			// Hides first, which also resets the tutorial state when a UI root exists; then the
			// data is cleared and the training subscription removed.
			SetUIActive(false);

			ClearData();

			if (trainCharacterController != null)
			{
				trainCharacterController.OnTrainingComplete -= OnTrainingComplete;
			}

			this.runesView.CleanResources();
		}
		#endregion

		#region Private Methods

		private void UpdateTutorialState()
		{
			// While hidden, the tutorial gets only NONE and keeps the profile stats it was last
			// given.
			if (!uiActive)
			{
				_tutorialService.CardDetailsState = TutorialConstants.CardDetailsState.NONE;
				return;
			}

			_tutorialService.CardDetailsProfileStats = characterProfileStats;
			// The current tab index is cast straight to CardDetailsState, so the tab order has to
			// match that enum's values.
			_tutorialService.CardDetailsState = (TutorialConstants.CardDetailsState)tabs.CurrentTab;
		}
		#endregion
	}
}
