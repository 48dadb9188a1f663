/*
 * Creates the request that starts a stage and returns it as the caller's requested type through
 * TryCast. When an alternate mode is given it builds the alternate-mode request type; otherwise it
 * builds the plain one.
 */
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.StageModule.Factories
{
    public class StageRequestFactory : IStageRequestFactory
    {
        public StageRequestFactory()
        {
        }

        public T CreatePostDataRequest<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode = 0)where T : class
        {
            Networking.Requests.StageInitRequestWithAltMode stageInitWithAltMode = null;
            // Zero, the default, means no alternate mode. Any other value, negative ones included,
            // takes this branch.
            if (stageAltMode != 0)
            {
                stageInitWithAltMode = new Networking.Requests.StageInitRequestWithAltMode(stageId, deckId, difficulty, raiding, stageAltMode);
                return stageInitWithAltMode.TryCast<T>();
            }
            var stageInitRequest = new Networking.Requests.StageInitRequest(stageId, deckId, difficulty, raiding);
            return stageInitRequest.TryCast<T>();
        }
    }
}
