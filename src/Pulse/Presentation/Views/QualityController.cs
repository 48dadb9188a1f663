/*
 * Applies a stored on/off quality setting to serialized lists of game objects, particle systems
 * and animators when the component wakes. Awake reads the level from PlayerPrefs under a key
 * chosen by the selection mode. ActivateHighQualityGameObjects then runs three coroutines in
 * sequence: game objects first, then particles, then animators. Each item is handled on its own
 * frame, so the work is spread over several frames. A stored 0, for instance, deactivates the
 * objects, clears and stops the particles and stops the animators.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views
{
    [ExecuteInEditMode]
    /// <summary>
    /// Unity component to control differents quality profiles
    /// </summary>
    public class QualityController : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] activableGameObjects;
        [SerializeField]
        private ParticleSystem[] activableParticles;
        [SerializeField]
        private Animator[] activableAnimations;
        
        /// <summary>
        /// DISABLED is 0 and ENABLED is 1; the stored int is compared against ENABLED, and any
        /// other value takes the disabled path.
        /// </summary>
        private enum HIGH_QUALITY_LEVEL { DISABLED, ENABLED };

        /// <summary>
        /// MANUAL and AUTO modes read separate PlayerPrefs keys, so each keeps its own stored
        /// level.
        /// </summary>
        private const string ManualQualityLevelKey  = "HIGH_QUALITY_LEVEL";
        private const string AutoBestQualityLevelKey= "AUTO_BEST_QUALITY_LEVEL";

        private int currentQualityLevel;

        private enum SELECTION_MODE { AUTO, MANUAL };

        [SerializeField] 
        private SELECTION_MODE currentSelectionMode = SELECTION_MODE.MANUAL;

        void Awake()
        {
            var selectionModeKey    = (currentSelectionMode == SELECTION_MODE.MANUAL)
                                    ?ManualQualityLevelKey  :AutoBestQualityLevelKey;
            
            // When the key is absent the level defaults to ENABLED, so everything is switched on.
            currentQualityLevel     = PlayerPrefs.GetInt(selectionModeKey, (int)HIGH_QUALITY_LEVEL.ENABLED);
            StartCoroutine(ActivateHighQualityGameObjects(currentQualityLevel));
        }

        IEnumerator ActivateHighQualityGameObjects(int currentQuality)
        {
            // Each step is awaited before the next starts, so particles change only after every
            // game object has been processed.
            yield return StartCoroutine(ActivateGameObjectsQualityLevel(currentQuality));
            yield return StartCoroutine(ActivateParticlesQualityLevel(currentQuality));
            yield return StartCoroutine(ActivateAnimationsQualityLevel(currentQuality));
        }

        /// <summary>
        /// With ENABLED each non-null object is activated, otherwise deactivated; a null entry
        /// still costs a frame because the yield sits outside the null check, so ten entries take
        /// about ten frames.
        /// </summary>
        IEnumerator ActivateGameObjectsQualityLevel(int currentQuality)
        {
            if (activableGameObjects.IsNullOrEmpty())                 
                yield break;

            int activableGameObjectsCount = activableGameObjects.Length;
            GameObject currentActivableGameObject = null;

            switch (currentQuality) {
                case (int)HIGH_QUALITY_LEVEL.ENABLED:
                    for(int i = 0; i < activableGameObjectsCount; i++)
                    {
                        currentActivableGameObject = activableGameObjects[i];
                        if(currentActivableGameObject!=null){
                            currentActivableGameObject.SetActive(true);
                        }
                        yield return 0;
                    }    
                    break;
                    
                default:
                    for(int i = 0; i < activableGameObjectsCount; i++)
                    {
                        currentActivableGameObject = activableGameObjects[i];
                        if(currentActivableGameObject!=null){
                            currentActivableGameObject.SetActive(false);
                        }
                        yield return 0;
                    }    
                    break;
            }
        }

        /// <summary>
        /// Animators are touched only on the disabled path, where each one is stopped; with ENABLED
        /// they are left as they are.
        /// </summary>
        IEnumerator ActivateAnimationsQualityLevel(int currentQuality)
        {
            if (activableAnimations.IsNullOrEmpty())
                yield break;

            Animator currentActivableAnimation = null;
            int activableAnimationsCount = activableAnimations.Length;

            switch (currentQuality) {
                case (int) HIGH_QUALITY_LEVEL.ENABLED:
                    break;

                default:
                    for(int i = 0; i < activableAnimationsCount; i++)
                    {
                        currentActivableAnimation = activableAnimations[i];
                        if(currentActivableAnimation!=null){
                            currentActivableAnimation.Stop();
                        }
                        yield return 0;
                    }    
                    break;
            }
        }

        /// <summary>
        /// Null entries are skipped with continue before the yield, so unlike in the game-object
        /// loop they cost no frame. On the disabled path, existing particles are cleared before
        /// stopping so none stay on screen.
        /// </summary>
        IEnumerator ActivateParticlesQualityLevel(int currentQuality)
        {
            if (activableParticles.IsNullOrEmpty())
                yield break;

            ParticleSystem currentActivableParticleSystem = null;
            int activableParticlesCount = activableParticles.Length;

            switch (currentQuality) {
                case (int)HIGH_QUALITY_LEVEL.ENABLED:
                    for(int i = 0; i < activableParticlesCount; i++)
                    {
                        currentActivableParticleSystem = activableParticles[i];
                        if (currentActivableParticleSystem == null)
                            continue;

                        currentActivableParticleSystem.Play();
                        yield return 0;
                    }    
                    break;

                default:
                    for(int i = 0; i < activableParticlesCount; i++)
                    {
                        currentActivableParticleSystem = activableParticles[i];
                        if (currentActivableParticleSystem == null)
                            continue;
                        
                        currentActivableParticleSystem.Clear();
                        currentActivableParticleSystem.Stop();
                        yield return 0;
                    }    
                    break;
            }
        }
    }
}
