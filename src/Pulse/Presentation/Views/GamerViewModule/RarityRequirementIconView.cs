/*
 * Rarity requirement icon that adds nothing to its base class.
 */
using BridaFen.Pulse.Presentation.Views.Common;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class RarityRequirementIconView : DynamicSpriteViewWithDefault
    {
   
    }
}
