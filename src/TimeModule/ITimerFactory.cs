/*
 * Declares a factory that makes a new timer on each Create call.
 */
namespace BridaFen.TimeModule {
	public interface ITimerFactory {
		ITimer Create();
	}
}
