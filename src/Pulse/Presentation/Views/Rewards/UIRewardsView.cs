/*
 * Shows rewards one at a time in a panel, using one DOTween Sequence per reward. Each sequence
 * clears the previous reward, applies the new reward's values, plays a sound, scales the panel up
 * and then holds for rewardStayDuration. ShowReward builds and plays the sequence and yields until
 * it completes, and SkipRewardAnimation jumps it to the end. The last shown reward is kept in
 * previousReward so Reset can hand it back through OnReturnReward or destroy it. Awake must run
 * before the first show, because it captures the scale the panel grows back to.
 */
using System.Collections;
using System;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Rewards
{
    public class UIRewardsView : MonoBehaviour
    {
        /// <summary>
        /// False before the first ShowReward call and once the latest sequence has finished.
        /// </summary>
        public bool IsPlaying
        {
            get { return currentSequence != null && currentSequence.IsPlaying(); }
        }

        /// <summary>
        /// Durations are in seconds. The appear duration covers the scale-up and text fade-in, the
        /// disappear duration covers the fade-out of the previous reward, and the stay duration is
        /// the pause after the reward is fully shown.
        /// </summary>
        [Header("Rewards")]

        [SerializeField]
        [Range(0f, 2f)]
        private float rewardAppearDuration = 0.3f;

        [SerializeField]
        private Ease rewardAppearEaseType = Ease.Linear;

        [Range(0f, 2f)]
        [SerializeField]
        private float rewardDisappearDuration = 0.25f;

        [SerializeField]
        private Ease rewardDisappearEaseType = Ease.Linear;

        [Range(0f, 5f)]
        [SerializeField]
        private float rewardStayDuration = 0.8f;

        /// <summary>
        /// Parent that holds a new reward's object from the start of ShowReward until its values
        /// are applied, so it stays out of the panel while the previous one fades.
        /// </summary>
        [SerializeField]
        private Transform hideContainer = null;

        /// <summary>
        /// Its alpha hides or shows the whole panel, and its scale going from zero to the captured
        /// value makes the reward grow in.
        /// </summary>
        [SerializeField]
        private CanvasGroup rewardContainer = null;

        /// <summary>
        /// When assigned, character and cardback rewards go here instead of under rewardContainer.
        /// </summary>
        [SerializeField]
        private Transform cardRewardContainer = null;

        [SerializeField]
        private Text rewardTitleText = null;

        [SerializeField]
        private Text rewardDescriptionText = null;

        [SerializeField]
        private Text quantityValueText = null;

        [SerializeField]
        private EventRewardBadgeView eventRewardBadgeView = null;

        /// <summary>
        /// When set, Reset passes the outgoing reward here instead of destroying its object, so the
        /// owner decides what happens to it.
        /// </summary>
        public Action<UIRewardInfo> OnReturnReward;

        /// <summary>
        /// Reward whose object currently sits in the panel. SetRewardValues sets it and Reset
        /// clears it.
        /// </summary>
        private UIRewardInfo previousReward;
        /// <summary>
        /// X scale captured in Awake and used as the uniform target of the scale-up, since Reset
        /// shrinks the panel to zero.
        /// </summary>
        private float transformContainerScale;

        private Sequence currentSequence;
        /// <summary>
        /// When not null, shown as the title in place of each reward's Desc.
        /// </summary>
        private string title;

        /// <summary>
        /// Applies one alpha to all three texts, skipping any that is not assigned. The panel's
        /// CanvasGroup alpha is separate.
        /// </summary>
        private float TextAlpha
        {
            set
            {
                if (rewardTitleText != null)
                {
                    rewardTitleText.SetAlpha(value);
                }

                if (rewardDescriptionText != null)
                {
                    rewardDescriptionText.SetAlpha(value);
                }

                if (quantityValueText != null)
                {
                    quantityValueText.SetAlpha(value);
                }
            }
        }

        private string TitleText
        {
            set
            {
                if (rewardTitleText == null)
                {
                    return;
                }

                rewardTitleText.text = value;
            }
        }

        private string DescriptionText
        {
            set
            {
                if (rewardDescriptionText == null)
                {
                    return;
                }

                rewardDescriptionText.text = value;
            }
        }

        private int Quantity
        {
            set
            {
                if (quantityValueText == null)
                {
                    return;
                }

                quantityValueText.text = value.ToString();
            }
        }

        private void Awake()
        {
            // Read before any Reset can set the scale to zero; otherwise the scale-up would target
            // zero and the panel would never appear.
            transformContainerScale = rewardContainer.transform.localScale.x;
        }

        public void SetTitle(string title)
        {
            this.title = title;
        }

        /// <summary>
        /// An event reward takes precedence over a PvP season, and with neither the badge is
        /// hidden. Nothing happens when no badge view is assigned.
        /// </summary>
        public void EnableEventRewardBadge(IEventReward eventReward, IPvpSeason pvpSeason)
        {
            if (eventReward != null)
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(true);
                    eventRewardBadgeView.Setup(eventReward);
                }
            }
            else if (pvpSeason != null)
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(true);
                    eventRewardBadgeView.Setup(pvpSeason);
                }
            }
            else
            {

                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shrinks the panel to zero scale, disposes of the reward it was showing and clears the
        /// text alpha, leaving the CanvasGroup alpha as it is. A second call does not touch the old
        /// reward again, because previousReward is cleared after the first.
        /// </summary>
        public void Reset()
        {
            rewardContainer.transform.localScale = Vector3.zero;

            if (previousReward != null)
            {
                if (OnReturnReward != null)
                {
                    OnReturnReward(previousReward);
                }
                else
                {
                    Destroy(previousReward.Transform.gameObject);
                }

                previousReward = null;
            }

            TextAlpha = 0f;
        }

        /// <summary>
        /// Does nothing before the first ShowReward call.
        /// </summary>
        public void SkipRewardAnimation()
        {
            if (currentSequence != null)
            {
                // Passing true jumps to the end values and also fires the internal callbacks, so
                // the SetRewardValues, alpha and sound callbacks still waiting are run.
                currentSequence.Complete(true);
            }
        }

        /// <summary>
        /// Index 0 clears the previous reward at once, while a later index fades it out as the
        /// first part of the sequence. For rewards shown with indices 0, 1 and 2, only the first
        /// appears without a fade-out before it. The coroutine ends when the sequence completes,
        /// whether it plays through or SkipRewardAnimation is called.
        /// </summary>
        public IEnumerator ShowReward(UIRewardInfo rewardInfo, int index)
        {
            currentSequence = DOTween.Sequence();

            if (index > 0)
            {
                // Runs immediately while the sequence is still being built, so the new object is
                // parked out of the panel before anything plays.
                HideNewReward(rewardInfo);
                HidePreviousRewardSequence(rewardInfo);
                currentSequence.AppendInterval(0.01f);
            }
            else
            {
                HideNewReward(rewardInfo);
                // The previous reward is cleared now, before the sequence plays, instead of by a
                // queued callback.
                HidePreviousReward(rewardInfo);
            }

            // Values, sound and appearance are queued in this order, so the text and object change
            // while the panel is at zero scale with hidden text, and only then does the panel grow
            // in.
            SetRewardValuesSequence(rewardInfo);

            currentSequence.AppendCallback(()=> SelectSound(rewardInfo));            

            ShowCurrentRewardSequence();

            // WaitForCompletion returns a yield instruction that ends when the sequence completes.
            yield return currentSequence.Play().WaitForCompletion();
        }

        private void SelectSound(UIRewardInfo rewardInfo)
        {
            AudioTrigger soundTrigger = AudioTrigger.Reward;
            // ESSENCE rewards get their own sound, and every other type uses the generic reward
            // sound.
            if (rewardInfo.RewardType == BankConstants.ProductType.ESSENCE)
            {
                soundTrigger = AudioTrigger.Receive_essence;
            }

            soundTrigger.PlaySfx();
        }

        private void HideNewReward(UIRewardInfo rewardInfo)
        {
            rewardInfo.Transform.SetParent(hideContainer.transform, false);
        }

        /// <summary>
        /// The text fades are joined to the panel fade, so everything fades out together over
        /// rewardDisappearDuration, and Reset runs as a callback once that ends.
        /// </summary>
        private void HidePreviousRewardSequence(UIRewardInfo rewardInfo)
        {
            currentSequence.Append(rewardContainer.DOFade(0f, rewardDisappearDuration).SetEase(rewardDisappearEaseType));

            if (rewardTitleText != null)
            {
                currentSequence.Join(rewardTitleText.DOFade(0f, rewardDisappearDuration).SetEase(rewardDisappearEaseType));
            }

            if (rewardDescriptionText != null)
            {
                currentSequence.Join(rewardDescriptionText.DOFade(0f, rewardDisappearDuration).SetEase(rewardDisappearEaseType));
            }

            if (quantityValueText != null)
            {
                currentSequence.Join(quantityValueText.DOFade(0f, rewardDisappearDuration).SetEase(rewardDisappearEaseType));
            }            

            currentSequence.AppendCallback(() => Reset());
        }

        private void HidePreviousReward(UIRewardInfo rewardInfo)
        {
            // Jumps straight to the state the fade-out sequence would end in, then calls Reset.
            rewardContainer.alpha = 0f;
            TextAlpha = 0f;
            Reset();
        }

        private void ShowCurrentReward()
        {
        }

        /// <summary>
        /// The panel alpha is set back to 1 by a callback just before scaling, because both hiding
        /// paths leave it at 0. The scale-up and the text fades then run together. With the
        /// defaults, a first reward takes 0.3 s to grow plus 0.8 s of stay, about 1.1 s. A later
        /// reward adds the 0.25 s fade and the 0.01 s gap, about 1.36 s.
        /// </summary>
        private void ShowCurrentRewardSequence()
        {
            currentSequence.AppendCallback(() => rewardContainer.alpha = 1f);

            currentSequence.Append(rewardContainer.transform.DOScale(transformContainerScale, rewardAppearDuration).SetEase(rewardAppearEaseType));

            if (rewardTitleText != null)
            {
                currentSequence.Join(rewardTitleText.DOFade(1f, rewardAppearDuration).SetEase(rewardAppearEaseType));
            }
            
            if (rewardDescriptionText != null)
            {               
                currentSequence.Join(rewardDescriptionText.DOFade(1f, rewardAppearDuration).SetEase(rewardAppearEaseType));
            }
            
            if (quantityValueText != null)
            {
                currentSequence.Join(quantityValueText.DOFade(1f, rewardAppearDuration).SetEase(rewardAppearEaseType));
            }
            
            currentSequence.AppendInterval(rewardStayDuration);
        }

        private void SetRewardValuesSequence(UIRewardInfo rewardInfo)
        {
            // Deferred to play time so it runs after the queued Reset. If it ran immediately,
            // previousReward would already point to the new reward, and Reset would return or
            // destroy the new reward instead of the old one.
            currentSequence.AppendCallback(() => SetRewardValues(rewardInfo));
        }

        private void SetRewardValues(UIRewardInfo rewardInfo)
        {            
            // A title given through SetTitle wins over the reward's Desc and stays in effect for
            // later rewards until SetTitle is called again.
            TitleText = title == null ? rewardInfo.Desc : title;
            Quantity = rewardInfo.Quantity;

            if (rewardInfo.ShowQuantity)
            {
                // A quantity of 5 and a name of "Gold" gives "x5 Gold".
                var name = string.Format("x{0} {1}", rewardInfo.Quantity, rewardInfo.Name);
                DescriptionText = name;
            }
            else
            {
                DescriptionText = rewardInfo.Name;
            }

            // A reward without an object still updates the texts but is not recorded in
            // previousReward, so a later Reset has nothing to return for it.
            if (rewardInfo.Transform != null)
            {
                previousReward = rewardInfo;

                if (cardRewardContainer != null && (rewardInfo.RewardType == BankConstants.ProductType.CHARACTER ||
                                                    rewardInfo.RewardType == BankConstants.ProductType.CARDBACK))
                {
                    rewardInfo.Transform.SetParent(cardRewardContainer, false);
                }
                else
                {
                    rewardInfo.Transform.SetParent(rewardContainer.transform, false);
                }

                // Runs after SetParent so it acts on the object under its new parent.
                rewardInfo.FixRectTransform();
            }
        }

    }



}
