/*
 * Configures the child star-condition rows from a stage. Row i gets star i + 1, the round number
 * for that star from IStageInfoService, and the stage's reward id for that star.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Services;
using UnityEngine;
using Zenject;


namespace BridaFen.Pulse.App.Controllers.StageInfo
{
    public class StarConditionsController : MonoBehaviour
    {
        [Inject]
        IStageInfoService _stageInfoService;
        

        StarConditionController[] _starConditionCtrls;

        void Awake()
        {
            // Child order in the hierarchy decides which row shows which star. Awake must run
            // before StageInfo is set, and at least Const.RoundStars rows must exist, or the
            // setter throws.
            _starConditionCtrls = GetComponentsInChildren<StarConditionController>();
        }

        public IStageInfo StageInfo
        {
            set
            {

                for (int i = 0; i < Const.RoundStars; i++)
                {
                    StarConditionController ctrl = _starConditionCtrls[i];
                    int starNum = i + 1;
                    int roundNumber = _stageInfoService.GetRoundNumberForStar(value, starNum);
                    long reward = value.GetRewardIdByStars(starNum);
                    ctrl.Configure(starNum, roundNumber, reward);
                }
            }
        }
    }
}
