/*
 * Holds one puzzle reward with its id and shows it through the view, using a reward info built by
 * the factory. On collect it hands itself to the owner's callback and then turns the view's effect
 * off.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.PuzzleModule;
using System;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Puzzle
{
    public class PuzzleRewardNodeController : MonoBehaviour
    {
        [SerializeField]
        private PuzzleRewardNodeView puzzleRewardNodeView;
        [Inject]
        private IRewardInfoFactory _rewardInfoFactory;

        public IReward Reward { get; private set; }
        public int Id { get; private set; }

        private Action<PuzzleRewardNodeController> OnCollect;

        public void Initialize(IReward reward, int id, Action<PuzzleRewardNodeController> onCollect)
        {
            OnCollect = onCollect;
            Id = id;
            Reward = reward;
            puzzleRewardNodeView.Initialize(_rewardInfoFactory.Create(Reward));
        }

        public void CollectReward()
        {
            // The controller passes itself so the owner can read Reward and Id; the effect is
            // turned off even when no callback is set.
            if (OnCollect != null)
                    OnCollect(this);
            puzzleRewardNodeView.EnableVFX(false);
        }
    }
}
