/*
 * Response type that adds nothing to BaseResponse.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CompleteTutorialStepResponse : BaseResponse
    {
        public CompleteTutorialStepResponse()
        {
        }
    }
}
