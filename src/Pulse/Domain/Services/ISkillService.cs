/*
 * Same active and leader skill lookups by id as ISkillRepository.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Services
{
    public interface ISkillService
    {
        IActiveSkill GetActiveSkillById(long id);
        ILeaderSkill GetLeaderSkillById(long id);
    }
}
