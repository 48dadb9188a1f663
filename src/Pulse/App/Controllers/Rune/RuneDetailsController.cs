/*
 * A detail panel for one rune, plus three small components that each react to a rune assigned in
 * their setter. Assigning RuneProfile passes the profile to the name, type, image and rarity views
 * and builds stat cells. It also shows the unequip button only for a rune in use. UnequipRune
 * refuses while a battle stage is active and offers a popup that resumes the battle. Otherwise it
 * calls the rune service under a spinner. Success is reported through onRuneUnequipped, and
 * failure goes through the error controller.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Rune
{
    public class RuneDetailsController : MonoBehaviour
    {
        [SerializeField] private RuneNameController nameController;
        [SerializeField] private RuneTypeController typeController;
        [SerializeField] private RuneImageController imageController;
        [SerializeField] private RarityView2 rarityView;
        [SerializeField] private Button unequipButton;
        [SerializeField] private Transform attributeParent;

        [Inject] IRuneService _runeService = null;
        [Inject] ILoadingService _loadingService = null;
        [Inject] ILocalizationService _localizationService = null;
        [Inject] IErrorController _errorController = null;
        [Inject] AttributeCellFactory _attributeCellFactory;
        [Inject] IGamerService _gamerService = null;

        [Inject] private IPopupRequestService _popupRequestService = null;
        [Inject] private IPopupService _popupService = null;
        [Inject] IScreenNavigationService _screenNavigationService = null;
        [Inject] private ISceneRequestService _sceneRequestService = null;

        private IRuneProfile runeProfile;
        /// <summary>
        /// The same value is used to start and stop the spinner, so both calls refer to the same
        /// loading type.
        /// </summary>
        LoadingType loadingType = LoadingType.SpinnerOverlay;

        /// <summary>
        /// Empty default delegates let these be invoked without subscribers; the null checks below
        /// matter only if a caller assigns null.
        /// </summary>
        public Action<IRuneProfile> onRuneUnequipped = delegate { };
        public Action onContinueBattle = delegate { };

        public IRuneProfile RuneProfile
        {
            set
            {
                // A null assignment is ignored, so the previous profile and its views stay as they
                // were.
                if (value == null)
                {
                    return;
                }

                runeProfile = value;

                if (nameController != null)
                {
                    nameController.Rune = runeProfile;
                }
                if (typeController != null)
                {
                    typeController.Rune = runeProfile;
                }
                if (imageController != null)
                {
                    imageController.Rune = runeProfile;
                }
                if (rarityView != null)
                {
                    rarityView.UpdateView((int)runeProfile.Rarity);
                }
                // Stat cells are added on each assignment, under attributeParent.
                SetupStats();
				if (unequipButton != null) { unequipButton.gameObject.SetActive(runeProfile.IsInUse); }
			}
        }

        public void UnequipRune()
        {
            IGamerCurrentStage gamerStage = _gamerService.GetCurrentStage();
            // An active stage blocks the unequip. The popup's first callback is ContinueBattle,
            // which sends the player back into that battle.
            if (gamerStage.IsActive)
            {
                var popupRequestModel2 = _popupRequestService.GetBattleInProgressErrorPopup(ContinueBattle, null);
                _popupService.Push(popupRequestModel2, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
            }
            else
            {
                _loadingService.StartLoading(loadingType);
                // Uses the UUID of the profile assigned earlier, so RuneProfile must be set before
                // this is called.
                _runeService.RemoveRune<BaseResponse>(runeProfile.UUID, HandleRemoveRuneSuccess, HandleRemoveRuneFailure);
            }
        }

        public void ContinueBattle()
        {
            // Always rebuilds the battle bridge scene in PVE mode, then notifies onContinueBattle
            // after the push.
            SceneRequestModel battleRequestModel = _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BattleConstants.BattleType.PVE);
            _screenNavigationService.Push(battleRequestModel, LoadingType.FullScreen, false, true);

            if (onContinueBattle != null)
            {
                onContinueBattle();
            }
        }
        private void HandleRemoveRuneSuccess(BaseResponse response)
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            if (onRuneUnequipped != null)
            {
                // Passes the profile that was just removed, so the listener can update its own
                // list.
                onRuneUnequipped(runeProfile);
            }
        }

        private void HandleRemoveRuneFailure(IErrors error)
        {
            // The spinner stops only when ProcessError runs this default action, that is, on
            // SHOW_POPUP close or SILENT_ERROR. With RESTART_APP or SHOW_GAME_PAGE it is left to
            // those flows, and Restart closes all loading itself.
            _errorController.ProcessError(error, () =>
            {
                _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            });
        }

        /// <summary>
        /// Follows the same rule as the rune cell: one cell per stat that is not zero, with Agility
        /// shown as SPEED.
        /// </summary>
        private void SetupStats()
        {
            if (runeProfile.Agility != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.SPEED, runeProfile.Agility);
            }

            if (runeProfile.Attack != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.ATTACK, runeProfile.Attack);
            }

            if (runeProfile.Defense != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.DEFENSE, runeProfile.Defense);
            }

            if (runeProfile.Hp != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.HP, runeProfile.Hp);
            }

            if (runeProfile.MagicAttack != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.MAGIC_ATTACK, runeProfile.MagicAttack);
            }

            if (runeProfile.MagicDefense != 0)
            {
                InstantiateAttribute(CharacterConstants.StatsType.MAGIC_DEFENSE, runeProfile.MagicDefense);
            }
        }

        private void InstantiateAttribute(CharacterConstants.StatsType stat, int value)
        {
            var attributeController = _attributeCellFactory.Create();
            attributeController.Init(stat, value, value, false, false, null, false);

            var entryRect = attributeController.transform as RectTransform;
            entryRect.transform.SetParent(attributeParent);
            // Resets the scale that SetParent can alter while keeping world scale, so cells keep
            // their prefab size.
            entryRect.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Loads the rune's icon through the base texture-proxy controller. Setting Rune stores the
    /// model and triggers LoadImage at once. CanLoad adds a non-null model to the base condition,
    /// so the bundle name built from IconID is only read once a rune is set.
    /// </summary>
    public class RuneImageController : BridaFen.Pulse.App.Controllers.Common.BaseTextureProxyController
    {
        private IRuneModel runeModel;

        public IRuneModel Rune
        {
            set
            {
                runeModel = value;
                LoadImage();
            }
        }

        protected override bool CanLoad
        {
            get
            {
                return base.CanLoad && runeModel != null;
            }
        }

        protected override string AssetBundlePath
        {
            get
            {
                // The bundle depends on the rune's IconID, while the asset path inside it is the
                // same for every rune.
                return AssetPath.GetRuneAssetBundleName(runeModel.IconID);
            }
        }
        protected override string AssetName
        {
            get
            {
                return AssetPath.GetRuneIconAssetPath();
            }
        }
    }

    /// <summary>
    /// Shows the rune's already localized name as plain text.
    /// </summary>
    public class RuneNameController : BaseTextController
    {
        public IRuneModel Rune
        {
            set
            {
                SetText(value.LocalizedName);
            }
        }
    }

    /// <summary>
    /// Shows the rune type by passing its RuneTypeLK key to the base class's LocalizeText, unlike
    /// the name, which arrives already localized.
    /// </summary>
    public class RuneTypeController : BaseLocalizedTextController
    {
        public IRuneModel Rune
        {
            set
            {
                LocalizeText(value.RuneTypeLK);
            }
        }
    }
}
