/*
 * Gives battle code access to the deck layout: mulligan, hand and skill cut-in slot controllers,
 * plus fixed transforms for the card pool, graveyard, leader and similar spots. Slot methods
 * delegate to the matching SlotController. The Get methods return a slot by index, while the Use
 * methods pass a battle id to claim one. ShowHandStats tweens the hand canvas and the tray icon
 * together. Awake hides the tray button.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Battle.AnimationTimes;

using DG.Tweening;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.BattleModule
{
    public class BattleDeckView : MonoBehaviour
    {
        #region Inspector Fields

        [SerializeField]
        private SlotController mulliganSlots;

        [SerializeField]
        private SlotController handSlots;

        [SerializeField]
        private SlotController skillCutInSlots;

        [SerializeField]
        private GameObject trayIcon;

        [SerializeField]
        private RectTransform handSlotsCanvasTransform;

        [SerializeField]
        private Transform showHandStatsPosition;

        [SerializeField]
        private Transform hideHandStatsPosition;

        [SerializeField]
        private Vector3 showHandStatsCanvasPosition;

        [SerializeField]
        private Vector3 hideHandStatsCanvasPosition;

        [SerializeField]
        private Transform cardPoolSlot;

        [SerializeField]
        private Transform graveyard;

        [SerializeField]
        private Transform outPosition;

        [SerializeField]
        private Transform showCardPosition;

        [SerializeField]
        private Transform mulliganDiscardedSlot;

        [SerializeField]
        private Transform leaderInitialPosition;

        [SerializeField]
        private Transform leaderShowPosition;

        #endregion

        #region Properties

        public Transform CardPoolSlot
        {
            get
            {
                return cardPoolSlot;
            }
        }

        public Transform Graveyard
        {
            get
            {
                return graveyard;
            }
        }

        public Transform OutPosition
        {
            get
            {
                return outPosition;
            }
        }

        public Transform ShowCardPosition
        {
            get
            {
                return showCardPosition;
            }
        }

        public Transform MulliganDiscardedSlot
        {
            get
            {
                return mulliganDiscardedSlot;
            }
        }

        public Transform LeaderInitialPosition
        {
            get
            {
                return leaderInitialPosition;
            }
        }

        public Transform LeaderShowPosition
        {
            get
            {
                return leaderShowPosition;
            }
        }

        #endregion

        #region Monobehaviour Methods

        private void Awake()
        {
            ShowTrayButton(false);
        }

        #endregion

        #region Public Methods

        public void ShowTrayButton(bool value)
        {
            if (trayIcon != null)
            {
                trayIcon.SetActive(value);
            }
        }

        /// <summary>
        /// True moves the hand canvas to its show position and shrinks the tray icon to zero. False
        /// moves the canvas to its hide position and restores the icon's scale to 1. Both tweens
        /// are inserted at time 0, so they run together, and the coroutine ends when the sequence
        /// completes.
        /// </summary>
        public IEnumerator ShowHandStats(bool value)
        {
            Sequence animationsSequence = DOTween.Sequence();

            Vector3 targetPosition = !value ? hideHandStatsCanvasPosition : showHandStatsCanvasPosition;
            Vector3 targetScale = !value ? new Vector3(1f, 1f, 1f) : new Vector3(0f, 0f, 0f);

            animationsSequence.Insert(0f, handSlotsCanvasTransform.DOLocalMove(targetPosition, BattleAnimationTimes.Instance.Common_Quarter_Second));
            animationsSequence.Insert(0f, trayIcon.transform.DOScale(targetScale, BattleAnimationTimes.Instance.Common_Quarter_Second));

            yield return animationsSequence.WaitForCompletion();
        }

        /// <summary>
        /// Frees the mulligan slot whose content matches this battle character id.
        /// </summary>
        public void ReturnMulliganSlot(int battleCharacterId)
        {
            this.mulliganSlots.FreeSlotWithContent(battleCharacterId);
        }

        /// <summary>
        /// Returns the content id held by the hand slot at this index.
        /// </summary>
        public int GetHandContentByIndex(int slotIndex)
        {
            return this.handSlots.GetSlotByIndex(slotIndex).ContentId;
        }

        public void ReturnHandSlot(int battleCharacterId)
        {
            this.handSlots.FreeSlotWithContent(battleCharacterId);
        }

        public void ReturnAllHandSlots()
        {
            this.handSlots.ReturnAllSlots();
        }

        public void ResetAllSlotsVisibility()
        {
            // Concat walks the mulligan slots first and then the hand slots, reactivating each
            // slot's object.
            foreach (Transform slot in mulliganSlots.SlotTransforms.Concat(handSlots.SlotTransforms))
            {
                slot.gameObject.SetActive(true);
            }
        }

        public void ReturnAllMulliganSlots()
        {
            this.mulliganSlots.ReturnAllSlots();
        }

        public SlotData GetMulliganSlotPosition(int slotPosition)
        {
            return this.mulliganSlots.GetSlotByIndex(slotPosition);
        }

        /// <summary>
        /// Claims the mulligan slot at this index for the given battle id and returns its data.
        /// </summary>
        public SlotData UseMulliganSlotPosition(int slotPosition, int battleId)
        {
            return this.mulliganSlots.UseSlotByIndex(slotPosition, battleId);
        }

        public SlotData GetHandSlotPosition(int slotPosition)
        {
            return this.handSlots.GetSlotByIndex(slotPosition);
        }

        public SlotData GetSkillSlotPosition(int slotPosition)
        {
            return this.skillCutInSlots.GetSlotByIndex(slotPosition);
        }

        public SlotData UseHandSlotByPosition(int slotPosition, int battleId)
        {
            return this.handSlots.UseSlotByIndex(slotPosition, battleId);
        }

        /// <summary>
        /// Leaves the choice of slot to the hand controller's UseNextAvailableSlot.
        /// </summary>
        public SlotData UseNextHandAvalaibleSlot(int battleCharacterId)
        {
            return this.handSlots.UseNextAvailableSlot(battleCharacterId);
        }
        #endregion
    }
}
