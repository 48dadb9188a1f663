/*
 * Bobs a transform around a centre point, with an independent sine wave on each local axis. Awake
 * caches the transform and takes its starting local position as the centre. Enabling the component
 * starts an endlessly looping DOTween sequence whose only content is a callback that recomputes
 * the position. Disabling kills the sequence and snaps the transform back to the centre.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public class FloatingObject : MonoBehaviour
    {
        private Sequence currentSequence = null;
        private Transform cachedTransform = null;

        private Vector3 initialPosition = Vector3.zero;

        public Vector3 amplitude = Vector3.one;
        public Vector3 speed = Vector3.one;

        private void Awake()
        {
            cachedTransform = transform;

            SetNewInitialPosition(cachedTransform.localPosition);
        }

        /// <summary>
        /// A new centre takes effect on the next computed position and on the next StopFloating.
        /// </summary>
        public void SetNewInitialPosition(Vector3 newInitialPosition)
        {
            initialPosition = newInitialPosition;
        }

        private void OnEnable()
        {
            StartFloating();
        }

        private void OnDisable()
        {
            StopFloating();
        }

        /// <summary>
        /// Each axis is centre + amplitude * sin(speed * Time.time); with amplitude.y 0.5 and
        /// speed.y 2, y swings 0.5 either side of the centre once every π seconds. All three axes
        /// are overwritten.
        /// </summary>
        public void CalculateNewFloatingPosition()
        {
            var newPosition = cachedTransform.localPosition;

            newPosition.x = initialPosition.x + amplitude.x * Mathf.Sin(speed.x * Time.time);
            newPosition.y = initialPosition.y + amplitude.y * Mathf.Sin(speed.y * Time.time);
            newPosition.z = initialPosition.z + amplitude.z * Mathf.Sin(speed.z * Time.time);

            cachedTransform.localPosition = newPosition;
        }

        public void StartFloating()
        {
            // SetLoops(-1) repeats the callback-only sequence until StopFloating kills it.
            currentSequence = DOTween.Sequence()
                              .AppendCallback(() => { CalculateNewFloatingPosition(); })
                              .SetLoops(-1)
                              .Play();
        }

        /// <summary>
        /// Resetting to initialPosition leaves a stopped object at its centre rather than wherever
        /// the wave left it.
        /// </summary>
        public void StopFloating()
        {
            if (currentSequence != null)
            {
                currentSequence.Kill();
                currentSequence = null;
            }

            cachedTransform.localPosition = initialPosition;
        }
    }
}
