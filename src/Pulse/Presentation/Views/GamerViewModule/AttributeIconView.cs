/*
 * Attribute icon view that adds nothing to DynamicSpriteView.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class AttributeIconView : Common.DynamicSpriteView
    {
    }
}
