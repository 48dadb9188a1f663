/*
 * Declares a result type that exposes its Status through getStatus.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Common;

namespace Com.Google.Android.Gms.Common.Api
{
    // interface Result
    public interface Result
    {
        Status getStatus();
    }
}
