/*
 * None is declared first and is the default; the ranks then follow as Leader, Officer, Captain and
 * Member.
 */
namespace BridaFen.GuildModule.Enums {
    public enum GuildRank {
        None,

        Leader,
        Officer,
        Captain,
        Member
    }
}
