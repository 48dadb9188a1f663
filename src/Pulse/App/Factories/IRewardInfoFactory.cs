/*
 * Declares overloads that turn each reward source (description, reward, result, gift, shop item,
 * or a research effect with its int parameter) into a UIRewardInfo, plus ReturnObject to hand one
 * back.
 */
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.ResearchModule.Constants;

namespace BridaFen.Pulse.App.Factories
{
    public interface IRewardInfoFactory
    {
        UIRewardInfo Create(IRewardDescription rewardDescription);
        UIRewardInfo Create(IReward rewardModel);
        UIRewardInfo Create(IRewardResult gachaResult);
        UIRewardInfo Create(IGamerGift rewardModel);
        UIRewardInfo Create(IGamerShopItem shopItemModel);
        UIRewardInfo Create(ResearchConstants.EffectType researchEffectType, int researchEffectParam);
        /// <summary>
        /// The only member that takes a UIRewardInfo instead of giving one, so a caller passes back
        /// infos it got from Create.
        /// </summary>
        void ReturnObject(UIRewardInfo rewardInfo);
    }
}
