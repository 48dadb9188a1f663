/*
 * Draws a skill cooldown bar as a row of pooled BarItemView slots, with one background item and
 * one foreground item per point, keyed from 1 up to the maximum. Init and UpdateView build or
 * reuse the slots, and a foreground item is shown as filled when its index is at most the current
 * cooldown. IncreaseBar and DecreaseBar move the value by one and pulse the whole controller,
 * flipping one slot midway through. ClearData hides the slots but keeps them for reuse, and resets
 * both counters to -1.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class SkillCooldownController : MonoBehaviour
    {
        [SerializeField] private Transform backgroundParentContainer;
        [SerializeField] private Transform foregroundParentContainer;

        [SerializeField] private BarItemView backgroundBarItemPrefab;
        [SerializeField] private BarItemView foregroundBarItemPrefab;

        public float scaleUpAnimationTime = 0.5f;
        public float scaleDownAnimationTime = 0.3f;
        [Range(0f, 1f)] public float scaleUpFactor = 0.2f;

        /// <summary>
        /// Entries are only hidden and never removed, so a later, larger maximum reuses them and
        /// creates only the missing slots.
        /// </summary>
        private Dictionary<int, BarItemView> backgroundAvailableBarItems = new Dictionary<int, BarItemView>();
        private Dictionary<int, BarItemView> foregroundAvailableBarItems = new Dictionary<int, BarItemView>();
        private Sequence currentSequence;

        private int maxSkillCooldown = -1;
        private int localSkillCooldown = -1;
        /// <summary>
        /// Also true after ClearData and before Init, when both counters are -1.
        /// </summary>
        public bool IsFull => localSkillCooldown == maxSkillCooldown;

        public void Init(int maxSkillCooldown)
        {
            this.maxSkillCooldown = maxSkillCooldown;
            SetupBackgroundBar(maxSkillCooldown);
            SetupForegroundBar(maxSkillCooldown);
        }

        /// <summary>
        /// Example on a fresh controller, UpdateView(2, 4): the maximum -1 differs from 4, so four
        /// slots are built and every foreground item is switched off, then the local value becomes
        /// 2 and slots 1 and 2 fill. A cooldown of -1 clears first, then rebuilds an empty bar of
        /// maxSkill slots and leaves the local value at -1.
        /// </summary>
        public void UpdateView(int skillCooldown, int maxSkill)
        {
            if (skillCooldown == -1)
            {
                ClearData();
            }

            if (maxSkillCooldown != maxSkill)
            {
                ClearData();

                Init(maxSkill);
                maxSkillCooldown = maxSkill;
                localSkillCooldown = -1;
                EnableForegroundBarItems(localSkillCooldown);
            }

            if (localSkillCooldown != skillCooldown)
            {
                localSkillCooldown = skillCooldown;
                EnableForegroundBarItems(localSkillCooldown);
            }
        }

        private IEnumerator AnimateBarItemState(int barItemIndex, bool state)
        {
            BarItemView currentBar = GetBarWithIndex(foregroundAvailableBarItems, barItemIndex);

            if (currentBar != null)
            {
                // Finishing the previous pulse restores the resting scale first, so initialScale
                // is never read mid-tween and the bar does not grow with each call.
                currentSequence?.Complete();

                var initialScale = transform.localScale;

                currentSequence = DOTween.Sequence();
                // With scaleUpFactor 0.2 the controller grows to 1.2 times its scale, the slot
                // changes state at the peak, and then it shrinks back.
                currentSequence.Append(transform.DOScale(initialScale * (1f + scaleUpFactor), scaleUpAnimationTime))
                    .AppendCallback(() => { currentBar.SetViewState(state); })
                    .Append(transform.DOScale(initialScale, scaleDownAnimationTime));

                currentSequence.Play();
                yield return currentSequence.WaitForCompletion();
            }
        }

        public IEnumerator IncreaseBar()
        {
            if (localSkillCooldown == maxSkillCooldown) yield break;

            // The slot numbered by the new value fills, so going from 2 to 3 fills slot 3.
            localSkillCooldown++;
            yield return StartCoroutine(AnimateBarItemState(localSkillCooldown, state: true));
        }

        public IEnumerator DecreaseBar()
        {
            if (localSkillCooldown == 0) yield break;

            localSkillCooldown--;
            // The slot for the old value empties, so going from 3 to 2 turns off slot 3.
            yield return StartCoroutine(AnimateBarItemState(localSkillCooldown + 1, state: false));
        }

        public BarItemView GetBarWithIndex(Dictionary<int, BarItemView> availableBarItems, int index)
        {
            if (availableBarItems.ContainsKey(index))
            {
                return availableBarItems[index];
            }

            return null;
        }

        private void SetupBackgroundBar(int skillCooldown)
        {
            SetupBar(skillCooldown, backgroundAvailableBarItems,
                backgroundBarItemPrefab, backgroundParentContainer);
        }

        private void SetupForegroundBar(int skillCooldown)
        {
            SetupBar(skillCooldown, foregroundAvailableBarItems, foregroundBarItemPrefab, foregroundParentContainer);
        }

        private void EnableForegroundBarItems(int skillCooldown)
        {
            // Passing -1 or 0 switches every foreground slot off.
            for (int index = 1; index <= maxSkillCooldown; index++)
            {
                if (foregroundAvailableBarItems.ContainsKey(index))
                {
                    foregroundAvailableBarItems[index].SetViewState(index <= skillCooldown);
                }
            }
        }

        private void SetupBar(
            int skillCooldown,
            Dictionary<int, BarItemView> availableBarItems,
            BarItemView barItemPrefab,
            Transform parentContainer)
        {
            BarItemView barItemView = null;

            // Existing slots are only reactivated and missing ones are instantiated, while slots
            // with a higher index are left untouched.
            for (int index = 1; index <= skillCooldown; index++)
            {
                if (availableBarItems.ContainsKey(index))
                {
                    availableBarItems[index].SetObjectState(true);
                }
                else
                {
                    barItemView = CreateBarItem(barItemPrefab, parentContainer);
                    availableBarItems.Add(index, barItemView);
                }
            }
        }

        public void ClearData()
        {
            foreach (var bar in foregroundAvailableBarItems.Values)
            {
                bar.SetObjectState(false);
            }

            foreach (var bar in backgroundAvailableBarItems.Values)
            {
                bar.SetObjectState(false);
            }

            maxSkillCooldown = -1;
            localSkillCooldown = -1;
        }

        private BarItemView CreateBarItem(BarItemView barPrefab, Transform parent)
        {
            var barItem = Instantiate(barPrefab);
            SetupBar(barItem, parent);
            return barItem;
        }

        private void SetupBar(BarItemView skillBarItemView, Transform barParent)
        {
            if (skillBarItemView == null) return;

            skillBarItemView.SetObjectState(true);
            skillBarItemView.SetViewState(true);

            // Local scale, position and rotation are reset after reparenting so that each new slot
            // sits at the container's origin at unit scale.
            skillBarItemView.transform.SetParent(barParent);
            skillBarItemView.transform.localScale = Vector3.one;
            skillBarItemView.transform.localPosition = Vector3.zero;
            skillBarItemView.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }
}
