using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class StageWaves : IStageWaves {
		/// <summary>
		/// An EnemyCharacterStatsId of 0 means the enemy uses the card's own stats.
		/// </summary>
		public bool ContainsEnemyCharacterStats
		{
			get { return EnemyCharacterStatsId != 0; }
		}

		public IEnemyCharacterStats EnemyCharacterStats
		{
			get { return ContainsEnemyCharacterStats ? DataModelService.GetMasterDataModelEntryById<IEnemyCharacterStats>(EnemyCharacterStatsId) : null; }
		}

		public ICharacter Character
		{
			get { return DataModelService.GetMasterDataModelEntryById<ICharacter>(CardId); }
		}
	}
}
