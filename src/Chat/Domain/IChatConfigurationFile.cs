/*
 * Chat settings: app and user identity, channel URLs, display flags for guild and
 * channel-selection elements, and flood-control limits. Only the general and guild channel URLs,
 * the user name and guild membership can be set.
 */
namespace BridaFen.Chat.Domain {
    public interface IChatConfigurationFile {
        bool DEBUG { get; }
        string AppId { get; }
        string UserId { get; }
        string DefaultChannelUrl { get; }
        string GeneralChannelUrl { get; set; }
        string GuildChannelUrl { get; set; }
        string UserName { get; set; }
        string ChatPopupName { get; }
        bool UserIsInGuild { get; set; }
        bool GuildChannelAsDefault { get; }
        bool ShowGuildChatElements { get; }
        bool ShowChannelSelectionElements { get; }
        int FloodMsgeLimit { get; }
        float FloodTimeFrameLimit { get; }
        float FloodPenaltyTime { get; }
    }
}
