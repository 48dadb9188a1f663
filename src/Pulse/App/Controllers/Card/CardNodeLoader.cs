/*
 * Specializes NodeLoader for BaseCardController and BaseCardFactory, adding no members.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Factories;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class CardNodeLoader : NodeLoader<BaseCardController, BaseCardFactory>
    {
    }
}
