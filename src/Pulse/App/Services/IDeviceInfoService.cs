/*
 * Declares device logging calls and a ping coroutine whose outcome arrives only through its
 * OnSuccess or OnError callback, not through a return value.
 */
using System;
using System.Collections;

namespace BridaFen.Pulse.App.Services
{
    public interface IDeviceInfoService
    {
        void LogAllInfo();

        void LogApplicationInfo();

        void LogDisplayInfo();

        void LogSystemInfo();

        void LogQualityInfo();

        IEnumerator PingCoroutine(Action OnSuccess, Action OnError);
    }
}
