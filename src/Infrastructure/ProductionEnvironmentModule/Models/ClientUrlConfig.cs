using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaFen.Infrastructure.ProductionEnvironmentModule.Models
{
    public class ClientUrlConfig
    {
        public static string DEFAULT = "default";

        public ClientUrlConfig()
        {
        }

        [JsonProperty("ios")]
        public Dictionary<string, string> Ios { get; set; }

        [JsonProperty("android")]
        public Dictionary<string, string> Android { get; set; }

        public Dictionary<string, string> GetClientURL()
        {
            Dictionary<string, string> clientVersionURL = null;

            #if UNITY_ANDROID
                clientVersionURL = Android;
            #else
                clientVersionURL = Ios;
            #endif

            if (clientVersionURL == null)
                return null;

            return clientVersionURL;

        }
    }

}
