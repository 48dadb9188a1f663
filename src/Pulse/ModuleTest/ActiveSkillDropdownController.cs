/*
 * Lists active skills in a token-carrying dropdown, labelling each entry with its id and localized
 * name.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    public class ActiveSkillDropdownController : DropdownControllerWithToken<IActiveSkill>
    {
        public override void OnValueChanged(int itemIndex)
        {
            base.OnValueChanged(itemIndex);
        }

        protected override string GetDataModelString(IActiveSkill dataModel)
        {
            // For example, id 12 with the name Fireball gives "12 :: Fireball".
            return $"{dataModel.Id} :: {dataModel.LocalizedName}";
        }
    }
}
