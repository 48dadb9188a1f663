/*
 * Draws one day of a daily reward calendar. A caller sets DailyReward, CurrentDay, Reward and
 * OnClickAction, then calls UpdateView. UpdateView hides all five state containers and shows the
 * one chosen by comparing the player's current day with the reward's day: locked or available,
 * each with a featured variant, or claimed. Locked and available states fill day and quantity
 * texts and build a reward thumbnail through the injected factory. Clicking hands the day's reward
 * entry back through the stored callback.
 */
using System;
using UnityEngine;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.Utils;

namespace BridaFen.Pulse.App.Controllers.DailyReward
{
  public class DailyRewardCellController : MonoBehaviour
  {
    [SerializeField]
    [Header("Claimed")]
    private GameObject claimed_Container;
    [SerializeField]
    private NumberTextController claimed_RewardDay;

    [SerializeField]
    [Header("Avalaible")]
    private GameObject avalaible_Container;
    [SerializeField]
    private Transform avalaible_RewardContainer;
    [SerializeField]
    private NumberTextController avalaible_RewardDay;
    [SerializeField]
    private NumberTextController avalaible_RewardAmount;

    [Header("Locked")]
    [SerializeField]
    private GameObject locked_Container;
    [SerializeField]
    private Transform locked_RewardContainer;
    [SerializeField]
    private NumberTextController locked_RewardDay;
    [SerializeField]
    private NumberTextController locked_RewardAmount;

    [Header("Featured Locked")]
    [SerializeField]
    private GameObject featuredLocked_Container;
    [SerializeField]
    private Transform featuredLocked_RewardContainer;
    [SerializeField]
    private NumberTextController featuredLocked_RewardDay;
    [SerializeField]
    private NumberTextController featuredLocked_RewardAmount;

    [SerializeField]
    [Header("Featured Avalaible")]
    private GameObject featuredAvalaible_Container;
    [SerializeField]
    private Transform featuredAvalaible_RewardContainer;
    [SerializeField]
    private NumberTextController featuredAvalaible_RewardDay;
    [SerializeField]
    private NumberTextController featuredAvalaible_RewardAmount;

    /// <summary>
    /// Zenject injects the factory bound under the "Small" identifier.
    /// </summary>
    [Zenject.Inject("Small")]
    private IRewardInfoFactory _rewardInfoFactory;

    /// <summary>
    /// Scale for card back and character thumbnails; every other product type uses
    /// otherRewardThumbnailScale.
    /// </summary>
    [SerializeField]
    private float cardRewardThumbnailScale = 0.07f;

    [SerializeField]
    private float otherRewardThumbnailScale = 1.0f;

    /// <summary>
    /// UpdateView dereferences this, so it must be set before the first UpdateView.
    /// </summary>
    private IDailyBonusReward dailyReward;
    private int currentDay;

    /// <summary>
    /// Read for its quantity in the locked and available states and used to build the thumbnail;
    /// claimed cells do not read it.
    /// </summary>
    private IReward reward;

    private Action<IDailyBonusReward> onClickAction;

    public IDailyBonusReward DailyReward
    {
      set
      {
        this.dailyReward = value;
      }
    }

    public int CurrentDay
    {
      set
      {
        this.currentDay = value;
      }
    }

    public IReward Reward
    {
      set
      {
        this.reward = value;
      }
    }

    public Action<IDailyBonusReward> OnClickAction
    {
      set
      {
        this.onClickAction = value;
      }
    }

    public void UpdateView()
    {
      // Hiding every container first means only one stays active when UpdateView runs again after
      // the day changes.
      DisableContainers();

      // With current day 3: a day-5 reward shows locked, a day-3 reward available, a day-2 reward
      // claimed.
      if (this.currentDay < this.dailyReward.Day)
      {
        this.ShowLockedReward();
      }
      else if (this.currentDay == this.dailyReward.Day)
      {
        this.ShowAvalaibleReward();
      }
      else if (this.currentDay > this.dailyReward.Day)
      {
        this.ShowClaimedReward();
      }
    }

    public void OnClick()
    {
      if (this.onClickAction != null)
      {
        this.onClickAction(this.dailyReward);
      }
    }

    private void ShowLockedReward()
    {
      if (this.dailyReward.Featured)
      {
        this.featuredLocked_Container.SetActive(true);
        this.featuredLocked_RewardDay.Value = this.dailyReward.Day;
        this.featuredLocked_RewardAmount.Value = this.reward.Quantity;
        this.CreateReward(this.featuredLocked_RewardContainer);
      }
      else
      {
        this.locked_Container.SetActive(true);
        this.locked_RewardDay.Value = this.dailyReward.Day;
        this.locked_RewardAmount.Value = this.reward.Quantity;
        this.CreateReward(this.locked_RewardContainer);
      }
    }

    private void ShowAvalaibleReward()
    {
      if (this.dailyReward.Featured)
      {
        this.featuredAvalaible_Container.SetActive(true);
        this.featuredAvalaible_RewardDay.Value = this.dailyReward.Day;
        this.featuredAvalaible_RewardAmount.Value = this.reward.Quantity;
        this.CreateReward(this.featuredAvalaible_RewardContainer);
      }
      else
      {
        this.avalaible_Container.SetActive(true);
        this.avalaible_RewardDay.Value = this.dailyReward.Day;
        this.avalaible_RewardAmount.Value = this.reward.Quantity;
        this.CreateReward(this.avalaible_RewardContainer);
      }

      // A check-box sound plays each time an available cell is drawn, featured or not.
      App.AudioModule.AudioTriggerExtensions.PlaySfx(Domain.AudioModule.AudioTrigger.Check_box, null);
    }

    private void ShowClaimedReward()
    {
      // Claimed cells show only the day: no amount, no thumbnail, no featured variant.
      this.claimed_Container.SetActive(true);
      this.claimed_RewardDay.Value = this.dailyReward.Day;
    }

    private void CreateReward(Transform parent)
    {
      // With no reward, no thumbnail is made; the factory's result is also skipped when it has no
      // Transform.
      if (this.reward != null)
      {
        var uiRewardInfo = this._rewardInfoFactory.Create(this.reward);
        if (uiRewardInfo.Transform != null)
        {
          // worldPositionStays false keeps the thumbnail's local position, rotation and scale
          // relative to the new parent.
          uiRewardInfo.Transform.SetParent(parent, false);

          // With the serialized defaults, card backs and characters get scale 0.07 and all other
          // types 1.0.
          switch (this.reward.ProductTypeEnum)
          {
            case Domain.BankModule.Constants.BankConstants.ProductType.CARDBACK:
              uiRewardInfo.Transform.localScale = this.cardRewardThumbnailScale * Vector3.one;
              break;
            case Domain.BankModule.Constants.BankConstants.ProductType.CHARACTER:
              uiRewardInfo.Transform.localScale = this.cardRewardThumbnailScale * Vector3.one;
              break;
            default:
              uiRewardInfo.Transform.localScale = this.otherRewardThumbnailScale * Vector3.one;
              break;
          }
        }
      }
    }

    private void DisableContainers()
    {
      this.claimed_Container.SetActive(false);
      this.avalaible_Container.SetActive(false);
      this.locked_Container.SetActive(false);
      this.featuredAvalaible_Container.SetActive(false);
      this.featuredLocked_Container.SetActive(false);
    }
  }
}
