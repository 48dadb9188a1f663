/*
 * Shows a single affinity-specific object: the helper deactivates all four, then the one mapped to
 * the given affinity is activated.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    [RequireComponent(typeof(AffinityGameObjectsHelper))]
    public class AffinityGameObjectChanger : MonoBehaviour
    {
        [SerializeField]
        [Header("GameObjects reference")]
        private AffinityGameObjectsHelper gameObjectHelper;

        public void UpdateView(CharacterConstants.Affinity affinity)
        {
            if (gameObjectHelper != null)
            {
                gameObjectHelper.DisableGameObjects();
                // Affinities without their own object, such as None, map to the neutral object.
                GameObject go = gameObjectHelper.GetGameObject(affinity);
                go.SetActive(true);
            }
        }
    }
}
