/*
 * Fills the affinity and class bars from two lists of values, then slides the content vertically
 * by yMovement over tweenDuration.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Presentation.Views.Utils;
using DG.Tweening;
using UnityEngine;

public class DeckBalancePopupView : MonoBehaviour
{
    [SerializeField]
    private float yMovement;

    [SerializeField]
    private RectTransform content;

    [SerializeField]
    private PercentageScaledBars affinityBars;

    [SerializeField]
    private PercentageScaledBars classBars;

    [SerializeField]
    private float tweenDuration = 0.2f;

    public void Initialize(List<float> affinityValues, List<float> classValues)
    {
        affinityBars.Init(affinityValues);
        classBars.Init(classValues);
        // The move is relative to the current y, so each call to Initialize shifts the content
        // again.
        content.DOLocalMoveY(content.localPosition.y + yMovement, tweenDuration);
    }
}
