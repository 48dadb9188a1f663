using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.Domain.GuildModule {
    /// <summary>
    /// A working copy of a guild. Edits apply to this object, while OriginalGuild keeps the values
    /// they are compared against.
    /// </summary>
    public interface IEditableGuild : IGuild {
        /// <summary>
        /// The original, unedited guild.
        /// </summary>
        IGuild OriginalGuild { get; }
        /// <summary>
        /// Tell if the properties in this object are different from the original guild.
        /// </summary>
        bool HasChanged { get; }
    }
}
