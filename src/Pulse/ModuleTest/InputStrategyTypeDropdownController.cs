/*
 * Lists InputStrategyType values. It keeps the base ToString label, so each entry shows the enum
 * name.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.ModuleTest
{
    public class InputStrategyTypeDropdownController : DropdownControllerWithToken<InputStrategyType>
    {       

        public override void OnValueChanged(int itemIndex)
        {
            base.OnValueChanged(itemIndex);
        }
    }
}
