/*
 * Reports the internet as available only when Unity's reachability is via a local network or
 * carrier data; it does not check whether any server answers.
 */
using UnityEngine;

namespace BridaFen.Chat.Infrastructure
{
    public class ConnectionTester
    {
        public ConnectionTester ()
        {
        }
        
        public static bool InternetConnectionAvailable ()
        {
            bool available = false;
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
                || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                available = true;
            }

            return available;
        }
    }
}
