using System;
using System.Collections;
using LCD;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{
    public partial class LCDController
    {
        /// <summary>
        /// Waits on the frame loop until the SDK holds a session token, then reports completion.
        /// The new token itself reaches listeners through OnSessionUpdate, not from here.
        /// </summary>
        public IEnumerator RefreshTokenCoroutine(Action onComplete)
        {
            while (LCDSDK.GetAccessToken() == null)
            {
                yield return null;
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
