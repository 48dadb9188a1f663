/*
 * Plays a skill level-up popup: SetupData stores the new level, max level and strategy, and
 * PlayAnimation shows them while a DOTween sequence scales the panel up from zero and fades the
 * background in, holds, then scales down and fades out. The tutorial phase SPELL_LEVEL_UP is
 * entered before the animation and exited once it completes. SetupData must run before
 * PlayAnimation, since the labels and sprite are filled when the sequence is built.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using DG.Tweening;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using Zenject;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Battle
{
  public class SkillLevelUpController : BaseUIAnimationController
  {
    [SerializeField]
    SkillStrategyDynamicSpriteController skillStrategySpriteController;

    [SerializeField]
    ExtendedTextController currentSkillLevelLabel;

    [SerializeField]
    ExtendedTextController maxSkillLevelLabel;

    [SerializeField]
    Transform transformToScale;

    [SerializeField]
    Image backgroundSprite;

    [SerializeField]
    float maxAlphaValueInFade = 0.75f;

    int skillNewLevel;
    int skillMaxLevel;
    CharacterConstants.SkillStrategy skillStrategy;

    [Inject]
    ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

    /// <summary>
    /// Requests injection when the field is still unset, then returns whatever it holds.
    /// </summary>
    private ITutorialBattlePhaseDispatchService TutorialBattlePhaseDispatchService
    {
      get
      {
        if (_tutorialBattlePhaseDispatchService == null)
        {
          this.Inject();
        }
        return _tutorialBattlePhaseDispatchService;
      }
    }

    protected override void Awake()
    {
      base.Awake();
      // Starts hidden; PlayAnimation activates it and the sequence's completion callback hides it
      // again.
      gameObject.SetActive(false);
    }

    public void SetupData(int skillNewLevel, int skillMaxLevel, CharacterConstants.SkillStrategy skillStrategy)
    {
      this.skillNewLevel = skillNewLevel;
      this.skillMaxLevel = skillMaxLevel;
      this.skillStrategy = skillStrategy;
    }

    public override IEnumerator PlayAnimation()
    {
      TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.SPELL_LEVEL_UP);
      // Scale and alpha start at zero so the tweens grow to the scale recorded in Awake and fade
      // to maxAlphaValueInFade, 0.75 by default.
      transformToScale.localScale = Vector3.zero;
      backgroundSprite.SetAlpha(0f);
      gameObject.SetActive(true);
      AudioTrigger.Skill_level_up.PlaySfx();
      Sequence animationSequence = BuildAnimationSequence();
      animationSequence.Play();

      yield return animationSequence.WaitForCompletion();
      TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.SPELL_LEVEL_UP);
    }

    Sequence BuildAnimationSequence()
    {
      if (skillStrategySpriteController != null)
      {
        skillStrategySpriteController.SetSkillStrategyDynamicSprite((int)skillStrategy);
      }

      if (currentSkillLevelLabel != null)
      {
        currentSkillLevelLabel.Value = skillNewLevel.ToString();
      }

      if (maxSkillLevelLabel != null)
      {
        maxSkillLevelLabel.Value = skillMaxLevel.ToString();
      }

      Sequence sequence = DOTween.Sequence();
      // Without both references only the completion callback is attached, so nothing scales or
      // fades.
      if (transformToScale != null && backgroundSprite != null)
      {
        sequence.Append(transformToScale.DOScale(initialLocalScale,
                                            BattleAnimationTimes.Instance.SkillLevelUp_ScaleUp_AnimationDuration)
                                          .SetEase(BattleAnimationTimes.Instance.SkillLevelUp_ScaleUp_Ease));
        // Join runs the fade alongside the preceding scale-up, over the same duration.
        sequence.Join(backgroundSprite.DOFade(maxAlphaValueInFade,
                                            BattleAnimationTimes.Instance.SkillLevelUp_ScaleUp_AnimationDuration));
        sequence.AppendInterval(BattleAnimationTimes.Instance.SkillLevelUp_ShowOff_AnimationDuration);
        sequence.Append(transformToScale.DOScale(Vector3.zero, BattleAnimationTimes.Instance.SkillLevelUp_ScaleDown_AnimationDuration)
                                          .SetEase(BattleAnimationTimes.Instance.SkillLevelUp_ScaleDown_Ease));
        // The fade-out reuses the scale-up duration rather than the scale-down one, so the fade
        // and the shrink can end at different times.
        sequence.Join(backgroundSprite.DOFade(0f,
                                            BattleAnimationTimes.Instance.SkillLevelUp_ScaleUp_AnimationDuration));
      }

      // Deactivates the popup once every step has finished.
      sequence.OnComplete(() => { gameObject.SetActive(false); });

      return sequence;
    }
  }
}
