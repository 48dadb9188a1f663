/*
 * Looks up active and leader skills by id. Each lookup is a direct generic master-data query
 * through the injected data model service, and the result is returned as is with no caching.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Services
{
	public class SkillRepository : ISkillRepository
	{
		IDataModelService _dataModelService;

		public SkillRepository (IDataModelService dataModelService)
		{
			_dataModelService = dataModelService;
		}

		public IActiveSkill GetActiveSkillById (long id)
		{
			IActiveSkill skill = _dataModelService.GetMasterDataModelEntryById<IActiveSkill> (id);
			return skill;
		}

		public ILeaderSkill GetLeaderSkillById (long id)
		{
			ILeaderSkill skill = _dataModelService.GetMasterDataModelEntryById<ILeaderSkill> (id);
			return skill;
		}
	}
}
