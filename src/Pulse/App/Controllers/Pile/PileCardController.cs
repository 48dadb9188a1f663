/*
 * Places one card of a stacked pile and animates it with DOTween. PileCardModel holds the layout
 * the card reads: shuffle and draw anchors, per-slot rotation, y and z offsets, and the slot
 * count. The card's slot index drives its computed rotation and position. MoveToNextPosition
 * shifts a card up one slot, and DrawCard moves the slot-0 card to the draw anchor and then places
 * it in the last slot.
 */
using System;
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.App.Battle.AnimationTimes;

using DG.Tweening;

namespace BridaFen.Pulse.App.Controllers.Pile {
  public class PileCardModel {
    public Transform sufflePosition;
    public Transform drawPosition;

    public float initialRotation;
    public float rotationDelta;

    public float firstCardYOffset;
    public float nextCardYOffset;

    public float zOffset;

    public int pileViewSlotsSize;

    public int index;
  }

  public class PileCardController : MonoBehaviour {
    [SerializeField]
    Transform battleUnitContainer;
    [SerializeField]
    GameObject spriteContainer;

    int currentIndex;
    public int CurrentIndex { get { return currentIndex; } set { currentIndex = value; } }

    public bool SpriteVisible { get { return spriteContainer.activeInHierarchy; } set { spriteContainer.SetActive(value); } }

    PileController controller;
    GameObject child;

    PileCardModel model;

    /// <summary>
    /// Must be called before any move, because the position helpers read the model.
    /// </summary>
    public void Init(PileCardModel model) {
      this.model = model;

      currentIndex = model.index;
    }

    /// <summary>
    /// A negative index skips the animation. The callback runs right away and does not wait for the
    /// tween to end.
    /// </summary>
    public void MoveToPosition(float animationDuration = 0.25f, Action cb = null) {
      if(currentIndex >= 0) {
        StartCoroutine(AnimateCard(animationDuration, GetCardRotation(), GetCardPosition()));
      }

      if(cb != null) {
        cb();
      }
    }

    public void MoveToOrigin(float animationDuration, Action cb = null) {
      if(currentIndex >= 0) {
        Vector3 origin = Vector3.zero;
        Vector3 rotation = Vector3.zero;

        StartCoroutine(AnimateCard(animationDuration, rotation, origin));
      }

      if(cb != null) {
        cb();
      }
    }

    public void MoveToNextPosition(Action cb = null) {
      // A card already at slot 0 stays where it is, and its callback is not called.
      if(currentIndex > 0) {
        --currentIndex;

        MoveToPosition(BattleAnimationTimes.Instance.Common_Half_Second, cb);
      }
    }

    public void MoveToShufflePosition(float animationDuration = 0.25f) {
      StartCoroutine(AnimateCard(animationDuration, Vector3.zero, GetCardShufflePosition()));
    }

    public void DrawCard(Action cb = null) {
      // Only the top card, at slot 0, can be drawn.
      if(currentIndex == 0) {
        StartCoroutine(DrawCardSequence(cb));
      }
    }

    IEnumerator DrawCardSequence(Action cb = null) {
      Vector3 rotation = Vector3.zero;
      Vector3 drawPosition = model.drawPosition.localPosition;

      yield return StartCoroutine(AnimateCard(BattleAnimationTimes.Instance.Common_Half_Second, rotation, drawPosition));

      // After reaching the draw anchor the card snaps to the last slot. For example, with 5 slots
      // it goes to index 4 with that slot's rotation and offsets.
      currentIndex = model.pileViewSlotsSize - 1;
      transform.localPosition = GetCardPosition();
      transform.localRotation = Quaternion.Euler(GetCardRotation());

      if(cb != null) {
        cb();
      }
    }

    /// <summary>
    /// The move and the rotation run in parallel over the same duration, and the coroutine resumes
    /// when the sequence finishes.
    /// </summary>
    IEnumerator AnimateCard(float duration, Vector3 rotation, Vector3 drawPosition) {
      Sequence sequence = DOTween.Sequence();
      sequence.Append(transform.DOLocalMove(drawPosition, duration));
      sequence.Insert(0f, transform.DOLocalRotate(rotation, duration));

      yield return sequence.WaitForCompletion();
    }

    Vector3 GetCardRotation() {
      // For example, an initial rotation of 2, a delta of 1.5 and index 3 give 6.5 degrees about
      // z.
      float newZRotation = model.initialRotation + currentIndex * model.rotationDelta;
      return new Vector3(0, 0, newZRotation);
    }

    Vector3 GetCardPosition() {
      float newYPosition = 0.0f;

      // Slot 0 uses its own y offset, and the other slots step down by nextCardYOffset: index 2
      // with 10 gives -20. Z grows by zOffset per slot.
      if(currentIndex == 0) {
        newYPosition = model.firstCardYOffset;
      } else {
        newYPosition = -currentIndex * model.nextCardYOffset;
      }

      float newZPosition = currentIndex * model.zOffset;

      return new Vector3(0, newYPosition, newZPosition);
    }

    Vector3 GetCardShufflePosition() {
      return model.sufflePosition.localPosition;
    }
  }
}
