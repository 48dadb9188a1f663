/*
 * Non-generic NodeLoader subclass that adds no members of its own.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class SimpleCardNodeLoader : NodeLoader
    {
    }
}
