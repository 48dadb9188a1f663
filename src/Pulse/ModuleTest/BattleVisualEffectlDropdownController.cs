/*
 * Lists battle visual effects in a token-carrying dropdown, labelling each entry only by its Id.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    public class BattleVisualEffectlDropdownController : DropdownControllerWithToken<IBattleVisualEffect>
    {

        public override void OnValueChanged(int itemIndex)
        {
            base.OnValueChanged(itemIndex);
        }

        protected override string GetDataModelString(IBattleVisualEffect dataModel)
        {
            // An effect with id 7 shows as "7".
            return $"{dataModel.Id}";
        }
    }
}
