/*
 * Empty component that runs in edit mode and adds no behavior of its own.
 */
using UnityEngine;

namespace BridaFen.Common.Singleton
{
    [ExecuteInEditMode]
    public class DeleteOnEdit : MonoBehaviour {

    }
}
