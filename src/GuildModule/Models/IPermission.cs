/*
 * Three settable guild permissions: changing rank, kicking and processing requests.
 */
namespace BridaFen.GuildModule.Models {
    public interface IPermission {
        bool CanChangeRank { get; set; }
        bool CanKick { get; set; }
        bool CanProcessRequest { get; set; }
    }
}
