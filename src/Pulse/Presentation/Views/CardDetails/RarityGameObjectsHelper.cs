/*
 * Holds one inspector object per card rarity, from Common through Exalted, and can show or hide
 * all of them at once. Awake hides them all so that nothing shows until a rarity is chosen.
 * RarityGameObjectChanger relies on this helper.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class RarityGameObjectsHelper : MonoBehaviour
    {
        [Header("Game objects per Class")]
        [SerializeField] private GameObject rarity1 = default;
        [SerializeField] private GameObject rarity2 = default;
        [SerializeField] private GameObject rarity3 = default;
        [SerializeField] private GameObject rarity4 = default;
        [SerializeField] private GameObject rarity5 = default;
        [SerializeField] private GameObject rarity6 = default;
        [SerializeField] private GameObject rarity7 = default;

        /// <summary>
        /// Starts with all rarity objects hidden.
        /// </summary>
        private void Awake()
        {
            DisableGameObjects(true);
        }

        /// <summary>
        /// Returns the object for the given rarity; the seven named rarities map in order to
        /// rarity1 through rarity7.
        /// </summary>
        public GameObject GetGameObject(CharacterConstants.CardRarity rarity)
        {
            switch (rarity)
            {
                case CharacterConstants.CardRarity.Common: return rarity1;
                case CharacterConstants.CardRarity.Uncommon: return rarity2;
                case CharacterConstants.CardRarity.Rare: return rarity3;
                case CharacterConstants.CardRarity.Epic: return rarity4;
                case CharacterConstants.CardRarity.Legendary: return rarity5;
                case CharacterConstants.CardRarity.Mythic: return rarity6;
                case CharacterConstants.CardRarity.Exalted: return rarity7;
                // Unknown rarity values fall back to the Common object, so a caller always gets
                // one of the seven references.
                default: return rarity1;
            }
        }

        /// <summary>
        /// The flag is inverted when passed to SetActive: true hides all seven objects and false
        /// shows all seven.
        /// </summary>
        public void DisableGameObjects(bool disabled = true)
        {
            rarity1.SetActive(!disabled);
            rarity2.SetActive(!disabled);
            rarity3.SetActive(!disabled);
            rarity4.SetActive(!disabled);
            rarity5.SetActive(!disabled);
            rarity6.SetActive(!disabled);
            rarity7.SetActive(!disabled);
        }
    }
}
