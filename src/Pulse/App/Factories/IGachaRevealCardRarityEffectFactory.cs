/*
 * Declares a factory that returns a particle system for a card rarity, created under a given
 * parent.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
    public interface IGachaRevealCardRarityEffectFactory
    {
        ParticleSystem Create(CharacterConstants.CardRarity cardRarity, Transform parent);
    }
}
