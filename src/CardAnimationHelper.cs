/*
 * Builds DOTween animations for moving card transforms between anchors and slots. The two
 * CreateEntranceAnimationSequence overloads return a sequence with an optional show phase followed
 * by a settle phase into a reference slot. CardFlipAnimation, CardSwitchAnimation and both
 * MoveUnit overloads are coroutines that build a sequence and yield until it completes. Flip and
 * switch animate the card's parent rather than the card itself, so whatever shares that parent
 * moves too. The entrance methods read battleTimes, so they rely on Start having already run.
 */
using System;
using System.Collections;
using BridaFen.Pulse;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Presentation.Views.Common;
using DG.Tweening;
using UnityEngine;

public class CardAnimationHelper : MonoBehaviour
{
    /// <summary>
    /// Cached from the singleton in Start; its ShowCardEntranceAnimation flag decides whether the
    /// entrance sequences include the show phase.
    /// </summary>
    private BattleAnimationTimes battleTimes;
    /// <summary>
    /// The getter below returns this same array, so changes a caller makes to its elements affect
    /// this component.
    /// </summary>
    [SerializeField] private Transform[] cardPositionsToAnimation;

    private void Start()
    {
        battleTimes = BattleAnimationTimes.Instance;
    }

    public Transform[] GetCardPositionsToAnimation()
    {
        return cardPositionsToAnimation;
    }

    public Sequence CreateEntranceAnimationSequence(Transform unitTransform, Transform showCardAnchor, Transform referenceTransform, float inAnimationDuration, float stayAnimationDuration, float outAnimationDuration,
        Ease inEase, Ease outEase)
    {
        var unitAnimationSequence = DOTween.Sequence();
        // Runs at time zero so the card and its children render on the reference slot's layer for
        // the whole animation.
        unitAnimationSequence.InsertCallback(0f, () => unitTransform.gameObject.SetLayerRecursively(referenceTransform.gameObject.layer));
        // Start time of the settle phase; it stays 0 when the show phase is off, so the card goes
        // straight to the slot.
        var duration = 0f;
        if (battleTimes.ShowCardEntranceAnimation)
        {
            unitAnimationSequence.InsertCallback(0f, () => unitTransform.SetParent(showCardAnchor));
            unitAnimationSequence.Insert(0f, unitTransform.DOMove(showCardAnchor.position, inAnimationDuration)
                .SetEase(inEase));
            unitAnimationSequence.Insert(0f, unitTransform.DOScale(Vector3.one, inAnimationDuration)
                .SetEase(inEase));
            // A zero-length rotation, so the card snaps to the anchor's orientation at once while
            // position and scale tween.
            unitAnimationSequence.Insert(0f, unitTransform.DORotate(showCardAnchor.rotation.eulerAngles, 0f)
                .SetEase(inEase));
            // The in tweens end at inAnimationDuration, so this pause runs from there; with in 0.3
            // and stay 0.5, the settle phase starts at 0.3 + 0.5 + 0.01 = 0.81.
            unitAnimationSequence.AppendInterval(stayAnimationDuration);
            duration += inAnimationDuration + stayAnimationDuration;
            unitAnimationSequence.AppendInterval(0.01f);
            duration += 0.01f;
        }
        
        // Reparenting at the settle time makes the following local move to zero end on the
        // reference slot's origin.
        unitAnimationSequence.InsertCallback(duration, () =>
        {
            unitTransform.SetParent(referenceTransform);
        });
        unitAnimationSequence.Insert(duration, unitTransform.DOLocalMove(Vector3.zero, outAnimationDuration)
            .SetEase(outEase));
        unitAnimationSequence.Insert(duration, unitTransform.DOScale(Vector3.one, outAnimationDuration)
            .SetEase(outEase));
        unitAnimationSequence.Insert(duration, unitTransform.DORotate(referenceTransform.rotation.eulerAngles, 0f)
            .SetEase(outEase));
        // After the settle finishes, clears any leftover rotation relative to the slot.
        unitAnimationSequence.InsertCallback(duration + outAnimationDuration, () =>
        {
            unitTransform.localRotation = Quaternion.identity;
        });
        // Total length is duration plus outAnimationDuration.
        return unitAnimationSequence;
    }

