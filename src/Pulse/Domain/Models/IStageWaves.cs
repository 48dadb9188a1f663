/*
 * Contract for one enemy card in a stage wave, with wave and stage ids, wave number, difficulty,
 * card id, leader flag, hand order, card and skill levels, capture rate and an optional enemy
 * stats id.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IStageWaves : IDataModel, IMasterDataModel
    {
        long WaveId { get; set; }
        long StageId { get; set; }
        int WaveNum { get; set; }
        long Difficulty { get; set; }
        long CardId { get; set; }
        bool IsLeader { get; set; }
        int HandOrder { get; set; }
        int CardLevel { get; set; }
        int SkillLevel { get; set; }
        double CaptureRate { get; set; }
        long EnemyCharacterStatsId { get; set; }

        /// <summary>
        /// Get-only flag declared beside the settable EnemyCharacterStatsId and the resolved
        /// EnemyCharacterStats below.
        /// </summary>
        bool ContainsEnemyCharacterStats { get; }

        IEnemyCharacterStats EnemyCharacterStats { get; }

        ICharacter Character { get; }
    }
}
