/*
 * Prepares the data a gacha reveal screen needs and tracks it while cards are shown. Setup turns
 * either the reward results or a plain id list into the ordered character ids, a count of copies
 * per card and a brand-new set. It then asks the gacha service which cards are featured, hands
 * itself to the view and starts the reveal. As cards are revealed, tapped or all shown, it updates
 * its counters and a working list of collection records, and reports collection progress to the
 * achievement service. Claim and rarity updates go out through the public events.
 */
using Zenject;
using UnityEngine;
using BridaFen.MVP.Popups;
using BridaFen.Infraestructure.SocialeModule.Services;
using System.Collections.Generic;
using System;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using static Extensions;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.StoreAchievementDataModule.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaRevealController : MonoBehaviour
    {
        [Inject]
        IGachaService _gachaService;
        [Inject]
        IGamerService _gamerService;
        [Inject]
        IStoreAchievementDataService _storeAchievementDataService;
        [Inject]
        ISocialService _socialService;

        [SerializeField] GachaRevealView gachaRevealView;


        /// <summary>
        /// Set by Setup before BuildInfoData runs; BuildInfoData reads it to pick its branch.
        /// </summary>
        List<IRewardResult> GachaResults { get; set; }
        public List<long> CharacterIds { get; private set; }
        public bool ShowRevealAll { get; private set; }
        public bool ShowCardDetailsPopup { get; private set; }
        /// <summary>
        /// Copies obtained per character id; CardRevealed decrements these counts.
        /// </summary>
        Dictionary<long, int> cardsObtainedCounter;
        List<long> brandNewCharacters;
        Dictionary<long, bool> gachaFeaturedCardsDictionary;
        public Dictionary<long, bool> GachaFeaturedCardsDictionary { get { return gachaFeaturedCardsDictionary; } }
        /// <summary>
        /// Starts as a copy of the gamer's collection records. Setup removes some obtained cards
        /// from it and CardTapped adds them back, so its size tracks what the achievement check is
        /// given.
        /// </summary>
        List<long> gamerCharactersWithoutGacha;
        public GachaRevealAnimationPrefabSceneView.AnimationType AnimationType { get; private set; }

        public Action OnClaimGachaEvent;
        public Action<long> OnMaximumRarityUpdated;

        public void Setup(List<IRewardResult> gachaResults, List<long> characterIds, bool showRevealAll, bool showCardDetailsPopup, IGamerGachaOffer gamerGachaOffer)
        {
            GachaResults = gachaResults;
            ShowRevealAll = showRevealAll;
            ShowCardDetailsPopup = showCardDetailsPopup;
            // This must run before the featured-card lookup, because that lookup reads
            // CharacterIds, which BuildInfoData assigns.
            BuildInfoData(characterIds);
            // The animation defaults to premium; only a non-null offer flagged free switches it.
            // With no offer, the featured lookup uses offer id 0.
            AnimationType = GachaRevealAnimationPrefabSceneView.AnimationType.PREMIUM;
            long gamerGachaOfferId = 0;

            if (gamerGachaOffer != null)
            {
                gamerGachaOfferId = gamerGachaOffer.Id;
                if (gamerGachaOffer.IsFree)
                {
                    AnimationType = GachaRevealAnimationPrefabSceneView.AnimationType.FREE;
                }
            }

            gachaFeaturedCardsDictionary = _gachaService.GetFeaturedCards(gamerGachaOfferId, CharacterIds);
            gachaRevealView.Setup(this, delegate ()
            {
                gachaRevealView.PlayReveal();
            });

            gamerCharactersWithoutGacha = new List<long>(_gamerService.GetGamerCollection().Records);
            List<long> duplicatedCharacters = new List<long>();

            // A card is removed from the working list when the gamer's Fusion plus one equals the
            // copies obtained in this pull. For example, Fusion 1 with 2 copies gives 1 + 1 == 2,
            // so it is removed; Fusion 3 with 2 copies stays.
            foreach (long cardId in cardsObtainedCounter.Keys)
            {
                IGamerCharacter gamerCharacter = _gamerService.GetGamerCharacterById(cardId);
                if (gamerCharacter != null)
                {
                    if (gamerCharacter.Fusion + 1 == cardsObtainedCounter[cardId])
                    {
                        gamerCharactersWithoutGacha.Remove(cardId);
                    }
                }
                else
                {
                    duplicatedCharacters.Add(cardId);
                }
            }
        }

        public bool IsCharacterBrandNew(long charId)
        {
            // Before Setup the list is null, so every card reads as brand new. After Setup only
            // listed ids do.
            return brandNewCharacters == null || brandNewCharacters.Contains(charId);
        }

        public int CopiesLeftForCardId(long cardId)
        {
            int cardsLeft = 0;
            // TryGetValue writes 0 when the id is absent, so unknown cards report no copies left.
            cardsObtainedCounter.TryGetValue(cardId, out cardsLeft);
            return cardsLeft;
        }

        public void CardRevealed(long cardId)
        {
            // Ids that did not come from this pull are ignored.
            if (cardsObtainedCounter.ContainsKey(cardId))
            {
                cardsObtainedCounter[cardId] = cardsObtainedCounter[cardId] - 1;
            }
        }

        /// <summary>
        /// Reward results take priority over the id list. With neither, everything starts empty so
        /// the later lookups do not hit null collections.
        /// </summary>
        void BuildInfoData(List<long> characterIds)
        {
            if (GachaResults != null)
            {
                CharacterIds = new List<long>();
                cardsObtainedCounter = new Dictionary<long, int>();
                brandNewCharacters = new List<long>();

                for (int i = 0; i < GachaResults.Count; i++)
                {
                    // Only CHARACTER rewards become cards; other product types in the results are
                    // skipped.
                    if (GachaResults[i].ProductTypeEnum.Equals(BankConstants.ProductType.CHARACTER))
                    {
                        long charId = GachaResults[i].ProductId;


                        CharacterIds.Add(charId);

                        if (cardsObtainedCounter.ContainsKey(charId))
                        {
                            cardsObtainedCounter[charId] = cardsObtainedCounter[charId] + 1;
                        }
                        else
                        {
                            cardsObtainedCounter.Add(charId, 1);
                        }

                        // Brand-new status for reward results comes from GachaController's check
                        // on each result's extra data.
                        if (GachaController.GetIsCharacterFirstTimeFromGachaExtraResults(GachaResults[i]))
                        {
                            brandNewCharacters.Add(charId);
                        }
                    }
                }
            }
            else if (characterIds != null)
            {
                // The caller's list is kept as it is, not copied. Copies are counted, so [5, 5, 9]
                // gives {5: 2, 9: 1}, and every passed id counts as brand new.
                CharacterIds = characterIds;
                cardsObtainedCounter = new Dictionary<long, int>();
                for (int i = 0; i < characterIds.Count; i++)
                {
                    long charId = characterIds[i];
                    if (cardsObtainedCounter.ContainsKey(charId))
                    {
                        cardsObtainedCounter[charId] = cardsObtainedCounter[charId] + 1;
                    }
                    else
                    {
                        cardsObtainedCounter.Add(charId, 1);
                    }
                }
                brandNewCharacters = new List<long>(characterIds);
            }
            else
            {
                CharacterIds = new List<long>();
                cardsObtainedCounter = new Dictionary<long, int>();
                brandNewCharacters = new List<long>();
            }
        }

        public void UpdateMaximumRarityInGachaSpin(long rarityId)
        {
            // Forwards the rarity reached during the spin to whoever subscribed to
            // OnMaximumRarityUpdated.
            OnMaximumRarityUpdated.Invoke(rarityId);
        }

        public void Claim()
        {
            if (null != OnClaimGachaEvent)
            {
                OnClaimGachaEvent();
            }
        }

        public void CardTapped(long cardId)
        {
            // Each card id is added at most once, so tapping the same card again reports nothing
            // new. Otherwise the new list size is sent with one new card.
            if (!gamerCharactersWithoutGacha.Contains(cardId))
            {
                gamerCharactersWithoutGacha.Add(cardId);
                _storeAchievementDataService.CheckCardCollectionAchievements(gamerCharactersWithoutGacha.Count, 1);
            }
        }

        public void RevealAllCards()
        {
            List<long> listOfAllCards = new List<long>(_gamerService.GetGamerCollection().Records);
            // New cards are the collection size minus the working list size. For example, 50
            // records with 47 tracked reports 3 new cards against a total of 50.
            int numberOfNewCards = listOfAllCards.Count - gamerCharactersWithoutGacha.Count;
            _storeAchievementDataService.CheckCardCollectionAchievements(listOfAllCards.Count, numberOfNewCards);
        }
    }
}
