/*
 * Shakes the position of an assignable target transform using DOTween, and keeps only the latest
 * shake tween running.
 */
using UnityEngine;
using DG.Tweening;

namespace BridaFen.Pulse.App.UI
{
    public class Shaker : MonoBehaviour
    {
        [SerializeField] public Transform target;

        private Tweener currentTweener;

        public void SetTarget(Transform target)
        {
            this.target = target;
        }

        public void ShakeObject(float duration, float strenght, int vibrato, float randomness)
        {
            if (target == null)
            {
                return;
            }

            ClearPreviousTweener();
            currentTweener = target.DOShakePosition(duration, strenght, vibrato, randomness, false);
        }

        private void ClearPreviousTweener()
        {
            if (currentTweener != null)
            {
                // Kill(true) completes the running shake before killing it, so the new shake
                // starts from the previous tween's end state rather than from a mid-shake offset.
                currentTweener.Kill(true);
                currentTweener = null;
            }
        }
    }
}
