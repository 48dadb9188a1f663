/*
 * Pairs RadioSubmenu keys with GuildSubSceneController values through ComponentDictionary, adding
 * no members.
 */
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildTabEntryMapController : ComponentDictionary<RadioSubmenu, GuildSubSceneController> {

    }
}
