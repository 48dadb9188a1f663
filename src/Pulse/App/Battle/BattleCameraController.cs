/*
 * Moves a camera transform to match the position and rotation of a reference transform: one for
 * the mulligan phase, one for player selection, or a slot looked up on the board. Each public
 * method picks a target, then takes a duration and an ease from the shared BattleAnimationTimes
 * singleton. It hands these to Move, which tweens the camera and calls an optional callback once
 * the tween finishes.
 */
using System;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleCameraController : MonoBehaviour
    {
        [SerializeField]
        private Transform cameraTransform;
        [SerializeField]
        private Transform mulliganPhaseTransform;
        [SerializeField]
        private Transform selectionPhaseTransform;

        public void MoveCameraToMulliganPosition(Action cb = null)
        {
            Move(mulliganPhaseTransform, AnimationTimes.BattleAnimationTimes.Instance.Mulligan_CameraToMulliganPhasePosition_AnimationDuration, AnimationTimes.BattleAnimationTimes.Instance.Mulligan_CameraToMulliganPhasePosition_Ease, cb);
        }

        public void MoveCameraToPlayerSelectionPosition(Action cb = null)
        {
            // The cb argument is passed to Move and called when the move completes.
            Move(selectionPhaseTransform, AnimationTimes.BattleAnimationTimes.Instance.PlayerSelection_CameraToPlayerSelectionPhasePosition_AnimationDuration, AnimationTimes.BattleAnimationTimes.Instance.PlayerSelection_CameraToPlayerSelectionPhasePosition_Ease, cb);
        }
        
        public void MoveCameraToSlotPosition(SlotController slotController, int characterIndexInBoard, int teamType, Action cb = null)
        {
	        var slotData = slotController.GetSlotByIndex(characterIndexInBoard);
	        
			// Looks up the slot a second time through the index stored in the first result.
			// teamType is not used.
			var referenceTransform = slotController.GetSlotByIndex(slotData.Index).SlotTransform;
			Move(referenceTransform, AnimationTimes.BattleAnimationTimes.Instance.Battle_CameraToBattleSlotPosition_AnimationDuration, AnimationTimes.BattleAnimationTimes.Instance.Battle_CameraToBattleSlotPosition_Ease, cb);
        }

        /// <summary>
        /// Builds a DOTween sequence: the rotation tween is appended and the move tween joined at
        /// the same start, so both run in parallel over animationDuration and end together. The
        /// ease is set on the whole sequence, not on each tween. cb may be null, in which case
        /// completion does nothing.
        /// </summary>
        private void Move(Transform referenceTransform, float animationDuration, Ease easeType, Action cb = null)
        {
            Sequence seq = DOTween.Sequence();

            seq.Append(cameraTransform.DORotate(referenceTransform.rotation.eulerAngles, animationDuration));
            seq.Join(cameraTransform.DOMove(referenceTransform.position, animationDuration));

            seq.SetEase(easeType);
            
            seq.OnComplete(() =>
            {
                if (cb != null)
                    cb();
            });
        }
    }
}
