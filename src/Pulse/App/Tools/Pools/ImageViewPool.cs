/*
 * Declares no members; pooling comes entirely from the GameObjectSyncPool base.
 */
using BridaFen.Common.ObjectPool.Sync;

namespace BridaFen.Pulse.App.Tools.Pools
{
    public class ImageViewPool : GameObjectSyncPool
    {

    }
}
