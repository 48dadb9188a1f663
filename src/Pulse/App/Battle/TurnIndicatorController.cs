/*
 * Plays a turn order display of offensive and defensive icons. There are three rows of indicators,
 * and each row pairs a player array with an enemy array, with the offensive icon at index 0 and
 * the defensive icon at index 1. Awake builds these rows, tags every icon with a name-based
 * ReferenceTag and hides them all. The two public coroutines pick a fixed order table and play it
 * row by row. This happens inside the SWORDS_AND_SHIELDS tutorial phase, which is entered before
 * the first row and exited after the last.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class TurnIndicatorController : MonoBehaviour
    {
        [Zenject.Inject] private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
        /// <summary>
        /// Rows in display order; inside each row, index 0 holds the player's array and index 1
        /// holds the enemy's.
        /// </summary>
        List<List<GameObject[]>> turnIndicators;

        [SerializeField] float appearDuration = 1.0f;

        /// <summary>
        /// Only column 0 is read: 0 means the player attacks in that row, and anything else means
        /// the enemy does. Here the player attacks in rows one and three and the enemy in row two;
        /// enemyStartConfig is the mirror of this table.
        /// </summary>
        int[,] playerStartConfig = new int[,]
        {
            {0, 1},
            {1, 0},
            {0, 1},
        };

        int[,] enemyStartConfig = new int[,]
        {
            {1, 0},
            {0, 1},
            {1, 0},
        };

        const int OFFENSIVE_INDEX = 0;
        const int DEFENSIVE_INDEX = 1;

        [SerializeField] GameObject[] turnIndicator1Player = new GameObject[2];
        [SerializeField] GameObject[] turnIndicator1Enemy = new GameObject[2];

        [SerializeField] GameObject[] turnIndicator2Player = new GameObject[2];
        [SerializeField] GameObject[] turnIndicator2Enemy = new GameObject[2];

        [SerializeField] GameObject[] turnIndicator3Player = new GameObject[2];
        [SerializeField] GameObject[] turnIndicator3Enemy = new GameObject[2];

        public bool InSync
        {
            get;
            set;
        }

        void SetTurnIndicators()
        {
            this.turnIndicators = new List<List<GameObject[]>>();
            this.turnIndicators.Add(new List<GameObject[]>()
            {
                turnIndicator1Player,
                turnIndicator1Enemy
            });
            this.turnIndicators.Add(new List<GameObject[]>()
            {
                turnIndicator2Player,
                turnIndicator2Enemy
            });
            this.turnIndicators.Add(new List<GameObject[]>()
            {
                turnIndicator3Player,
                turnIndicator3Enemy
            });

            for (int i = 0; i < this.turnIndicators.Count; i++)
            {
                for (int j = 0; j < this.turnIndicators[i].Count; j++)
                {
                    var turnIndicatorPair = this.turnIndicators[i][j];
                    foreach (var item in turnIndicatorPair)
                    {
                        var referenceTag = item.GetOrAddComponent<Controllers.Common.ReferenceTag>();
                        referenceTag.UseName = true;
                    }
                }
            }
        }

        private void Awake()
        {
            // SetTurnIndicators must run first, since HideAllIndicators walks the list it builds.
            SetTurnIndicators();
            HideAllIndicators();
        }

        private void HideAllIndicators()
        {
            for (int i = 0; i < this.turnIndicators.Count; i++)
            {
                for (int j = 0; j < this.turnIndicators[i].Count; j++)
                {
                    SetTurnIndicatorActive(false, false, this.turnIndicators[i][j]);
                }
            }
        }

        void SetTurnIndicatorActive(bool offensiveActive, bool defensiveActive, GameObject[] turnIndicator)
        {
            turnIndicator[OFFENSIVE_INDEX].SetActive(offensiveActive);
            turnIndicator[DEFENSIVE_INDEX].SetActive(defensiveActive);
        }

        /// <summary>
        /// Rows already shown are not hidden again, so icons build up until the next call clears
        /// them. Each row takes two appearDuration waits, so three rows at the default 1.0 take six
        /// seconds. The table needs at least as many rows as turnIndicators.
        /// </summary>
        IEnumerator ShowConfiguration(int[,] configuration)
        {
            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.SWORDS_AND_SHIELDS);
            HideAllIndicators();
            int pairsIndex = 0;
            while (pairsIndex < turnIndicators.Count)
            {
                // The attacking side's offensive icon appears first, and one appearDuration later
                // the other side's defensive icon appears. For example, row 0 of playerStartConfig
                // shows the player's offensive icon, then the enemy's defensive one.
                if (configuration[pairsIndex, 0] == 0)
                {
                    SetTurnIndicatorActive(true, false, turnIndicators[pairsIndex][0]);
                    yield return new WaitForSeconds(appearDuration);
                    SetTurnIndicatorActive(false, true, turnIndicators[pairsIndex][1]);
                }
                else
                {
                    SetTurnIndicatorActive(true, false, turnIndicators[pairsIndex][1]);
                    yield return new WaitForSeconds(appearDuration);
                    SetTurnIndicatorActive(false, true, turnIndicators[pairsIndex][0]);
                }
                yield return new WaitForSeconds(appearDuration);
                pairsIndex++;
            }
            _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.SWORDS_AND_SHIELDS);
        }

        public IEnumerator ShowPlayerStartConfiguration()
        {
            yield return StartCoroutine(ShowConfiguration(playerStartConfig));
        }

        public IEnumerator ShowEnemyStartConfiguration()
        {
            yield return StartCoroutine(ShowConfiguration(enemyStartConfig));
        }
    }
}
