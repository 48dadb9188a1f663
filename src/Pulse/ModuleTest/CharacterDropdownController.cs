/*
 * Lists characters in a token-carrying dropdown, labelling each entry with its id and localized
 * name.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    public class CharacterDropdownController : DropdownControllerWithToken<ICharacter>
    {
       


        public override void OnValueChanged(int itemIndex)
        {
            base.OnValueChanged(itemIndex);
        }

        protected override string GetDataModelString(ICharacter dataModel)
        {
            // For example, id 3 named Aria shows as "3 :: Aria".
            return $"{dataModel.Id} :: {dataModel.LocalizedName}";
        }
    }
}
