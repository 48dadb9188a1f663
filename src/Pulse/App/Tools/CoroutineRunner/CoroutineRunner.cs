/*
 * Empty singleton type; all its behaviour comes from its Singleton<CoroutineRunner> base.
 */
using BridaFen.Common.Singleton;

namespace BridaFen.Pulse.App.Tools.CoroutineRunner
{
    public class CoroutineRunner : Singleton<CoroutineRunner>
    {
        
    }
}
