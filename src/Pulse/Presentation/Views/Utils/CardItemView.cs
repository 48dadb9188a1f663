/*
 * Base scroller cell that fills a card view for one character. Subclasses supply the character id,
 * the quantity and whether to show the profile stats. Initialize must run before
 * ConfigureCharacter because that step needs the injected services. The profile path shows fusion
 * data and the new-card mark. The other path shows max-level stats with both hidden. Both paths
 * store currentCard, which then drives the card visual.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using CharacterConstants = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
  public abstract class CardItemView : EnhancedScrollerCellView
  {
    [Inject]
    private ICharacterService _characterService;

    [Inject]
    private ILocalizationService _localizationService;

    [SerializeField]
    private Text cardName;

    [SerializeField]
    private BaseCardController cardController;

    [SerializeField]
    private Text skillName;

    [SerializeField]
    private Text skillDescription;

    [SerializeField]
    private GameObject newCardMark;

    [SerializeField]
    private CardAttributesDisplayView cardAttributes;

    [SerializeField]
    private GameObject fusedGroup;

    [SerializeField]
    private Text currentFusedLevel;

    [SerializeField]
    private Text fusedLabel;

    [SerializeField]
    private CharacterConstants.CharacterAssetType assetType = CharacterConstants.CharacterAssetType.Portrait;

    [SerializeField]
    private CharacterConstants.CardResolution assetResolution;

    /// <summary>
    /// Set by SetCharacterProfile and read by SetupCardVisual, so the profile has to be set before
    /// the visual is updated.
    /// </summary>
    protected ICharacterProfileStats currentCard;

    protected abstract bool ShowCharacterProfile { get; }

    private bool initialized = false;

    protected void Initialize()
    {
      if (initialized == false)
      {
        this.initialized = true;
        this.gameObject.Inject();
      }
    }

    /// <summary>
    /// An id of -1 means there is nothing to show, and ConfigureCharacter returns without changing
    /// the UI.
    /// </summary>
    protected abstract long GetCharacterId();

    protected void ConfigureCharacter()
    {
      var characterId = GetCharacterId();
      if (characterId == -1) return;
      SetupUI(_characterService.GetCharacterById(characterId));

    }

    protected abstract int GetQuantity();

    /// <summary>
    /// The fused label is reset to its localized base text on every call, so a quantity suffix from
    /// an earlier call does not pile up.
    /// </summary>
    private void SetupUI(ICharacter character)
    {
      var quantity = GetQuantity();
      if(fusedGroup != null)
        fusedLabel.text = _localizationService.GetStringForKey("ui_fusion_stats");

      if (ShowCharacterProfile)
        SetCharacter(_characterService.GetCharacterProfileStatsById(character.Id), quantity);
      else
        SetCharacter(character);

      cardController.GreyOutCard(false);
      SetupCardVisual();
    }

    /// <summary>
    /// Fusion is zero-based. For example, Fusion 2 with quantity 3 shows level "3", appends " x3"
    /// to the label and shows the fused group. It also shows the new mark when IsNewLabelVisible
    /// allows it, because 2+1 equals 3.
    /// </summary>
    private void SetCharacter(ICharacterProfileStats characterProfileStats, int quantity)
    {
      SetCharacterProfile(characterProfileStats);
      if (fusedGroup != null)
      {
        if(quantity > 1)
          fusedLabel.text = fusedLabel.text + " x" + quantity;
        currentFusedLevel.text = (characterProfileStats.Fusion + 1).ToString();
        fusedGroup.SetActive(characterProfileStats.Fusion > 0);
      }
      if (newCardMark != null)
      {
        newCardMark.SetActive(IsNewLabelVisible() && characterProfileStats.Fusion + 1 == quantity);
      }
    }

    /// <summary>
    /// Shows the character's max-level stats and hides the fusion and new-card parts, which belong
    /// only to owned-profile display.
    /// </summary>
    private void SetCharacter(ICharacter character)
    {
      SetCharacterProfile(_characterService.GetMaxLevelCharacter(character.Id));
      if (fusedGroup != null)
      {
        fusedGroup.SetActive(false);
      }
      if(newCardMark != null)
      {
        newCardMark.SetActive(false);
      }

    }

    /// <summary>
    /// Subclasses can override this to suppress the new-card mark. The mark still needs the
    /// fusion-quantity match as well.
    /// </summary>
    protected virtual bool IsNewLabelVisible()
    {
      return true;
    }

    private void SetCharacterProfile(ICharacterProfileStats characterProfileStats)
    {
      currentCard = characterProfileStats;

      cardName.text = characterProfileStats.LocalizedName;

      var activeSkill = characterProfileStats.ActiveSkill;
      skillName.text = activeSkill.LocalizedName;
      skillDescription.text = activeSkill.GetLocalizedDescriptionWithLevelAndCharacter(characterProfileStats.ActiveSkillLevel, characterProfileStats);

      cardAttributes.Init(characterProfileStats);
    }

    private void SetupCardVisual()
    {
      cardController.AssetType = assetType;
      cardController.AssetResolution = assetResolution;
      cardController.ShowOpacity(false);
      cardController.UpdateCharacter(currentCard, false);
    }
  }
}
