/*
 * Scroller cell that shows one gift. SetData stores the item and, when it carries a gift, rebuilds
 * the title, description, amount, reward visual and expiry timer. The reward visual comes from an
 * injected factory, and the cell hands its previous visual back before asking for a new one.
 * Clicks are passed out through onItemClickedEvent, with the cell itself as the argument.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Gift;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Supernova.Client;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.GiftModuleView
{
	public class GiftBannerView : EnhancedScrollerCellView
	{
		/// <summary>
		/// Compared with the uppercase hex form of ExpireAt. 7FFFFFFF is the largest positive
		/// 32-bit value, so only that exact expiry hides the timer.
		/// </summary>
		private const string NEVER_EXPIRES = "7FFFFFFF";

		[SerializeField]
		private ExtendedTextController giftTitle;
		
		[SerializeField] 
		private ExtendedTextController giftDescrition;
		
		[SerializeField]
		private NumberTextController giftAmount;
		
		[SerializeField]
		private TimerController timeLeftController;
		
		[SerializeField]
		private Transform normalRewardContainer;
		
		[SerializeField]
		private Transform normalRewardImageContainer;
		
		[SerializeField]
		private Transform cardRewardContainer;
		
		[SerializeField]
		private Transform cardBackContainer;
		
		[Inject] 
		private IRewardInfoFactory _rewardInfoFactory;

		public GiftBannerItemData ItemData { get; private set; }

		/// <summary>
		/// Reward object currently parented under one of the containers. It is set only when that
		/// reward had a Transform.
		/// </summary>
		private UIRewardInfo prevReward;
		private bool initialized = false;

		public Action<GiftBannerView> onItemClickedEvent;

		/// <summary>
		/// Runs dependency injection on this object once, on the first SetData, so
		/// _rewardInfoFactory is filled before SetUI uses it.
		/// </summary>
		protected void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				gameObject.Inject();
			}
		}

		public void SetData(GiftBannerItemData itemData)
		{
			Initialize();
			
			ItemData = itemData;

			// With no gift, the UI is left as it was and still shows whatever this reused cell
			// displayed last.
			if (ItemData.GamerGift != null)
			{
				SetUI();
			}
		}

		public void OnBannerClick()
		{
			if (onItemClickedEvent != null)
			{
				onItemClickedEvent(this);
			}
		}

		private void SetUI()
		{
			// Returns the last reward to the factory before creating the next, so each reuse hands
			// back what the previous SetData took.
			if (prevReward != null)
			{
				_rewardInfoFactory.ReturnObject(prevReward);
			}

			UIRewardInfo rewardInfo = _rewardInfoFactory.Create(ItemData.GamerGift);
			
			giftTitle.Value = rewardInfo.Name;
			giftDescrition.Value = rewardInfo.Desc;
			
			giftAmount.Value = ItemData.GamerGift.Quantity;
			
			SetReward(rewardInfo, ItemData.GamerGift.ProductTypeEnum);
			
			SetTimeLeft();
		}

		private void SetReward(UIRewardInfo rewardInfo, BankConstants.ProductType rewardType)
		{
			var localScale = Vector3.one;

			if (rewardInfo.Transform != null)
			{
				// Card backs and characters get their own containers, and every other product type
				// goes into the normal image container. Exactly one container is left active.
				switch (rewardType)
				{
					case BankConstants.ProductType.CARDBACK:
						normalRewardContainer.gameObject.SetActive(false);
						cardRewardContainer.gameObject.SetActive(false);
						cardBackContainer.gameObject.SetActive(true);
						rewardInfo.Transform.SetParent(cardBackContainer, false);
						break;
					
					case BankConstants.ProductType.CHARACTER:
						normalRewardContainer.gameObject.SetActive(false);
						cardRewardContainer.gameObject.SetActive(true);
						cardBackContainer.gameObject.SetActive(false);
						rewardInfo.Transform.SetParent(cardRewardContainer, false);
						break;
					
					default:
						normalRewardContainer.gameObject.SetActive(true);
						cardRewardContainer.gameObject.SetActive(false);
						cardBackContainer.gameObject.SetActive(false);
						rewardInfo.Transform.SetParent(normalRewardImageContainer, false);
						break;
				}
				
				prevReward = rewardInfo;
			}

			rewardInfo.FixRectTransform();
			rewardInfo.Transform.localScale = localScale;
		}

		private void SetTimeLeft()
		{
			var timeLeftString = ItemData.GamerGift.ExpireAt.ToString("X");

			if (timeLeftString == NEVER_EXPIRES)
			{				
				timeLeftController.Hide();
				return;
			}
			
			// Both times go through the same conversion, so their difference is the time
			// remaining. The timer is stopped before restarting so a reused cell drops its old
			// countdown.
			var actualTime = ServerTime.UnixTimeStampToDateTime(ItemData.GamerGift.ExpireAt);
			var currentTime = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
			TimeSpan timeLeftSpan = actualTime - currentTime;
			
			timeLeftController.StopTimer();
			timeLeftController.StartTimer(timeLeftSpan.TotalSeconds);
			timeLeftController.Show();
		}
	}
}
