/*
 * Chooses cards automatically for PvE. When the enemy has no available cards, it picks a random
 * player card. Otherwise it finds the enemy's most common affinity, asks the battle controller
 * which affinity has the advantage over it, and prefers player cards of that affinity, then
 * Neutral or same-affinity cards, then any card. Within each group, ChooseCard prefers cards whose
 * skill is ready when the stored autoplay-spell setting allows it, and the chosen unit's skill is
 * armed under the same setting. Auto mulligan runs only under autoplay, on a timer that presses
 * the mulligan button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.PveModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class PvePlayerInputStrategy : ManualPlayerInputStrategy
    {
        /// <summary>
        /// With autoplay on, nothing happens here, because the base method is empty. Without
        /// autoplay, an empty but non-null player hand skips waiting and finishes selection at
        /// once, so listeners receive the null that AutoSelectNextUnit returns for an empty hand.
        /// </summary>
        public override void BeginSelection (bool autoplay)
        {
            base.BeginSelection (autoplay);
            if (!autoplay)
            {
                int[] availableHandCards = this.GetAvailableHandCardsWithTeam (
                    BattleConstants.Team.Player
                );

                if (availableHandCards != null && availableHandCards.Length <= 0)
                {
                    this.FinishAutoSelection ();
                }
            }
        }

        public override IBattleUnit AutoSelectNextUnit ()
        {
            // Variables Initialization
            IBattleUnit unitToPlace = null;

            int[] playerHandCards = GetAvailableHandCardsWithTeam (BattleConstants.Team.Player);
            int[] battleFieldCards = GetAvailableHandCardsWithTeam (BattleConstants.Team.Enemy);

            // The enemy has nothing available, so fall back to a uniformly random player card, if
            // there is one.
            if (battleFieldCards == null || battleFieldCards.Length < 1)
            {
                if (playerHandCards != null && playerHandCards.Length > 0)
                {
                    int battleCharId = playerHandCards [GenerateRandom(playerHandCards.Length)];
                    PickBattleUnit(BattleConstants.Team.Player, battleCharId, out unitToPlace);
                }
            }

            // Example: enemy cards Fire, Fire and Water make Fire the most common affinity. If the
            // controller returns Water as the affinity with the advantage over Fire, Water player
            // cards are tried first.
            if (playerHandCards != null
                && battleFieldCards != null
                && playerHandCards.Length > 0
                && battleFieldCards.Length > 0
                )
            {
                // Get Highest Affinity Probability
                CharacterConstants.Affinity highestProbabilityAffinity = GetHighestProbabilityAffinity (BattleConstants.Team.Enemy, battleFieldCards);

                // Get Affinity Advantage
                CharacterConstants.Affinity advantageOf = battleController.GetAffinityAdvantageTo (highestProbabilityAffinity);

                // Get Player Available Cards
                Dictionary<CharacterConstants.Affinity, Dictionary<bool, List<int>>> playerHandCardsWithAffinity = this.GetCardsWithAffinity (
                    BattleConstants.Team.Player, 
                    playerHandCards
                );

                // A Neutral advantage means no affinity is preferred, so the choice comes from the
                // None bucket, which holds every player card.
                if (advantageOf == CharacterConstants.Affinity.Neutral)
                {
                    int battleCharId = this.ChooseCard(playerHandCardsWithAffinity[CharacterConstants.Affinity.None]);
                    PickBattleUnit(BattleConstants.Team.Player, battleCharId, out unitToPlace);
                }
                else
                {
                    int battleCharId = this.ChooseCard(playerHandCardsWithAffinity[advantageOf]);
                    // ChooseCard returns -1 when the bucket has no usable card, and that sends
                    // control to the fallbacks below.
                    if (battleCharId > -1)
                    {
                        PickBattleUnit(BattleConstants.Team.Player, battleCharId, out unitToPlace);
                    }
                    else
                    {
                        // The fallback merges the Neutral buckets with those of the enemy's most
                        // common affinity. If that affinity is itself Neutral, each id appears
                        // twice and so weighs double in the random pick.
                        Dictionary<bool, List<int>> nextCardsWithAffinity = new Dictionary<bool, List<int>>()
                        {
                            {false, new List<int>()},
                            {true,  new List<int>()}
                        };

                        nextCardsWithAffinity[true] = playerHandCardsWithAffinity[CharacterConstants.Affinity.Neutral][true]
                            .Concat(playerHandCardsWithAffinity[highestProbabilityAffinity][true])
                            .ToList();

                        nextCardsWithAffinity[false] = playerHandCardsWithAffinity[CharacterConstants.Affinity.Neutral][false]
                            .Concat(playerHandCardsWithAffinity[highestProbabilityAffinity][false])
                            .ToList();

                        battleCharId = this.ChooseCard(nextCardsWithAffinity);

                        if (battleCharId > -1)
                        {
                            PickBattleUnit(BattleConstants.Team.Player, battleCharId, out unitToPlace);
                        }
                        else
                        {
                            // Last resort: picks from every player card. The None false list holds
                            // every id of the non-empty hand, so ChooseCard returns a real id
                            // here.
                            battleCharId = this.ChooseCard(playerHandCardsWithAffinity[CharacterConstants.Affinity.None]);
                            PickBattleUnit(BattleConstants.Team.Player, battleCharId, out unitToPlace);
                        }
                    }
                }
            }

            // The spell setting is checked again so that no skill is armed while the user has
            // spells turned off, even for a card that came from the random branch.
            if (unitToPlace != null && unitToPlace.SkillReady && battleController.LocalStorageService.GetBool(BattleConstants.AUTOPLAY_USE_SPELL_KEY, true))
            {
                unitToPlace.SkillArmed = true;
            }

            return unitToPlace;
        }

        /// <summary>
        /// Counts enemy units per affinity and picks uniformly among the affinities tied for the
        /// highest count. Null or empty input logs an error and returns None. Example: Earth 2,
        /// Fire 2, Water 0 and Neutral 0 return Earth or Fire with equal chance.
        /// </summary>
        public CharacterConstants.Affinity GetHighestProbabilityAffinity (BattleConstants.Team team, int[] battleCharacterIds)
        {
            CharacterConstants.Affinity highestProbability = CharacterConstants.Affinity.None;
            if (battleCharacterIds == null || battleCharacterIds.Length < 1)
            {
                Debug.LogError ("battleCharacterIds array cannot be empty");
                return highestProbability;
            }

            Dictionary<CharacterConstants.Affinity, float> affinityCount = new Dictionary<CharacterConstants.Affinity, float>()
            {
                { CharacterConstants.Affinity.Earth, 0f },
                { CharacterConstants.Affinity.Water, 0f },
                { CharacterConstants.Affinity.Fire, 0f },
                { CharacterConstants.Affinity.Neutral, 0f }
            };

            // Updates each Affinity type count
            foreach (int id in battleCharacterIds)
            {
                IBattleUnit enemyUnit = battleController.GetBattleUnitByTeamAndBattleCharacterId(team, id);
                affinityCount[enemyUnit.AffinityEnum] += 1f;
            }

            // All four keys are seeded with zero, so at least one entry matches the maximum and
            // highestValuesList is never empty.
            float highestValue = affinityCount.Values.Max();
            List<CharacterConstants.Affinity> highestValuesList = new List<CharacterConstants.Affinity>();

            foreach(KeyValuePair<CharacterConstants.Affinity, float> element in affinityCount)
            {
                if (element.Value == highestValue)
                {
                    highestValuesList.Add(element.Key);

                }
            }
            highestProbability = highestValuesList.ElementAt(this.GenerateRandom(highestValuesList.Count));
            return highestProbability;
        }

        /// <summary>
        /// Buckets ids by affinity and by skill readiness. Each false list holds every card of that
        /// affinity, and each true list holds only the cards whose skill is ready, so true is a
        /// subset of false. The None entry collects all ids, whatever their affinity.
        /// </summary>
        public Dictionary<CharacterConstants.Affinity, Dictionary<bool, List<int>>> GetCardsWithAffinity(BattleConstants.Team team, int[] battleCharacterIds)
        {
            // Variables intialization
            Dictionary<CharacterConstants.Affinity, Dictionary<bool, List<int>>> cardsWithAffinity = new Dictionary<CharacterConstants.Affinity, Dictionary<bool, List<int>>>()
            {
                { CharacterConstants.Affinity.Earth, new Dictionary<bool, List<int>>()
                    {
                        {true, new List<int>()},
                        {false, new List<int>()}
                    }
                },
                { CharacterConstants.Affinity.Fire, new Dictionary<bool, List<int>>()
                    {
                        {true, new List<int>()},
                        {false, new List<int>()}
                    }
                },
                { CharacterConstants.Affinity.Water, new Dictionary<bool, List<int>>()
                    {
                        {true, new List<int>()},
                        {false, new List<int>()}
                    }
                },
                { CharacterConstants.Affinity.Neutral, new Dictionary<bool, List<int>>()
                    {
                        {true, new List<int>()},
                        {false, new List<int>()}
                    }
                },
                { CharacterConstants.Affinity.None, new Dictionary<bool, List<int>>()
                    {
                        { true, new List<int>() },
                        { false, new List<int>() }
                    }
                }
            };

            IBattleUnit unit;
            foreach (int id in battleCharacterIds)
            {
                unit = battleController.GetBattleUnitByTeamAndBattleCharacterId(team, id);
                
                if (unit.SkillReady)
                {
                    cardsWithAffinity[unit.AffinityEnum][true].Add(id);
                    cardsWithAffinity[CharacterConstants.Affinity.None][true].Add(id);
                }

                cardsWithAffinity[unit.AffinityEnum][false].Add(id);
                cardsWithAffinity[CharacterConstants.Affinity.None][false].Add(id);
            }
            return cardsWithAffinity;
        }

        /// <summary>
        /// Expects both the true and false keys. When the spell setting is on (default true) and a
        /// ready card exists, it picks among the ready cards; otherwise it picks among all cards in
        /// the false list. Returns -1 when both lists are empty.
        /// </summary>
        public int ChooseCard(Dictionary<bool, List<int>> cards)
        {
            // Returns a random battle character ID of any Affinity type
            List<int> withSpell = cards[true];
            List<int> noSpell = cards[false];

            if (withSpell.Count < 1 && noSpell.Count < 1)
            {
                return -1;
            }

            // Decide whether to use spells according to user config
            bool useSpell = battleController.LocalStorageService.GetBool(
                BattleConstants.AUTOPLAY_USE_SPELL_KEY, true
            );

            if (useSpell && withSpell.Count > 0)
            {
                return withSpell.ElementAt (GenerateRandom(withSpell.Count));
            }
            else if (noSpell.Count > 0)
            {
                return noSpell.ElementAt(GenerateRandom(noSpell.Count));
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns a random index below length, or 0 when length is zero or negative.
        /// </summary>
        public int GenerateRandom (int length)
        {
            if (length > 0)
            {
                return UnityEngine.Random.Range (0, length);
            }
            return 0;
        }

        /// <summary>
        /// On a miss, TryGetValue sets the out value to default, so selectedBattleUnit is null when
        /// the id is not in that team's hand.
        /// </summary>
        public void PickBattleUnit(BattleConstants.Team team, int battleCharId, out IBattleUnit selectedBattleUnit)
        {
            Dictionary<int, IBattleUnit> teamUnits = this.battleController.GetHandBattleUnits(team);
            if (!teamUnits.TryGetValue (battleCharId, out selectedBattleUnit))
            {
            }
        }

        /// <summary>
        /// Does nothing without autoplay. Otherwise it stops any running timer of either kind, then
        /// starts a mulligan timer that reports progress and presses the mulligan button when
        /// PveConstants.TIMEOUT_MULLIGAN_SECONDS have elapsed.
        /// </summary>
        public override void BeginAutoMulligan (bool autoplay)
        {
            if (!autoplay)
            {
                return;
            }
            StopAutoSelection ();
            StopAutoMulligan ();

            autoMulliganCoroutine = this.BeginAutoActionCoroutine (PveConstants.TIMEOUT_MULLIGAN_SECONDS,
                this.battleController.SetAutoMulliganTimerProgress,
                this.battleController.PressMulliganButton);

            battleController.StartCoroutine (autoMulliganCoroutine);
        }

        /// <summary>
        /// Sends the pick through OnPlayerSelection, so callbacks are cleared before the tap event
        /// is raised.
        /// </summary>
        private void FinishAutoSelection ()
        {
            OnPlayerSelection (AutoSelectNextUnit ());
        }
    }
}
