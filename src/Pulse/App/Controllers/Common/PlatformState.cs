using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [ExecuteInEditMode]
    public class PlatformState : MonoBehaviour
    {
        [System.Flags]
        public enum PlatformId
        {
            Android = 1 << 0,
            iOS = 1 << 1
        }

        [System.Serializable]
        public struct PlatformObject
        {
            public PlatformId platform;
            public GameObject target;
        }

        [SerializeField]
        private PlatformObject[] states;
        [SerializeField]
        private bool overrideRealPlatform = false;
        [SerializeField]
        private PlatformId overridingId;

        private PlatformId platform;

        public PlatformId Platform
        {
            get { return platform; }
            set
            {
                PlatformId theId = platform;
                if (overrideRealPlatform)
                {
                    theId = value;
                }
                else
                {
                    theId = GetDefaultPlatform();
                }

                if (theId != platform)
                {
                    platform = theId;
                    foreach (var state in states)
                    {
                        state.target.SetActive((state.platform & platform) != 0);
                    }
                }
            }
        }

        private void OnEnable()
        {
            Platform = GetDefaultPlatform();
        }

        private PlatformId GetDefaultPlatform()
        {
            PlatformId defaultPlatform = 0;
#if UNITY_ANDROID
            defaultPlatform |= PlatformId.Android;
#elif UNITY_IOS
            defaultPlatform |= PlatformId.iOS;
#endif
            return defaultPlatform;
        }

        private void Update()
        {
        }
    }
}
