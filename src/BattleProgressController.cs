/*
 * Turns the current battle's round and wave counts into values for three optional UI widgets:
 * round text, wave text as current of total, and a fractional star meter running from 3 down to 1.
 * UpdateProgress is the only entry point. It reads the round count once and reuses it for both the
 * round text and the star calculation, and it skips any widget that is not assigned. The injected
 * services must be bound before UpdateProgress runs.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.GamerModule;

public class BattleProgressController : MonoBehaviour
{
    const float ONE_STAR_PROGRESS = 1f;
    const float TWO_STARS_PROGRESS = 2f;
    const float THREE_STARS_PROGRESS = 3f;

    [Inject] IBattleService _battleService;
    [Inject] IGamerService _gamerService;
    [Inject] IStageService _stageService;

    public RoundCounterController roundCounterController;
    public WaveCounterController waveCounterController;
    public StarsProgressController starsProgressController;

    public void UpdateProgress()
    {
        int currentRoundCount = GetCurrentRoundCount();
        if(roundCounterController != null) roundCounterController.SetCurrentRoundText(currentRoundCount);
        if(waveCounterController != null) waveCounterController.SetCurrentWaveText(GetCurrentWaveCount(), GetTotalWavesCount());
        if(starsProgressController != null) starsProgressController.SetCurrentFilledStars(GetCurrentStageStarsProgress(currentRoundCount));
    }

    private int GetCurrentWaveCount() {
        var battle = _battleService.GetCurrentBattleHandler();
        return battle.CurrentWaveCount;
    }

    private int GetTotalWavesCount() {
        var battle = _battleService.GetCurrentBattleHandler();
        return battle.TotalWaveCount;
    }

    private int GetCurrentRoundCount() {
        return _battleService.GetCurrentBattleRoundsCount();
    }

    private float GetCurrentStageStarsProgress(int currentRoundCount) {
        IGamerCurrentStage currentStage = _gamerService.GetCurrentStage();
        var stageInfo = _stageService.GetStageInfo(currentStage.StageId, currentStage.Difficulty);

        // Subtracting one makes round 1 map to 0, so the first round always returns a full three
        // stars.
        currentRoundCount--;

        // Holds TwoStarRoundNumber minus ThreeStarRoundNumber, the width of the band between two
        // stars and one. It is only used as a divisor in the second branch, and that branch can
        // only be reached when the width is positive.
        int threeStarmaxRoundcountMinusTwoStarmaxRoundcount = stageInfo.TwoStarRoundNumber - stageInfo.ThreeStarRoundNumber;

        if(currentRoundCount <= stageInfo.ThreeStarRoundNumber) {

            if(currentRoundCount <= 0)
                return THREE_STARS_PROGRESS;

            // Example with ThreeStarRoundNumber 4 and TwoStarRoundNumber 8: round 3 becomes 2,
            // giving 2 + (1 - 2/4) = 2.5. A ThreeStarRoundNumber of zero or less never gets here,
            // because the check above returns first.
            return TWO_STARS_PROGRESS + (ONE_STAR_PROGRESS - ((float)currentRoundCount / stageInfo.ThreeStarRoundNumber));

        } else if(currentRoundCount <= stageInfo.TwoStarRoundNumber) {

            // Same numbers: round 7 becomes 6, giving 1 + (8 - 6) / 4 = 1.5. The value falls to
            // exactly 1 at round 9.
            return ONE_STAR_PROGRESS + (float)(stageInfo.TwoStarRoundNumber - currentRoundCount) / threeStarmaxRoundcountMinusTwoStarmaxRoundcount;
        } 

        // Any round past TwoStarRoundNumber stays at one star and never goes lower.
        return ONE_STAR_PROGRESS;
    }
}
