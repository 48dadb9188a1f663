/*
 * Each time it is enabled, it polls the sibling ParticleSystem once per frame. When neither that
 * system nor its child systems are alive, it deactivates this GameObject, or destroys
 * objectToDestroy, falling back to this GameObject.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    /// <summary>
    /// Destroy a Particle GameObject when it finishes playing
    /// </summary>
    [RequireComponent(typeof(ParticleSystem))]
    public class AutoDestructParticle : MonoBehaviour
    {
        public bool onlyDeactivate;
        ParticleSystem localParticleSystem;
        [SerializeField]
        GameObject objectToDestroy = default;

        void OnEnable()
        {
            localParticleSystem = GetComponent<ParticleSystem>();
            StartCoroutine(CheckIfAlive());
        }

        void DestroyObject()
        {
            if (objectToDestroy)
            {
                Destroy(objectToDestroy.gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        IEnumerator CheckIfAlive ()
        {
            while(localParticleSystem != null)
            {
                yield return new WaitForEndOfFrame ();
                // IsAlive(true) includes child particle systems, so a parent whose sub-emitters
                // are still playing is kept.
                if(!localParticleSystem.IsAlive(true))
                {
                    if (onlyDeactivate)
                    {
                        // Deactivating stops this coroutine; the next OnEnable starts a fresh
                        // check.
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        DestroyObject();
                    }
                    break;
                }
            }
        }
    }
}
