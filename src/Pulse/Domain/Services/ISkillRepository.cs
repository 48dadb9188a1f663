/*
 * Looks up active and leader skills by id.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Services
{
    public interface ISkillRepository
    {
        IActiveSkill GetActiveSkillById(long id);
        ILeaderSkill GetLeaderSkillById(long id);
    }
}
