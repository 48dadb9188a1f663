/*
 * Declares only an empty constructor and holds no state.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Services
{
	public class SkillFactory : ISkillFactory
	{
		public SkillFactory ()
		{
		}
	}
}
