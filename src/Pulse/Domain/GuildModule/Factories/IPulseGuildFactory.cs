using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.MasterData;

namespace BridaFen.Pulse.Domain.GuildModule.Factories {
    /// <summary>
    /// The empty guild for creation takes an icon here, whereas the repository's parameterless
    /// overload has to pick one itself.
    /// </summary>
    public interface IPulseGuildFactory {
        /// <summary>
        /// Returns an IEditableGuild to be edited.
        /// </summary>
        /// <param name="guild">Guild to be edited.</param>
        IEditableGuild GetEditableGuild(IGuild guild);
        /// <summary>
        /// Returns an empty IEditableGuild to be used in the creation of a new guild.
        /// </summary>
        /// <param name="icon">Icon to use from the central icon repository.</param>
        IEditableGuild GetEmptyEditableGuild(IGuildIcon icon);
    }
}
