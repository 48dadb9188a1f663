/*
 * Shows a wave-transition cut-in: SetCurrentWaveText writes the wave as a fraction and plays a
 * sound chosen by whether it is the final wave, and PlayAnimation then scales the object up from
 * zero, holds it, scales it down and hides it when the DOTween sequence completes. The object
 * stays hidden from Awake until PlayAnimation activates it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using DG.Tweening;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.App.Battle
{
  public class WaveTransitionCutinController : BaseUIAnimationController
  {
    /// <summary>
    /// Must be assigned before SetCurrentWaveText, which writes to it without a null check.
    /// </summary>
    public NumberTextController waveCountText;

    protected override void Awake()
    {
      base.Awake();
      gameObject.SetActive(false);
    }

    public void SetCurrentWaveText(int currentWave, int totalWaves)
    {
      waveCountText.SetFraction(currentWave, totalWaves);
      // The sound plays here, when the text is set, not in PlayAnimation; for example wave 3 of 3
      // picks the last-wave trigger, while wave 2 of 3 picks the other one.
      PlayWaveSound(currentWave == totalWaves);
    }

    public override IEnumerator PlayAnimation()
    {
      transform.localScale = Vector3.zero;
      gameObject.SetActive(true);

      Sequence animationSequence = BuildAnimationSequence();
      animationSequence.Play();

      yield return animationSequence.WaitForCompletion();
    }

    Sequence BuildAnimationSequence()
    {
      Sequence sequence = DOTween.Sequence();

      sequence.Append(transform.DOScale(initialLocalScale,
                                          BattleAnimationTimes.Instance.WaveTransitionEffect_ScaleUp_AnimationDuration)
                                        .SetEase(BattleAnimationTimes.Instance.WaveTransitionEffect_ScaleUp_Ease));
      sequence.AppendInterval(BattleAnimationTimes.Instance.WaveTransitionEffect_ShowOff_AnimationDuration);
      sequence.Append(transform.DOScale(Vector3.zero, BattleAnimationTimes.Instance.WaveTransitionEffect_ScaleDown_AnimationDuration)
                                        .SetEase(BattleAnimationTimes.Instance.WaveTransitionEffect_ScaleDown_Ease));

      sequence.OnComplete(() => { gameObject.SetActive(false); });

      return sequence;
    }

    void PlayWaveSound(bool isLastWave)
    {
      var triggerSfx = isLastWave ? AudioTrigger.Wave_count_2_2 : AudioTrigger.Wave_count_1_2;

      triggerSfx.PlaySfx();
    }
  }
}
