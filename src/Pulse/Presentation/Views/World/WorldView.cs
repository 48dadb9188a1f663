/*
 * Declares an empty MonoBehaviour that has no fields or behaviour of its own.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.World
{
    public class WorldView : MonoBehaviour
    {
    }
}
