/*
 * Shows one character in battle by combining a BattleCardStatsView for battle stats with a nested
 * BaseCardController for the card art. UpdateCharacter picks high or low card resolution from a
 * local-storage setting. When the cached character differs, it fetches the full character through
 * the injected ICharacterService. It then updates both the nested card and the stats view. HP,
 * buff, skill-counter and mulligan calls go straight to the stats view, and Awake hides the rarity
 * display of the nested card.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
    using System.Collections.Generic;
    using ControllerModels;
    using Domain.BattleModule;
    using Domain.GamerModule.Constants;
    using Domain.Models;
    using Presentation.Views.GamerViewModule;
    using Domain.Services;
    using UnityEngine;

    public class BattleCardController : AbstractCardController<BattleCardControllerModel, IGamerBattleCharacter>
    {
        [SerializeField]
        private BattleCardStatsView battleCardView;
        [SerializeField] private BaseCardController baseCardController;
        [SerializeField] private Canvas _canvasUI;
        /// <summary>
        /// Cached full character for the current battle character; it is fetched again only when
        /// its Id differs from the battle character's CharId.
        /// </summary>
        private ICharacter characterModel;

        private BattleCardStates cardState;

        [Zenject.Inject]
        private ICharacterService _characterService;
        [Zenject.Inject]
        private BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService _localStorageService;

        public BattleCardController()
        {
        }

        public BattleCardStates CardState
        {
            get { return this.cardState; }

            set { this.cardState = value; }
        }

        private void Awake()
        {
            // Runs before any data is assigned, so battle cards start with rarity hidden.
            baseCardController.SetRarityActive(false);
        }
        

        public long CharacterId
        {
            get
            {
                // Returns 0 while no battle character is set.
                long charId = 0L;
                if (CharacterModel != null)
                {
                    charId = CharacterModel.CharId;
                }
                return charId;
            }
        }

        public override bool IsLoaded
        {
            get { return this.baseCardController.IsLoaded; }
        }

        public override void Initialize(BattleCardControllerModel dataModel)
        {
            this.UpdateCharacter(dataModel.characterStats, dataModel.isLeader);
            // Reassigns the canvas camera to the current main camera each time data is assigned.
            _canvasUI.worldCamera = Camera.main;
        }

        public override void ClearData()
        {
            this.CharacterModel = null;

            this.baseCardController.ClearData();
            this.battleCardView.ClearData();
        }

        public override void UpdateCharacter(IGamerBattleCharacter gamerBattleCharacter, bool isLeader = false,
            bool isEnemy = false)
        {
            this.baseCardController.AssetType = AssetType;
            // Read on every update, with 1 as the default when nothing is stored. A stored 1 or no
            // value gives High_Res; any other value gives Low_Res.
            CharacterConstants.CardResolution assetResolution = _localStorageService.GetInt("AUTO_BEST_QUALITY_LEVEL",1) == 1 ? 
                CharacterConstants.CardResolution.High_Res : CharacterConstants.CardResolution.Low_Res;
            this.baseCardController.AssetResolution = assetResolution;
            // Low resolution also turns off the face representation, while high resolution leaves
            // the earlier UseFace setting as it was.
            if(assetResolution == CharacterConstants.CardResolution.Low_Res)
                this.baseCardController.UseFace(false);


            // gamerBattleCharacter is dereferenced below without a check, so callers must pass a
            // non-null value.
            this.CharacterModel = gamerBattleCharacter;

            if (characterModel == null || characterModel.Id != gamerBattleCharacter.CharId)
            {
                characterModel = _characterService.GetCharacterById(gamerBattleCharacter.CharId);
            }
            
            // Hides the whole card when there is no character, but the steps below still run on
            // the hidden object.
            this.gameObject.SetActive(gamerBattleCharacter.Character != null);
            
            baseCardController.SetBackgroundBannerState(true);

            // The nested card receives gamerBattleCharacter.Character, while the stats view also
            // receives the character fetched from the service.
            baseCardController.UpdateCharacter(gamerBattleCharacter.Character);

            this.battleCardView.UpdateView(gamerBattleCharacter, characterModel);
        }

        public void UpdateHp(int currentHp, int maxHp)
        {
            battleCardView.UpdateHP(currentHp, maxHp);
        }

        public void UpdateBuffs(Dictionary<string, IBuffEffectData> currentBuffs)
        {
            // Passes the current battle character along with the buffs to the view.
            this.battleCardView.UpdateBuffs(CharacterModel, currentBuffs);
        }

        public void IncreaseSkillCounter(int increaseAmount, bool isEnemy)
        {
            if (battleCardView != null)
            {
                battleCardView.IncreaseSkillCounter(increaseAmount, isEnemy);
            }
        }

        public void SetMulliganViewState(bool mulliganViewState)
        {
            this.battleCardView.SetMulliganViewState(mulliganViewState);
        }

        public void ShowFaceRepresentation(bool show)
        {
            baseCardController.ShowFaceRepresentation(show);
        }

        private bool DependenciesInjected()
        {
            return this._characterService != null;
        }
    }
}
