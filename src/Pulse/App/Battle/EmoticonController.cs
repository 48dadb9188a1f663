/*
 * Declares an empty MonoBehaviour component with no fields, state or behaviour.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class EmoticonController : MonoBehaviour
    {
    }
}
