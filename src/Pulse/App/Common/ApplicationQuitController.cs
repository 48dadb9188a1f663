/*
 * Ends the running application through Unity's Application.Quit call.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Common
{
    public static class ApplicationQuitController
    {
        public static void QuitApplication()
        {
            Application.Quit();
        }
    }
}
