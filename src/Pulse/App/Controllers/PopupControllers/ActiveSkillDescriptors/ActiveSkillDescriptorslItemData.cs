/*
 * Per-row data for the skill descriptor list: the cell type used to choose a prefab, the row size
 * taken from that prefab, and the two localized texts.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors
{
    public class ActiveSkillDescriptorslItemData
    {
        public string ItemType {get; set;}
        public Vector2 Size {get; set;}

        public string localizedTitle;
		public string localizedDescription;
    }
}
