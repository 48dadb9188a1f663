/*
 * Forwards emoticon listing, sending, notification and subscription calls unchanged to the
 * emoticon repository.
 */
using BridaFen.Pulse.Domain.Emoticons.Model;
using BridaFen.Pulse.Domain.Emoticons.Repositories;
using System;

namespace BridaFen.Pulse.Domain.Emoticons.Services
{
    public class EmoticonService : IEmoticonService
    {
		private IEmoticonRepository _emoticonRepository;

		public EmoticonService(IEmoticonRepository emoticonRepository)
		{
			_emoticonRepository = emoticonRepository;
		}

		public Emoticon[] GetAvailableEmoticons()
        {
            return _emoticonRepository.GetAvailableEmoticons();
        }

		public void SendEmoticon(Emoticon emoticon)
		{
			_emoticonRepository.SendEmoticon(emoticon);
		}

		public void NotifyEmoticonReceived(long id, bool isPlayerSide)
		{
			// Lets callers raise a received emoticon for any id; unknown ids are ignored by the
			// repository.
			_emoticonRepository.NotifyEmoticonReceived(id, isPlayerSide);
		}

		public void Subscribe(Action<SentEmoticon> action)
		{
            // Handlers are stored in the repository's event, so each one stays registered until
            // Unsubscribe is called with the same delegate.
            _emoticonRepository.Subscribe(action);
		}

		public void Unsubscribe(Action<SentEmoticon> action)
		{
            _emoticonRepository.Unsubscribe(action);
		}
	}
}
