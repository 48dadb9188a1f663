/*
 * Each logging call goes straight to the repository, so what gets logged, and where, is decided
 * there. PingCoroutine returns an iterator that advances only when something drives it, such as
 * StartCoroutine. It yields once per frame until the ping finishes and then invokes one of the two
 * callbacks; a callback left null is skipped.
 */
using BridaFen.Common;
using BridaFen.PerfLib;
using BridaFen.Pulse.App.Repositories;
using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Services
{
    /// <summary>
    /// Forwards device logging to its repository and offers a connectivity check by pinging the game
    /// server's host.
    /// </summary>
    public class DeviceInfoService : IDeviceInfoService
    {
        // The host of the game server address that AppConfig names.
        private static string PING_HOST
        {
            // A new Uri is parsed on every read, and the constructor throws UriFormatException
            // when the configured value is not an absolute URI.
            get { return new Uri(AppConfig.GameServerHost).Host; }
        }

        private IDeviceInfoRepository deviceInfoRepository;

        public DeviceInfoService(IDeviceInfoRepository deviceInfoRepository)
        {
            this.deviceInfoRepository = deviceInfoRepository;
        }

        public void LogAllInfo()
        {
            deviceInfoRepository.LogAllInfo();
        }

        public void LogApplicationInfo()
        {
            deviceInfoRepository.LogApplicationInfo();
        }

        public void LogDisplayInfo()
        {
            deviceInfoRepository.LogDisplayInfo();
        }

        public void LogSystemInfo()
        {
            deviceInfoRepository.LogSystemInfo();
        }

        public void LogQualityInfo()
        {
            deviceInfoRepository.LogQualityInfo();
        }

        public IEnumerator PingCoroutine(Action OnSuccess, Action OnError)
        {
            string NOT_PERMITTED_ANDROID_VERSION = "Android OS 4.3 / API-18";

            string currentOperatingSystem = SystemInfo.operatingSystem;

            // When the operating system string contains this Android version, the ping is skipped
            // and success is reported at once.
            if (currentOperatingSystem.Contains(NOT_PERMITTED_ANDROID_VERSION))
            {
                OnSuccess?.Invoke();
                yield break;
            }

            Ping ping = new Ping(PING_HOST);
            while (!ping.isDone)
            {
                yield return null;
            }
            // A time of -1 after completion means no reply, so any other value, including 0,
            // counts as reachable.
            if (ping.time != -1)
            {
                OnSuccess?.Invoke();
            }
            else
            {
                OnError?.Invoke();
            }
        }
    }
}
