/*
 * Draws the skill charge as a ring of arc sections, with a number and a full-charge effect.
 * UpdateView rebuilds the sections only when the division count changes. It then sets each
 * section's fill, rotation and colour and updates the remaining-count label and the VFX.
 * IncreaseCounter adds to the active count that UpdateView stored last, so UpdateView must run
 * first. ClearData resets that stored state.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class SkillCounterView : PrefabContainer
    {
        [SerializeField, Header("Skill display parameters")]
        private float initialRotation = 5f;

        [SerializeField] private float spacing = 0.1f;
        [SerializeField, Header("Skill section prefab")] private GameObject skillCounterSection = default;
        [SerializeField, Header("Skill count number reference")] private NumberTextController skillCount = default;

        [Header("Skill VFX container reference")]
        [SerializeField] private GameObject skillVFX = default;

        [Header("Skill Counter Animation Time")]
        [SerializeField] private float skillCountIncreaseTime = 1f;

        /// <summary>
        /// Both values start at -1 and are set back to -1 by ClearData. Because -1 equals -1,
        /// IsFull reads true in that state, so the next update never counts as "just filled" and
        /// plays no sound.
        /// </summary>
        private int maxDivisions = -1;
        private int localActiveDivisions = -1;

        public bool IsFull => localActiveDivisions == maxDivisions;

        private float sectionFillValue;
        private float sectionRotationValue;

        private List<GameObject> skillCounterSections;
        private int instancesCount;

        private const float fullLoop = 1f;
        private const float fullLoopDegrees = 360f;

        /// <summary>
        /// The new count is capped at the stored maximum. For example, with 4 divisions and 3
        /// active, adding 2 gives 5, which is capped to 4.
        /// </summary>
        public void IncreaseCounter(int increaseAmount, bool playAudio = false)
        {
            int localActive = localActiveDivisions;
            localActive += increaseAmount;
            if (localActive > maxDivisions)
                localActive = maxDivisions;
            UpdateView(maxDivisions, localActive, playAudio);
        }

        public void UpdateView(int divisions, int activeDivisions, bool playAudio = false)
        {
            // instancesCount starts at 0. Sections are destroyed and created again only when the
            // count changes, which keeps the tweens running on sections that are reused.
            if (divisions != instancesCount)
            {
                CleanView();
                instancesCount = divisions;

                // Each section takes its share of the full circle minus a gap. With 4 divisions
                // and spacing 0.1, fill is 0.25 - 0.1 = 0.15 and each step is 90 degrees.
                sectionFillValue = (fullLoop / divisions) - spacing;
                sectionRotationValue = fullLoopDegrees / divisions;
                skillCounterSections = InstantiatePrefabs(divisions, skillCounterSection);
            }
            DisplayDivisions(divisions, activeDivisions, playAudio);
            UpdateText(divisions, activeDivisions);
            UpdateVFX(divisions, activeDivisions);
        }

        private void DisplayDivisions(int divisions, int activeDivisions, bool playAudio)
        {
            // The old full state is read before the new counts are stored. This lets the sound
            // play only on the change from not full to full.
            bool wasFull = IsFull;
            localActiveDivisions = activeDivisions;
            maxDivisions = divisions;
            if (!wasFull && IsFull)
            {
                if (playAudio)
                {
                    AudioTrigger.Skill_fully_charged.PlaySfx();
                }
            }

            bool filled = true;
            for (int i = 0; i < divisions; i++)
            {
                // Sections are filled in index order. Once i reaches activeDivisions, filled stays
                // false for every later section; with 4 divisions and 1 active, only section 0 is
                // filled.
                if (i >= activeDivisions)
                {
                    filled = false;
                }
                SkillCounterSectionView section = skillCounterSections[i].GetComponent<SkillCounterSectionView>();
                if (section != null)
                {
                    // Section i is turned to i times the step plus the offset. With 4 divisions
                    // that gives 5, 95, 185 and 275 degrees.
                    section.UpdateView(sectionFillValue, filled, (i * sectionRotationValue) + initialRotation, skillCountIncreaseTime);
                }
            }
        }

        private void UpdateText(int divisions, int activeDivisions)
        {
            if (skillCount != null)
            {
                // The label shows how many divisions are still missing: with 4 divisions and 1
                // active it shows 3.
                int value = divisions - activeDivisions;
                skillCount.Value = value;
            }
        }

        private void UpdateVFX(int divisions, int activeDivisions)
        {
            if (skillVFX != null)
            {
                // The effect is on only when the active count reaches or passes the division
                // count.
                if (activeDivisions >= divisions)
                {
                    skillVFX.SetActive(true);
                }
                else
                {
                    skillVFX.SetActive(false);
                }
            }
        }

        public void ClearData()
        {
            maxDivisions = -1;
            localActiveDivisions = -1;
        }
    }
}
