/*
 * Returns the chat configuration file for a given user id.
 */
using BridaFen.Chat.Domain;

namespace BridaFen.Pulse.App.ChatModule.Services
{
	public interface IChatConfigurationService
    {
        IChatConfigurationFile GetConfiguration(string userId);
	}
}
