/*
 * After timeToDestroy seconds, it deactivates objectToDestroy or this GameObject; with
 * destroyWhenDisabled set, it also does this on disable once started. If a battle animation
 * service was injected, the object is then registered back under its name without the (Clone)
 * suffix.
 */
using System.Collections;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{    
    /// <summary>
    /// Deactivate a GameObject after a specified time and return it to the VFX cache
    /// </summary>
    public class AutoDestructWithTime : MonoBehaviour
    {
        private IBattleAnimationService battleAnimationService;
        
        [Range(0f, 5f)]
        public float timeToDestroy;
        public bool destroyWhenDisabled;

        [SerializeField]
        GameObject objectToDestroy = default;
        bool initialized;
        
        GameObject target;

        public IEnumerator Start ()
        {
            // The target is chosen here, and OnDisable checks initialized, so target is never read
            // before it is set.
            target = objectToDestroy != null ? objectToDestroy : gameObject;
            initialized = true;
            yield return new WaitForSeconds(timeToDestroy);
            ReturnObjectToCache();
        }

        public void InjectBattleAnimationService(IBattleAnimationService battleAnimationService)
        {
            this.battleAnimationService = battleAnimationService;
        }

        void OnDisable ()
        {
            if(destroyWhenDisabled && initialized)
            {
                ReturnObjectToCache();
            }
        }
        
        void ReturnObjectToCache()
        {                                                 
            target.SetActive(false);
            // Removes the suffix Unity adds to instantiated copies; for example, "Spark(Clone)"
            // becomes "Spark".
            var itemName = target.name.Replace("(Clone)", string.Empty);

            // Without a call to InjectBattleAnimationService, the object is only deactivated.
            if (battleAnimationService != null)
            {
                battleAnimationService.RegisterVFXWithName(itemName, target);
            }
        }
    }
}
