/*
 * Declares no members, so attaching it adds no behaviour.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class CardRevealCutInPopupPrefabSceneView : MonoBehaviour
    {
    }
}
