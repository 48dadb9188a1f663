namespace BridaFen.Pulse.Domain.Services
{
	/// <summary>
	/// Skill factory bound by GamerModuleInstaller.
	/// </summary>
	public interface ISkillFactory
	{
	}
}