    /// <summary>
    /// The entrance toward a show position given as a point: the card moves there and stays, then
    /// settles into the reference slot.
    /// </summary>
    public Sequence CreateEntranceAnimationSequence(Transform unitTransform, Vector3 showCardPosition, Transform referenceTransform, float inAnimationDuration, float stayAnimationDuration, float outAnimationDuration,
        Ease inEase, Ease outEase)
    {
        var unitAnimationSequence = DOTween.Sequence();
        unitAnimationSequence.InsertCallback(0f, () => unitTransform.gameObject.SetLayerRecursively(referenceTransform.gameObject.layer));
        var duration = 0f;
        if (battleTimes.ShowCardEntranceAnimation)
        {
            unitAnimationSequence.Insert(0f, unitTransform.DOMove(showCardPosition, inAnimationDuration).SetEase(inEase));
            // No interval is appended here; inserting the settle tweens at this later time leaves
            // the card holding at the show point for stayAnimationDuration. Unlike the anchor
            // overload, there is no reparent to the show point, no scale or rotation, and no extra
            // 0.01 pause.
            duration = inAnimationDuration + stayAnimationDuration;
        }
        unitAnimationSequence.InsertCallback(duration, () => unitTransform.SetParent(referenceTransform));
        unitAnimationSequence.Insert(duration, unitTransform.DOLocalMove(Vector3.zero, outAnimationDuration).SetEase(outEase));
        return unitAnimationSequence;
    }

    public IEnumerator CardFlipAnimation(Transform unitTransform, Vector3 deltaRotation, float animationDuration, Ease ease)
    {
        // The rotation is applied to the parent, so the card turns together with its slot.
        var referenceTransform = unitTransform.parent;
        var unitAnimationSequence = DOTween.Sequence();
        // LocalAxisAdd adds deltaRotation to the current local rotation instead of setting an
        // absolute angle.
        unitAnimationSequence.Insert(0f, referenceTransform.DORotate(deltaRotation, animationDuration, RotateMode.LocalAxisAdd));
        // The ease is set on the whole sequence rather than on the inner tween.
        unitAnimationSequence.SetEase(ease);
        yield return unitAnimationSequence.WaitForCompletion();
    }

    public IEnumerator CardSwitchAnimation(Transform unitTransform, Vector3 deltaPosition, float animationDuration, Ease ease)
    {
        // A zero duration returns at once and the parent does not move.
        if (animationDuration == 0f)
        {
            yield break;
        }

        var referenceTransform = unitTransform.parent;
        // The target is relative to the parent's current local position.
        var finalPosition = referenceTransform.localPosition + deltaPosition;
        const int loopsForAnimation = 2;
        // The total time is split across the two yoyo loops: 0.6 gives 0.3 out and 0.3 back,
        // ending where the parent started.
        animationDuration /= loopsForAnimation;
        var unitAnimationSequence = DOTween.Sequence();
        unitAnimationSequence.Insert(0f, referenceTransform.DOLocalMove(finalPosition, animationDuration).SetLoops(loopsForAnimation, LoopType.Yoyo).SetEase(ease));
        yield return unitAnimationSequence.WaitForCompletion();
    }

    public IEnumerator MoveUnit(Transform unitTransform, Transform spotTransform, float animationDuration, Ease easeType = Ease.Linear, Action callback = null, bool worldPositionStays = true)
    {
        // With worldPositionStays true the card keeps its on-screen position and tweens from
        // there; with false it keeps its old local values under the new parent, so it may jump
        // before tweening.
        unitTransform.SetParent(spotTransform, worldPositionStays);
        unitTransform.gameObject.SetLayerRecursively(spotTransform.gameObject.layer);
        var unitAnimationSequence = DOTween.Sequence();
        unitAnimationSequence.Insert(0f, unitTransform.DOLocalMove(Vector3.zero, animationDuration)
            .SetEase(easeType));
        unitAnimationSequence.Insert(0f, unitTransform.DOScale(Vector3.one, animationDuration));
        // Tweens toward the spot's world rotation while position and scale settle to the spot's
        // origin and unit scale.
        unitAnimationSequence.Insert(0f, unitTransform.DORotate(spotTransform.eulerAngles, animationDuration));
        yield return unitAnimationSequence.WaitForCompletion();
        // The callback runs only after the sequence completes.
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// The target is in the current parent's local space; this overload does not reparent the card
    /// or change its layer.
    /// </summary>
    public IEnumerator MoveUnit(Transform unitTransform, Vector3 targetPosition, float animationDuration, Ease easeType = Ease.Linear, Action callback = null)
    {
        var unitAnimationSequence = DOTween.Sequence();
        unitAnimationSequence.Insert(0f, unitTransform.DOLocalMove(targetPosition, animationDuration)
            .SetEase(easeType));
        yield return unitAnimationSequence.WaitForCompletion();
        if (callback != null)
        {
            callback();
        }
    }
}
