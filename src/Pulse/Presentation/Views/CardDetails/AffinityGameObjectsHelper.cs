/*
 * Holds one GameObject per affinity (earth, fire, water, neutral) and maps an affinity to one of
 * them. All four are deactivated on Awake, so none shows until a caller picks one.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class AffinityGameObjectsHelper : MonoBehaviour
    {
        [SerializeField]
        [Header("Game objects per Class")]
        private GameObject earth;

        [SerializeField]
        private GameObject fire;

        [SerializeField]
        private GameObject water;

        [SerializeField]
        private GameObject neutral;

        void Awake()
        {
            DisableGameObjects();
        }

        public GameObject GetGameObject(CharacterConstants.Affinity affinity)
        {
            // Earth, Water and Fire have their own objects. Every other value falls to neutral.
            switch (affinity)
            {
                case CharacterConstants.Affinity.Earth:
                    return earth;
                case CharacterConstants.Affinity.Water:
                    return water;
                case CharacterConstants.Affinity.Fire:
                    return fire;
                default:
                    return neutral;
            }
        }

        /// <summary>
        /// The default hides all four objects. Passing false shows all four instead.
        /// </summary>
        public void DisableGameObjects(bool disabled = true)
        {
            earth.SetActive(!disabled);
            fire.SetActive(!disabled);
            water.SetActive(!disabled);
            neutral.SetActive(!disabled);
        }
    }
}
