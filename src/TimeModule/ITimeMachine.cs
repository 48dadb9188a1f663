/*
 * Declares how tickable objects are registered with a time source.
 */
namespace BridaFen.TimeModule {
	public interface ITimeMachine {
		void Register(ITickable tickable);
	}
}
