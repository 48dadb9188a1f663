/*
 * Exposes active- and leader-skill lookup by id. Each call passes straight to the injected skill
 * repository with no added logic.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Services
{
	public class SkillService : ISkillService
	{
		ISkillRepository _skillRepository;

		public SkillService (ISkillRepository skillRepository)
		{
			_skillRepository = skillRepository;
		}

		public IActiveSkill GetActiveSkillById (long id)
		{
			return _skillRepository.GetActiveSkillById (id);
		}

		public ILeaderSkill GetLeaderSkillById (long id)
		{
			return _skillRepository.GetLeaderSkillById (id);
		}
	}
}
