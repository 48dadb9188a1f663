/*
 * Describes a PvP participant's channel: gamer id, bot and localized-name flags, and stats such as
 * nickname, streak, points, leader and guild.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpChannel
    {
        string ChannelId { get; set; }
        long GamerId { get; }
        bool IsBot { get; }
        bool UseLocalizedName { get; }
        IPvpChannelStats Stats { get; set; }
    }

    public interface IPvpChannelStats
    {
        string Nickname { get; set; }
        int Streak { get; set; }
        int Point { get; set; }
        long LeaderId { get; set; }
        string GuildName { get; set; }
        long GuildIconId { get; set; }
    }
}
