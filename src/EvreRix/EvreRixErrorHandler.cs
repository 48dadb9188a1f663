/*
 * Error checks for plain and typed REST responses; each returns a bool.
 */
namespace BridaFen.EvreRix {
    public interface EvreRixErrorHandler {
        bool CheckError<T>(TypedRestResponse<T> restResponse);
        bool CheckError(RestResponse restResponse);
    }
}
