/*
 * Declares an operation that a caller can stop through Cancel.
 */
namespace BridaFen.ABLib {
	public interface ICancelableOperation {
		void Cancel();
	}
}
