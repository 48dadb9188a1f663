/*
 * Spawns a copy of the particle prefab that matches a card's rarity and attaches it to a board
 * slot. Create picks the prefab, and cloneParticles instantiates it and places it.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BoardCardRarityParticlesFactory : MonoBehaviour
    {
        [SerializeField]
        private GameObject commonParticles;
        [SerializeField]
        private GameObject unCommonParticles;
        [SerializeField]
        private GameObject rareParticles;
        [SerializeField]
        private GameObject epicParticles;
        [SerializeField]
        private GameObject legendaryParticles;

        /// <summary>
        /// Uncommon, Rare, Epic and Legendary each map to their own prefab; any other value, Common
        /// included, falls to the default branch and uses commonParticles.
        /// </summary>
        public Transform Create(CharacterConstants.CardRarity rarity, Transform slot)
        {
            switch (rarity)
            {
                case CharacterConstants.CardRarity.Uncommon:
                    return cloneParticles(unCommonParticles, slot);
                case CharacterConstants.CardRarity.Rare:
                    return cloneParticles(rareParticles, slot);
                case CharacterConstants.CardRarity.Epic:
                    return cloneParticles(epicParticles, slot);
                case CharacterConstants.CardRarity.Legendary:
                    return cloneParticles(legendaryParticles, slot);
                default:
                    return cloneParticles(commonParticles, slot);
            }
        }


        /// <summary>
        /// Instantiate copies the prefab's transform along with its GameObject. Setting parent
        /// keeps the world position, so localPosition is zeroed afterwards to put the particles at
        /// the slot's origin. The caller holds the returned instance.
        /// </summary>
        private Transform cloneParticles(GameObject sourceParticles, Transform slot)
        {
            var particles = Instantiate(sourceParticles.transform);
            particles.parent = slot;
            particles.localPosition = Vector3.zero;

            return particles;
        }
    }
}
