/*
 * Synchronous lookups against an IStageInfo. They cover its waves, capturable cards and
 * highlighted capture card, each enemy character's level, skill level and stats, the highlight
 * card's capture rate, and the round number for each star.
 */
namespace BridaFen.Pulse.Domain.StageModule.Repositories {

  using System.Collections.Generic;
  
  using BridaFen.Pulse.Domain.Models;

  public interface IStageInfoRepository {

    List<IStageWaves> GetWaves(IStageInfo stageInfo);

    int GetWaveCount(IStageInfo stageInfo);

    List<ICharacter> GetCapturableCards(IStageInfo stageInfo);

    ICharacter GetHighlightCaptureCard(IStageInfo stageInfo);

    int GetSkillLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    /// <summary>
    /// Level, skill level and enemy stats are each looked up by the pair of stage info and
    /// character id.
    /// </summary>
    int GetLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    IEnemyCharacterStats GetEnemyCharacterStatsForCardAndStageInfo(IStageInfo stageInfo, long characterId);

    double GetHighlightCaptureCardCaptureRate(IStageInfo stageInfo);

    int GetRoundNumberForStar(IStageInfo stageInfo, int starNumber);

    /// <summary>
    /// Takes a waveNumber yet returns a List&lt;IStageWaves&gt;, the same type that GetWaves
    /// returns.
    /// </summary>
    List<IStageWaves> GetWave(IStageInfo stageInfo, int waveNumber);
  }

}
