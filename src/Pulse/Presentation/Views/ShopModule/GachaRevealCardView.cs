/*
 * Presents one card during the gacha reveal. UpdateCharacter stores the character and hands it to
 * the base card controller. It also builds a rarity particle effect through the injected factory
 * and records whether that effect came out active before hiding it. TurnOnRarityEffect later shows
 * the effect only if it was active at creation, and TurnOffRarityEffect stops and hides it. Both
 * need UpdateCharacter to have run first. TapOnCard raises OnCardTapped with this view.
 */
using System;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaRevealCardView : MonoBehaviour
    {
        [Serializable]
        public class RarityGlowPrototype
        {
            [SerializeField]
            public CharacterConstants.CardRarity RarityType;
            [SerializeField]
            public ParticleSystem ParticleSystem;
            [SerializeField]
            public bool enabled;
        }

        [Inject]
        private IGachaRevealCardRarityEffectFactory _gachaRevealCardRarityEffectFactory;

        [SerializeField]
        private GameObject featuredCardContainer;

        [SerializeField]
        private BaseCardController baseCardController;

        [SerializeField] private Transform rarityEffectContainer;

        private ParticleSystem rarityEffect;
        private bool isRarityEffectActive;

        public ICharacter Character { get; private set; }

        public delegate void CardTappedDelegate(GachaRevealCardView cardView);

        /// <summary>
        /// Starts with an empty handler, so raising the event with no outside subscribers does
        /// nothing.
        /// </summary>
        public event CardTappedDelegate OnCardTapped = cardView => { };

        public void Initialize()
        {
        }

        public void UpdateCharacter(ICharacter character, bool isFeatured = false, bool isLeader = false)
        {
            Character = character;

            // The third argument passed to the base controller is always false here.
            baseCardController.UpdateCharacter(character, isLeader, false);
            // A new effect is created under rarityEffectContainer on every call, chosen by the
            // character's rarity.
            rarityEffect = _gachaRevealCardRarityEffectFactory.Create(character.RarityEnum, rarityEffectContainer);
            // Records the active state the factory produced before forcing the effect hidden;
            // TurnOnRarityEffect relies on this flag.
            isRarityEffectActive = rarityEffect.gameObject.activeSelf;
            rarityEffect.gameObject.SetActive(false);

            featuredCardContainer.SetActive(isFeatured);
        }

        public void TurnOffRarityEffect()
        {
            // Stops the particles before hiding, so re-enabling later does not resume the earlier
            // emission.
            rarityEffect.Stop();
            rarityEffect.gameObject.SetActive(false);
        }

        public void TurnOnRarityEffect()
        {
            if (isRarityEffectActive)
            {
                rarityEffect.gameObject.SetActive(true);
            }
        }

        public void TapOnCard()
        {
            if (OnCardTapped != null)
            {
                OnCardTapped(this);
            }
        }
    }
}
