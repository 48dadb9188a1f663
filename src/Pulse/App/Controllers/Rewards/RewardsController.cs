/*
 * Steps a UIRewardsView through a sequence of reward displays. Each public Initialize overload
 * turns its input into a list of deferred factory calls, so a UIRewardInfo is built only when its
 * turn comes. The shared private Initialize then resets the view, hooks the return of shown
 * entries to the factory and shows the first one. currentRewardIndex starts at -1 and SkipReward
 * moves it forward. A skip made on the last entry fires the completion callback.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Presentation.Views.Rewards;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Presentation.Views.Utils;

namespace BridaFen.Pulse.App.Controllers.Rewards
{
    public class RewardsController : MonoBehaviour
    {
        [SerializeField] private UIRewardsView rewardsView;

        /// <summary>
        /// When true, reaching the last entry through GoToNextReward fires OnRewardsDone at once
        /// instead of waiting for another SkipReward.
        /// </summary>
        private bool autoCloseOnDone;

        [Inject] IRewardInfoFactory _rewardInfoFactory = null;
        /// <summary>
        /// One creator per displayable entry; each is invoked once, when its index is reached.
        /// </summary>
        private List<Func<UIRewardInfo>> createRewardInfoFunctions;
        private int currentRewardIndex;
        private IEventReward eventReward;
        private IPvpSeason pvpSeason;

        /// <summary>
        /// True when the index sits on the last entry. With 3 entries this happens at index 2. With
        /// an empty list, Count - 1 is -1, which equals the starting index, so an empty sequence
        /// counts as done immediately.
        /// </summary>
        private bool IsDone
        {
            get
            {
                if (createRewardInfoFunctions == null)
                {
                    return false;
                }

                return currentRewardIndex == createRewardInfoFunctions.Count - 1;
            }
        }

        private System.Action OnRewardsDone;

        public void SetTitle(string title)
        {
            rewardsView.SetTitle(title);
        }

        public void Initialize(IRewardDescription[] rewards, IEventReward eventReward, IPvpSeason pvpSeason, System.Action onRewardsDone)
        {
            // Injects on demand when the factory has not been injected yet, because the creators
            // below depend on it.
            if (_rewardInfoFactory == null)
            {
                HierarchyExtensions.Inject(gameObject);
            }

            createRewardInfoFunctions = new List<Func<UIRewardInfo>>();
            this.eventReward = eventReward;
            this.pvpSeason = pvpSeason;
            for (int i = 0; i < rewards.Length; ++i)
            {
                IRewardDescription reward = rewards[i];
                // reward is a loop-local copy, so each lambda captures its own element rather than
                // the last one.
                createRewardInfoFunctions.Add(() => _rewardInfoFactory.Create(reward));
            }

            Initialize(onRewardsDone);
        }

        public void Initialize(IGamerGift[] gifts, System.Action onRewardsDone)
        {
            // This overload leaves eventReward and pvpSeason as they are, so the badge uses values
            // from an earlier call, or null if none was made.
            createRewardInfoFunctions = new List<Func<UIRewardInfo>>();
            for (int i = 0; i < gifts.Length; ++i)
            {
                IGamerGift gift = gifts[i];
                createRewardInfoFunctions.Add(() => _rewardInfoFactory.Create(gift));
            }
            Initialize(onRewardsDone);
        }

        public void Initialize(IRewardResult[] rewardResults, System.Action onRewardsDone)
        {
            if (_rewardInfoFactory == null)
            {
                HierarchyExtensions.Inject(gameObject);
            }

            createRewardInfoFunctions = new List<Func<UIRewardInfo>>();
            for (int i = 0; i < rewardResults.Length; ++i)
            {
                IRewardResult reward = rewardResults[i];
                createRewardInfoFunctions.Add(() => _rewardInfoFactory.Create(reward));
            }
            Initialize(onRewardsDone);
        }

        /// <summary>
        /// The two arrays are parallel, and researchEffectParams is read at every index of the
        /// effect types. NONE entries are skipped, so the displayed indices can differ from the
        /// array indices. For example, types [NONE, X] with params [0, 7] give a single entry for X
        /// with 7.
        /// </summary>
        public void Initialize(ResearchConstants.EffectType[] reserachEffectsType, int[] researchEffectParams, System.Action onRewardsDone)
        {
            if (_rewardInfoFactory == null)
            {
                HierarchyExtensions.Inject(gameObject);
            }

            createRewardInfoFunctions = new List<Func<UIRewardInfo>>();

            for (int i = 0; i < reserachEffectsType.Length; ++i)
            {
                ResearchConstants.EffectType effectType = reserachEffectsType[i];
                int effectParam = researchEffectParams[i];
                if (effectType != ResearchConstants.EffectType.NONE)
                {
                    createRewardInfoFunctions.Add(() => _rewardInfoFactory.Create(effectType, effectParam));
                }
            }

            Initialize(onRewardsDone);
        }

        public void Initialize(IReward[] rewardResults, System.Action onRewardsDone)
        {
            if (_rewardInfoFactory == null)
            {
                HierarchyExtensions.Inject(gameObject);
            }

            createRewardInfoFunctions = new List<Func<UIRewardInfo>>();
            for (int i = 0; i < rewardResults.Length; ++i)
            {
                IReward reward = rewardResults[i];
                createRewardInfoFunctions.Add(() => _rewardInfoFactory.Create(reward));
            }
            Initialize(onRewardsDone);
        }

        private void Initialize(System.Action onRewardsDone)
        {

            rewardsView.Reset();
            
            rewardsView.OnReturnReward = OnReturnReward;
            rewardsView.EnableEventRewardBadge(eventReward, pvpSeason);
            // -1 lets the first GoToNextReward step to index 0.
            currentRewardIndex = -1;
            this.OnRewardsDone = onRewardsDone;
            GoToNextReward();
        }
        
        private void OnReturnReward(UIRewardInfo rewardInfo)
        {
            // Hands a finished reward display back to the factory's ReturnObject so it can be
            // reused.
            _rewardInfoFactory.ReturnObject(rewardInfo);
        }

        public void SkipReward()
        {
            // On the last entry, skipping ends the sequence and invokes OnRewardsDone without a
            // null check. Otherwise any running animation is cut short before advancing.
            if (IsDone)
            {
                OnRewardsDone();
            }
            else
            {
                if (rewardsView.IsPlaying)
                {
                    rewardsView.SkipRewardAnimation();
                }
                GoToNextReward();
            }
        }

        private void GoToNextReward()
        {
            if (IsDone)
            {
                // The last entry ends the sequence here only when autoCloseOnDone is set or the
                // list is empty. An empty list therefore completes during Initialize itself.
                if (autoCloseOnDone || createRewardInfoFunctions.Count == 0)
                {
                    if (OnRewardsDone != null)
                    {
                        OnRewardsDone();
                    }
                }
                return;
            }

            currentRewardIndex++;
            // The entry's creator runs only now, and the view's ShowReward coroutine runs on this
            // MonoBehaviour.
            StartCoroutine(rewardsView.ShowReward(createRewardInfoFunctions[currentRewardIndex](), currentRewardIndex));
        }
    }
}
