namespace BridaFen.Pulse.Domain.Services
{
	public interface ISkillFactory
	{
	}
}
