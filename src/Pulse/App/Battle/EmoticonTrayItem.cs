/*
 * Holds one emoticon for the tray, showing its sprite and passing it to the click callback the
 * tray sets; OnClick does nothing until a callback is set.
 */
using System;
using BridaFen.Pulse.Domain.Emoticons.Model;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class EmoticonTrayItem : MonoBehaviour
    {
        [SerializeField]
        private SpriteProxy targetImage;

        private Action<Emoticon> clickCallback;
        private Emoticon emoticon;

        public void SetEmoticon(Emoticon emoticon)
        {
            targetImage.ChangeAsset(emoticon.loadInfo);
            this.emoticon = emoticon;
        }

        public void SetClickCallback(Action<Emoticon> callback)
        {
            clickCallback = callback;
        }

        public void OnClick()
        {
            if (clickCallback != null)
            {
                clickCallback.Invoke(emoticon);
            }
        }
    }
}
