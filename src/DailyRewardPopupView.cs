/*
 * Fills a daily login reward popup. UpdateView first makes the overlay opaque, then hands the last
 * featured reward back to its factory and clears the featured container. It then writes the month
 * and year, the next featured day and the days remaining, builds the new featured thumbnail and
 * fades the overlay out. Last, it shows either the card attribute panel or the item description
 * panel, depending on whether card stats were passed. Daily reward cells come in separately
 * through AddReward. prevReward and tweener carry state between calls, so the previous pooled
 * reward can be returned and a running fade finished before a new one starts.
 */
using System;
using BridaFen.MVP.Common;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.Utils;

public class DailyRewardPopupView : MonoBehaviour
{

    private const float VISIBLE_ALPHA = 1f;
    private const float INVISIBLE_ALPHA = 0f;

    [SerializeField] private CardAttributesDisplayView attributesView;
    [SerializeField] private CardSkillDisplayView skillsView;
    [SerializeField] private Transform cardAttributeContainer;
    [SerializeField] private Transform itemAttributeContainer;
    [SerializeField] private Transform dailyRewardsContainer;
    [SerializeField] private Transform featuredRewardContainer;
    [SerializeField] private Image fadeOverlay;

    [SerializeField] private ExtendedTextController cardNameText;
    [SerializeField] private ExtendedTextController dateText;
    [SerializeField] private ExtendedTextController dayBonusText;
    [SerializeField] private ExtendedTextController daysLeftText;
    [SerializeField] private ExtendedTextController itemQuantityText;
    [SerializeField] private ExtendedTextController itemDescriptionText;

    [SerializeField] private string dayLocalizationKey = "loc_login_bonus_day_bonus";
    [SerializeField] private string daysLeftLocalizationKey = "loc_login_bonus_remaining_days";
    /// <summary>
    /// Card backs and characters are shrunk to this scale; every other product type uses
    /// otherRewardThumbnailScale.
    /// </summary>
    [SerializeField] private float cardRewardThumbnailScale = 0.55f;
    [SerializeField] private float otherRewardThumbnailScale = 1f;
    [SerializeField] private float fadeTime = 0.5f;

    [Inject] private ILocalizationService _localizationService;
    /// <summary>
    /// The "Big" injection id selects which IRewardInfoFactory binding is used. Objects it creates
    /// are handed back to the same factory in ClearRewardContainer.
    /// </summary>
    [Inject("Big")] private IRewardInfoFactory _rewardInfoFactory;

    /// <summary>
    /// This is the last featured reward the factory created. It is kept so the next UpdateView can
    /// return it through ReturnObject.
    /// </summary>
    private UIRewardInfo prevReward;

    /// <summary>
    /// This is the overlay fade started most recently. CrossFadeAlpha completes it before starting
    /// another.
    /// </summary>
    private Tweener tweener;

    /// <summary>
    /// The order matters here. The overlay goes opaque before the old reward is cleared, and
    /// CreateFeaturedReward starts the fade only after the new thumbnail is parented. With the
    /// defaults (day 1, featured day 0), the day bonus text is left untouched, and days left is 0 -
    /// 1 = -1, so that text is emptied.
    /// </summary>
    public void UpdateView(DateTime date, int dailyBonusDay = 1, int nextFeaturedDay = 0, IReward nextFeaturedReward = null, ICharacterProfileStats nextFeaturedCardStats = null)
    {
        fadeOverlay.SetAlpha(VISIBLE_ALPHA);
        ClearRewardContainer();
        SetDate(date);
        SetNextFeaturedDay(nextFeaturedDay);
        SetRemainingDays(nextFeaturedDay, dailyBonusDay);
        CreateFeaturedReward(nextFeaturedReward);
        SetItemAttributes(nextFeaturedReward, nextFeaturedCardStats);
    }

    public void AddReward(Transform reward)
    {
        // Passing false keeps the reward's local position, rotation and scale, so it lays out in
        // the container's space rather than keeping its world placement.
        reward.SetParent(dailyRewardsContainer, false);
    }

    private void SetDate(DateTime date)
    {
        // The month text stays empty unless ConditionHasArgument is true for the month. In that
        // case dateText shows only a space and the year.
        var monthString = string.Empty;
        var conditionKey = LocalizationKeys.Months.ConditionKey(date.Month);
        var needsArgument = LocalizationKeys.Months.ConditionHasArgument(date.Month);
        if (needsArgument)
        {
            monthString = _localizationService.GetStringForKey(conditionKey);
        }
        dateText.Value = monthString + " " + date.Year;
    }

