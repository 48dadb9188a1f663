/*
 * Shows a sudden-death banner: it starts hidden, and PlayAnimation plays its sound effect, scales
 * the object from zero up to the scale recorded in the base Awake, holds it, scales it back to
 * zero and hides it when the DOTween sequence completes. The coroutine returns only after the
 * sequence finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using DG.Tweening;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.App.Battle
{
  public class SuddenDeathController : BaseUIAnimationController
  {
    protected override void Awake()
    {
      base.Awake();
      gameObject.SetActive(false);
    }

    public override IEnumerator PlayAnimation()
    {
      // Starts from zero so the first tween grows the banner into view.
      transform.localScale = Vector3.zero;
      gameObject.SetActive(true);
      AudioTrigger.Sudden_Death.PlaySfx();

      Sequence animationSequence = BuildAnimationSequence();
      animationSequence.Play();

      yield return animationSequence.WaitForCompletion();
    }

    Sequence BuildAnimationSequence()
    {
      Sequence sequence = DOTween.Sequence();

      sequence.Append(transform.DOScale(initialLocalScale,
                                          BattleAnimationTimes.Instance.SuddenDeath_ScaleUp_AnimationDuration)
                                        .SetEase(BattleAnimationTimes.Instance.SuddenDeath_ScaleUp_Ease));
      // Holds at full scale between the grow and shrink steps.
      sequence.AppendInterval(BattleAnimationTimes.Instance.SuddenDeath_ShowOff_AnimationDuration);
      sequence.Append(transform.DOScale(Vector3.zero, BattleAnimationTimes.Instance.SuddenDeath_ScaleDown_AnimationDuration)
                                        .SetEase(BattleAnimationTimes.Instance.SuddenDeath_ScaleDown_Ease));

      sequence.OnComplete(() => { gameObject.SetActive(false); });

      return sequence;
    }
  }
}
