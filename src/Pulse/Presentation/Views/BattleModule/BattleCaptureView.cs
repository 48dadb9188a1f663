/*
 * Drives the capture effects in battle: two particle systems, one for capture and one for a
 * successful capture, plus a delayed camera shake. Awake forces both systems off. Later calls to
 * disable them stop emission and wait for the existing particles to finish before deactivating.
 * Enabling the capture also starts the shake after Capture_ShakeCamera_AnimationDelay. The
 * position transforms are only exposed for other code to use.
 */
using DG.Tweening;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.BattleModule
{
    public class BattleCaptureView : MonoBehaviour
    {
        #region Inspector Fields

        [SerializeField]
        private Transform cameraTransform;

        [SerializeField]
        private Transform capturePosition;

        [SerializeField]
        private Transform captureInitialPosition;

        [SerializeField]
        private Transform captureSuccessInitialPosition;

        [SerializeField]
        private Transform captureSuccessFinalPosition;

        [SerializeField]
        private ParticleSystem captureParticle;

        [SerializeField]
        private ParticleSystem captureSuccesParticle;

        #endregion

        #region Properties

        public Transform CapturePosition
        {
            get
            {
                return capturePosition;
            }
        }

        public Transform CaptureInitialPosition
        {
            get
            {
                return captureInitialPosition;
            }
        }

        public Transform CaptureSuccessInitialPosition
        {
            get
            {
                return captureSuccessInitialPosition;
            }
        }

        public Transform CaptureSuccessFinalPosition
        {
            get
            {
                return captureSuccessFinalPosition;
            }
        }

        #endregion

        #region Monobehaviour Methods

        private void Awake()
        {
            // Forced, so both systems are stopped and inactive at once, before any capture call.
            EnableParticles(captureParticle, false, true);
            EnableParticles(captureSuccesParticle, false, true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Enabling only activates the object. A non-forced disable goes through StopParticles, and
        /// a forced one stops and deactivates in the same frame.
        /// </summary>
        private void EnableParticles(ParticleSystem particles, bool enabled, bool forced)
        {
            if (enabled)
            {
                particles.gameObject.SetActive(true);
            }

            else
            {
                if (!forced)
                {
                    StartCoroutine(StopParticles(particles));
                }
                else
                {
                    particles.Stop();
                    particles.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Stops emission, then polls each frame until isPlaying turns false, so live particles
        /// fade out before the object is deactivated.
        /// </summary>
        private IEnumerator StopParticles(ParticleSystem particles)
        {
            particles.Stop();
                
            while (particles.isPlaying)
            {
                yield return null;
            }

            particles.gameObject.SetActive(false);
        }

        private IEnumerator ShakeCameraForCapture()
        {
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Capture_ShakeCamera_AnimationDelay);
            // DOShakePosition with strength 1, vibrato 10, randomness 90 and no snapping.
            cameraTransform.DOShakePosition(BattleAnimationTimes.Instance.Capture_ShakeCamera_AnimationDuration, 1f, 10, 90f, false);
        }

        #endregion

        #region Public Methods

        public void EnableCapture(bool enabled)
        {
            EnableParticles(captureParticle, enabled, false);

            // Disabling starts no shake and does not stop one already running.
            if (enabled)
            {
                StartCoroutine(ShakeCameraForCapture());
            }
        }

        public void EnableCaptureSuccess(bool enabled)
        {
            EnableParticles(captureSuccesParticle, enabled, false);
        }

        public void EnableCaptureFail(bool enabled)
        {
        }

        /// <summary>
        /// Toggles the object of the success final position transform.
        /// </summary>
        public void SetCaptureContainerVisible(bool visible)
        {
            captureSuccessFinalPosition.gameObject.SetActive(visible);
        }

        #endregion
    }
}
