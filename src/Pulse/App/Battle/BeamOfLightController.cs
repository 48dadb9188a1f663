/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BeamOfLightController : MonoBehaviour
    {
    }
}
