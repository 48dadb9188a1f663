/*
 * Displays a stage summary: wave count, difficulty metric, the highlighted capture card and the
 * class-boost row. Setting StageInfo pulls each value from IStageInfoService or from the stage
 * itself and pushes it through private setters. Each setter skips its work when its serialized
 * reference is unassigned. The capture card's popup button gets skill level, level and enemy stats
 * only when the stage has a highlight card.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using CharacterConstants = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;
namespace BridaFen.Pulse.App.Controllers.StageDetails
{
    public class StageInfoController : MonoBehaviour
    {
        const string KEY_FOR_STAGE_POWER_DENOM = "stage_power_denominator";

        [SerializeField]
        NumberTextController waveCountText;
        
        [SerializeField]
        NumberTextController difficultyMetricText;

        [SerializeField]
        GameObject captureCardState;

        [SerializeField]
        CardNodeLoader cardNodeLoader;

        [SerializeField]
        CardDetailsPopupButton captureCardButton;

        [SerializeField]
        GameObject classBoostRow;
        [SerializeField]
        ClassRequirementIconView classBoostIcon;
        [SerializeField]
        NumberTextController classBoostText;
        
        [Inject]
        IStageInfoService _stageInfoService;
        
        [Inject]
        IKeyValueService _keyValueService;

        BaseCardController highlightedCaptureCard;
        
        [PostInject]
        void Init()
        {
            // Zenject calls this after injection. Only the loader's first node is used as the
            // capture card, and if it is null the card art is simply not set.
            highlightedCaptureCard = cardNodeLoader.GetNode(0);
        }

        public IStageInfo StageInfo
        {
            set
            {
                int numWave = _stageInfoService.GetWaveCount(value);
                WaveCount = numWave;
                 
                DifficultyMetric = value.DifficultyMetric;
                
                ICharacter highlightCard = _stageInfoService.GetHighlightCaptureCard(value);
                HighlightedCaptureCard = highlightCard;

                // Without a highlight card, the per-card lookups are skipped and the button keeps
                // whatever values it had before.
                if (highlightCard != null)
                {
                    var skillLevel =_stageInfoService.GetSkillLevelForCardAndStageInfo(value, highlightCard.Id);
                    SkillLevel = skillLevel;

                    var level = _stageInfoService.GetLevelForCardAndStageInfo(value, highlightCard.Id);
                    CharacterLevel = level;

                    var stats = _stageInfoService.GetEnemyCharacterStatsForCardAndStageInfo(value, highlightCard.Id);
                    EnemyCharacterStats = stats;
                }

                float score = 0;

                List<IStageWaves> waves = _stageInfoService.GetWaves(value);

                for (int i = 0; i < waves.Count; i++)
                {
                    score += waves[i].Character.TotalStats;
                }
                BoostClass = value.ClassBoostString;
                ClassBoostCoef = value.ClassBoostCoef;
                DifficultyMetric = value.DifficultyMetric;
            }
        }

        int WaveCount
        {
            set
            {
                // A missing text controller is tolerated; the value is simply not shown.
                if (waveCountText == null) return;
                waveCountText.Value = value;
            }
        }
        int DifficultyMetric
        {
            set
            {
                if (difficultyMetricText == null) return;
                difficultyMetricText.Value = value;
            }
        }
        
        bool EnableCaptureCard
        {
            set
            {
                if (captureCardState == null) return;
                captureCardState.SetActive(value);
            }
        }
        ICharacter HighlightedCaptureCard
        {
            set
            {
                // A null card hides the capture section and leaves both the card view and the
                // button untouched.
                if (value == null)
                {
                    EnableCaptureCard = false;
                    return;
                }

                if (highlightedCaptureCard != null)
                {
                    // The resolution is set before Initialize, so it is already in place when the
                    // card is built from the model.
                    highlightedCaptureCard.AssetResolution = CharacterConstants.CardResolution.High_Res;
                    highlightedCaptureCard.Initialize(new BaseCardControllerModel(value));
                }

                if (captureCardButton != null)
                {
                    // The popup button is pointed at the same character as the card view.
                    captureCardButton.characterId = value.Id; 
                }
                
                EnableCaptureCard = true;
            }
        }

        int SkillLevel
        {
            set
            {
                if (captureCardButton != null)
                {
                    captureCardButton.skillLevel = value;
                }
            }
        }

        public int CharacterLevel
        {
            set
            {
                if (captureCardButton != null)
                {
                    // Stage highlight cards open their details with ignoreOwnedCard on and
                    // maxLevel true. Wave cards in WaveInfoCardController set maxLevel false
                    // instead.
                    captureCardButton.ignoreOwnedCard = true;
                    captureCardButton.maxLevel = true;
                    captureCardButton.characterLevel = value;
                }
            }
        }

        public IEnemyCharacterStats EnemyCharacterStats
        {
            set
            {
                if (captureCardButton != null)
                {
                    captureCardButton.enemyCharacterStats = value; 
                }
            }
        }
        
        string BoostClass
        {
            set
            {
                if (classBoostRow != null)
                {
                    // The row is hidden only when the class string equals the name of
                    // CardClass.None; any other string shows it.
                    classBoostRow.SetActive(value != CharacterConstants.CardClass.None.ToString());
                }

                if (classBoostIcon != null)
                {
                    classBoostIcon.UpdateView(value);
                }
            }
        }
        
        double ClassBoostCoef
        {
            set
            {
                if (classBoostText != null)
                {
                    classBoostText.Percent = value.Percent();
                }
            }
        }
    }
}
