/*
 * Exposes the card sprite name lookups through ICardSpriteNamesService by passing every call
 * straight to the repository supplied to the constructor and returning its result unchanged. The
 * service adds no caching, mapping or validation, so fallbacks such as the neutral affinity names
 * or the None skill icon come from whichever repository is injected. The constructor throws
 * ArgumentNullException for a null repository, so the field is set before any getter runs.
 */
using System;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.CardResourcesModel.Repositories;

namespace BridaFen.Pulse.Domain.CardResourcesModel.Services
{
    public class CardSpriteNamesService : ICardSpriteNamesService
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so all calls reach the same repository
        /// instance.
        /// </summary>
        private ICardSpriteNamesRepository _cardSpriteNamesRepository;

        public CardSpriteNamesService(ICardSpriteNamesRepository cardSpriteNamesRepository)
        {
            if (cardSpriteNamesRepository == null)
            {
                throw new ArgumentNullException("cardSpriteNamesRepository == null");
            }

            _cardSpriteNamesRepository = cardSpriteNamesRepository;
        }

        public string GetRarityTopFrameName()
        {
            return _cardSpriteNamesRepository.GetRarityTopFrameName();
        }

        public string GetRarityBottomFrameName()
        {
            return _cardSpriteNamesRepository.GetRarityBottomFrameName();
        }

        public string GetRarityEvolutionFrameName()
        {
            return _cardSpriteNamesRepository.GetRarityEvolutionFrameName();
        }

        public string GetRarity3DFrame()
        {
            return _cardSpriteNamesRepository.GetRarity3DFrame();
        }

        public string GetClassIconName(CharacterConstants.CardClass cardClass)
        {
            return _cardSpriteNamesRepository.GetClassIconName(cardClass);
        }

        public string GetSkillStrategyIconName(CharacterConstants.SkillStrategy skillStrategy)
        {
            return _cardSpriteNamesRepository.GetSkillStrategyIconName(skillStrategy);

        }

        /// <summary>
        /// The service passes the enum value itself; the repository turns it into the "buffIcon_"
        /// name.
        /// </summary>
        public string GetBuffEffectIconName(BattleConstants.BuffEffectType buffEffect)
        {
            return _cardSpriteNamesRepository.GetBuffEffectIconName(buffEffect);
        }

        public string GetAffinityIconName(CharacterConstants.Affinity affinity)
        {
            return _cardSpriteNamesRepository.GetAffinityIconName(affinity);
        }

        public string GetAffinityGlowName(CharacterConstants.Affinity affinity)
        {
            return _cardSpriteNamesRepository.GetAffinityGlowName(affinity);
        }

        public string GetAffinityLineName(CharacterConstants.Affinity affinity)
        {
            return _cardSpriteNamesRepository.GetAffinityLineName(affinity);
        }

        /// <summary>
        /// The affinity is handed on even though the sprite repository in this codebase returns one
        /// name for all affinities, so another repository could still vary it.
        /// </summary>
        public string GetAffinityRarityEvolutionFrameName(CharacterConstants.Affinity affinity)
        {
            return _cardSpriteNamesRepository.GetAffinityRarityEvolutionFrameName(affinity);
        }

        public string GetAffinityRarityBottomFrameName(CharacterConstants.Affinity affinity)
        {
            return _cardSpriteNamesRepository.GetAffinityRarityBottomFrameName(affinity);
        }

        public string GetEvolutionStateSpriteName(CharacterConstants.EvolutionState evolutionState)
        {
            return _cardSpriteNamesRepository.GetEvolutionStateSpriteName(evolutionState);
        }
    }
}
