/*
 * Service form of IStageInfoRepository with the same ten members and signatures, each answered
 * directly from an IStageInfo.
 */
namespace BridaFen.Pulse.Domain.StageModule.Services {
  using System.Collections.Generic;

  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.StageModule.Constants;

  public interface IStageInfoService {

    List<IStageWaves> GetWaves(IStageInfo stageInfo);

    int GetWaveCount(IStageInfo stageInfo);

    List<ICharacter> GetCapturableCards(IStageInfo stageInfo);

    ICharacter GetHighlightCaptureCard(IStageInfo stageInfo);

    /// <summary>
    /// Takes the same stage info and character id pair as the level and enemy stats lookups.
    /// </summary>
    int GetSkillLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    int GetLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    IEnemyCharacterStats GetEnemyCharacterStatsForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    /// <summary>
    /// Returns the rate as a double, for the highlight capture card.
    /// </summary>
    double GetHighlightCaptureCardCaptureRate(IStageInfo stageInfo);

    int GetRoundNumberForStar(IStageInfo stageInfo, int starNumber);

    List<IStageWaves> GetWave(IStageInfo stageInfo, int waveNumber);
  }
}