    private void SetNextFeaturedDay(int nextFeaturedDay)
    {
        // 0 means there is no featured day, and values above 31 are also skipped. In both cases
        // dayBonusText keeps whatever it showed before, because it is not cleared here.
        if (nextFeaturedDay!=0 && nextFeaturedDay <= 31)
        {
            dayBonusText.Value = _localizationService.GetStringForKey(dayLocalizationKey, nextFeaturedDay);
        }
    }

    private void SetRemainingDays(int nextFeaturedDay, int currentDay)
    {
        // For example, featured day 7 with current day 3 gives 4 days left. A featured day of 3 or
        // earlier gives 0 or less, and the text is cleared.
        var daysLeft = nextFeaturedDay - currentDay;
        if (daysLeft > 0)
        {
            daysLeftText.Value = _localizationService.GetStringForKey(daysLeftLocalizationKey, daysLeft);
        }
        else
        {
            daysLeftText.Value = string.Empty;
        }
    }

    /// <summary>
    /// The fade at the end runs even when reward is null, so the overlay still clears and leaves an
    /// empty featured slot.
    /// </summary>
    private void CreateFeaturedReward(IReward reward)
    {
        if (reward != null)
        {
            var newGameObject = _rewardInfoFactory.Create(reward);

            // This is stored before the Transform check, so the factory object is returned on the
            // next clear even if it has no transform.
            prevReward = newGameObject;

            if (newGameObject.Transform != null)
            {
                newGameObject.Transform.SetParent(featuredRewardContainer, false);
                newGameObject.FixRectTransform();

                // With the defaults, CARDBACK and CHARACTER get 0.55 × Vector3.one and everything
                // else gets 1 × Vector3.one.
                switch (reward.ProductTypeEnum)
                {
                    case BankConstants.ProductType.CARDBACK:
                    case BankConstants.ProductType.CHARACTER:
                        newGameObject.Transform.localScale = cardRewardThumbnailScale * Vector3.one;
                        break;
                    default:
                        newGameObject.Transform.localScale = otherRewardThumbnailScale * Vector3.one;
                        break;
                }
            }
        }
        CrossFadeAlpha(INVISIBLE_ALPHA, fadeTime, fadeOverlay);
    }

    /// <summary>
    /// The card panel needs both card stats and an assigned attributesView. Otherwise the item
    /// panel is shown, and when reward is null, its quantity and description keep their previous
    /// text.
    /// </summary>
    private void SetItemAttributes(IReward reward, ICharacterProfileStats nextFeaturedCardProfile)
    {

        // If the next featured reward is a card display its attributes
        if (nextFeaturedCardProfile != null && attributesView != null)
        {
            cardAttributeContainer.gameObject.SetActive(true);
            itemAttributeContainer.gameObject.SetActive(false);
            cardNameText.Value = nextFeaturedCardProfile.Name;
            // The view is reset before Init, so it starts from a clean state before the new
            // profile is loaded.
            attributesView.Reset();
            attributesView.Init(nextFeaturedCardProfile);
            skillsView.UpdateView(nextFeaturedCardProfile.ActiveSkill, nextFeaturedCardProfile.LeaderActiveSkill, nextFeaturedCardProfile, 5L);
        }
        else //show the featured reward's description if otherwise
        {
            cardAttributeContainer.gameObject.SetActive(false);
            itemAttributeContainer.gameObject.SetActive(true);
            if (reward != null)
            {
                itemQuantityText.Value = reward.Quantity.ToString();
                itemDescriptionText.Value = reward.LocalizedDescription;
            }
        }

    }

    /// <summary>
    /// The pooled object goes back to the factory first. Then every remaining child of the featured
    /// container is destroyed at once, rather than at the end of the frame, so the new thumbnail
    /// never shares the container with old ones.
    /// </summary>
    private void ClearRewardContainer()
    {
        if (prevReward != null)
        {
            _rewardInfoFactory.ReturnObject(prevReward);
            prevReward = null;
        }
        foreach (Transform cell in featuredRewardContainer)
        {
            DestroyImmediate(cell.gameObject);
        }
    }
    
    /// <summary>
    /// This does nothing when renderer is null.
    /// </summary>
    private void CrossFadeAlpha(float alphaValue, float time, Image renderer)
    {
        if (renderer != null)
        {
            // Complete the previous tween.
            CompleteTweener();

            // Because the previous tween was completed first, only this tween drives the overlay
            // alpha from here on.
            tweener = renderer.DOFade(alphaValue, time);
        }
    }

    private void CompleteTweener()
    {
        if (tweener != null)
        {
            // Passing false completes the tween without firing its callbacks, snapping the alpha
            // to that tween's end value.
            tweener.Complete(false);
        }
    }
}
