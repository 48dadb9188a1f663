/*
 * Exposes the card material name lookups through ICardMaterialNamesService by forwarding each
 * call, with its arguments unchanged, to the repository given at construction. The constructor
 * rejects a null repository with ArgumentNullException, so the field is set before any method runs
 * and the forwarding methods need no checks of their own.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.CardResourcesModel.Repositories;

namespace BridaFen.Pulse.Domain.CardResourcesModel.Services
{
    public class CardMaterialNamesService : ICardMaterialNamesService
    {
        /// <summary>
        /// Assigned only in the constructor, so every lookup goes to the same repository instance.
        /// </summary>
        private ICardMaterialNamesRepository _cardMaterialNamesRepository;

        public CardMaterialNamesService(ICardMaterialNamesRepository cardMaterialNamesRepository)
        {
            if (cardMaterialNamesRepository == null)
            {
                throw new ArgumentNullException("cardMaterialNamesRepository == null");
            }

            _cardMaterialNamesRepository = cardMaterialNamesRepository;
        }

        public string GetCardAffinityMaterialName(CharacterConstants.Affinity affinity)
        {
            return _cardMaterialNamesRepository.GetCardAffinityMaterialName(affinity);
        }

        public string GetCardClassRarityMaterialName(CharacterConstants.CardClass cardClass, string cardRarityFolder)
        {
            return _cardMaterialNamesRepository.GetCardClassRarityMaterialName(cardClass, cardRarityFolder);
        }

        public string GetCardSkillStrategyMaterialName(CharacterConstants.SkillStrategy skillStrategy)
        {
            return _cardMaterialNamesRepository.GetCardSkillStrategyMaterialName(skillStrategy);
        }
    }
}
