/*
 * Implements IFooterController with a Display setter that does nothing, so assigning Display here
 * has no effect.
 */
using BridaFen.Pulse.App.UIControllers;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    public class FooterTestController : MonoBehaviour, IFooterController
    {
        public bool Display
        {
            set
            {
            }
        }
    }
}
