/*
 * Lists the emoticons defined in master data, sends the chosen one through the PvP service, and
 * relays emoticons to local subscribers as SentEmoticon values. Incoming emotions arrive through
 * the PvP service's OnEmotionReceived event, which the constructor hooks up. The player's own
 * emoticons are relayed right after sending and marked as the player's side. Both paths share the
 * subscribers event.
 */
using BridaFen.Pulse.Domain.Emoticons.Model;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Emoticons.Repositories
{
    public class EmoticonRepository : IEmoticonRepository
	{
        private IDataModelService _dataModelService;
        private IPvpService _pvpService;
        private event Action<SentEmoticon> subscribers;

        public EmoticonRepository(IDataModelService dataModelService, IPvpService pvpService)
		{
            _dataModelService = dataModelService;
            _pvpService = pvpService;

            // From construction on, every emotion reported by the PvP service reaches the
            // subscribers.
            _pvpService.OnEmotionReceived += NotifyEmoticonReceived;
        }

		public bool AreSubscribersRegistered
		{
			get
			{
                return subscribers != null && subscribers.GetInvocationList().Length > 0;
			}
		}

		public Emoticon[] GetAvailableEmoticons()
        {
            var emoticons = _dataModelService.GetDictionaryMasterDataModel<IPvpEmotion>();
            // The array is sized to the dictionary count, and its order follows the dictionary's
            // enumeration.
            var loadInfos = new Emoticon[emoticons.Values.Count];

            var i = 0;
            foreach (var emoticon in emoticons.Values)
            {
                loadInfos[i] = new Emoticon(emoticon);
                i++;
            }

            return loadInfos;
        }

        public void SendEmoticon(Emoticon emoticon)
		{
            _pvpService.SendEmotion<BaseResponse>(emoticon.id, null, null);
            // Notifies locally right away with isPlayerSide true, since no send callbacks are
            // passed.
            NotifyEmoticonReceived(emoticon.id, true);
        }

        public void NotifyEmoticonReceived(long id, bool isPlayerSide)
		{
            // With no subscribers, or an id missing from master data, the call does nothing.
            if (subscribers != null)
            {
                var emotionsDataModel = _dataModelService.GetDictionaryMasterDataModel<IPvpEmotion>();
                IPvpEmotion emotion;
                if (emotionsDataModel.TryGetValue(id, out emotion))
                {
                    var sentEmoticon = new SentEmoticon();
                    sentEmoticon.emoticon = new Emoticon(emotion);
                    sentEmoticon.isPlayerSide = isPlayerSide;

                    subscribers(sentEmoticon);
                }
            }
		}

		public void Subscribe(Action<SentEmoticon> action)
		{
			subscribers += action;
		}

		public void Unsubscribe(Action<SentEmoticon> action)
		{
			subscribers -= action;
		}
    }
}
