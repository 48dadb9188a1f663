/*
 * Factory that creates a concurrency context identified by a name.
 */
namespace BridaFen.Concurrency {
    public interface IConcurrencyContextFactory {
        IConcurrencyContext Create(string name);
    }
}
