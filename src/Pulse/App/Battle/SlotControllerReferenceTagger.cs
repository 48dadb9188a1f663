/*
 * Adds a ReferenceTag to each slot transform of a SlotController, named by formatting tagFormat
 * with the slot's 1-based number. When child names are set, it also gives each slot a
 * ChildReferenceTagger with paired child and button tags. Tagging runs on Awake and again whenever
 * TagFormat is assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class SlotControllerReferenceTagger : MonoBehaviour
    {
        [SerializeField]
        SlotController slotController;

        [SerializeField]
        string tagFormat;
        
        [SerializeField]
        string parentName;

        [SerializeField]
        string[] childNames;

        [SerializeField]
        string[] childTagAppends;

        [SerializeField]
        string[] buttonNames;

        [SerializeField]
        string[] specificButtonTags;
        
        /// <summary>
        /// Falls back to a SlotController on the same GameObject when none is assigned in the
        /// inspector.
        /// </summary>
        SlotController SlotController
        {
            get
            {
                if(slotController == null)
                {
                    slotController = GetComponent<SlotController>();
                }

                return slotController;
            }
        }

        public string TagFormat
        {
            get
            {
                return tagFormat;   
            }

            set
            {
                tagFormat = value;
                AddTagsToSlots();
            }
        }

        void Awake()
        {
            AddTagsToSlots();
        }

        void AddTagsToSlots()
        {
            // The format needs a "{0}" placeholder for the slot number; without one nothing is
            // tagged.
            if(SlotController == null || string.IsNullOrEmpty(tagFormat) || !tagFormat.Contains("{0}"))
            {
                return;
            }

            for (int i = 0; i < SlotController.SlotTransforms.Length; i++)
            {
                var slotTransform = SlotController.SlotTransforms[i];
                var referenceTag = slotTransform.gameObject.GetOrAddComponent<ReferenceTag>();
                // 1-based numbering: with format "slot_{0}", the slot at index 0 gets "slot_1".
                var tagValue = i + 1;
                referenceTag.Tag = string.Format(tagFormat, tagValue);

                // With no child names, this slot gets no ChildReferenceTagger, and its button tags
                // are skipped too.
                if(childNames.Length == 0)
                {
                    continue;
                }

                var childReferenceTagger = slotTransform.gameObject.GetOrAddComponent<ChildReferenceTagger>();

                for (int j = 0; j < childNames.Length; j++)
                {
                    // Names and appends are paired by index, and the shorter array sets the count:
                    // three names with two appends tag only the first two.
                    if(childTagAppends.Length <= j)
                    {
                        break;
                    }

                    childReferenceTagger.AddChildReferenceTag(childNames[j], childTagAppends[j]);
                }

                for (int k = 0; k < buttonNames.Length; k++)
                {
                    if(specificButtonTags.Length <= k)
                    {
                        break;
                    }

                    // ParentName is only set when at least one button name and tag pair exists.
                    childReferenceTagger.ParentName = parentName;
                    childReferenceTagger.AddSpecificButtonReferenceTag(buttonNames[k], specificButtonTags[k]);
                }
            } 
        }
    }
}
