/*
 * Exposes system memory size, heap size and the garbage collection count.
 */
namespace BridaFen.PerfLib
{
    public interface IMemoryChecker
    {
        int SystemMemorySize { get; }

        long HeapSize { get; }

        int GcCount { get; }
    }
}
