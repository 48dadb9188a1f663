/*
 * Builds the emoticon picker and slides it open and closed. Start creates one EmoticonTrayItem per
 * emoticon the service reports as available and gives each OnEmoticonClick as its callback. A
 * click closes the tray and sends that emoticon through the service. isOpen records the last
 * requested state, so ToggleTray picks the opposite move.
 */
using System.Linq;
using BridaFen.Pulse.Domain.Emoticons.Model;
using BridaFen.Pulse.Domain.Emoticons.Services;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
    public class EmoticonTrayController : MonoBehaviour
    {
        [SerializeField]
        private EmoticonTrayItem emoticonPrefab;
        [SerializeField]
        private Transform emoticonRoot;
        [SerializeField]
        private Transform tray;
        [SerializeField]
        private float animationDuration;
        [SerializeField]
        private Vector3 trayOpenPosition;
        [SerializeField]
        private Vector3 trayClosePosition;
        [SerializeField]
        private GameObject[] activateOnTrayOpen;

        [Inject]
        private IEmoticonService _emoticonService;

        private bool isOpen;

        private EmoticonTrayItem[] emoticons;

        public void Start()
        {
            if (_emoticonService == null)
            {
                gameObject.Inject();
            }

            // An empty list leaves the tray with no items.
            var available = _emoticonService.GetAvailableEmoticons();
            emoticons = new EmoticonTrayItem[available.Length];

            for (int i = 0; i < available.Length; i++)
            {
                var emoticon = Instantiate(emoticonPrefab);
                emoticons[i] = emoticon;

                // Parenting with worldPositionStays false and then resetting scale, rotation and
                // position puts every item at emoticonRoot's origin in identity pose.
                emoticon.transform.SetParent(emoticonRoot, false);

                emoticon.gameObject.Inject();

                emoticon.SetEmoticon(available[i]);

                emoticon.transform.localScale = Vector3.one;
                emoticon.transform.localEulerAngles = Vector3.zero;
                emoticon.transform.localPosition = Vector3.zero;

                emoticon.SetClickCallback(OnEmoticonClick);
            }
        }

        private void OnEmoticonClick(Emoticon emoticon)
        {
            CloseTray();
            _emoticonService.SendEmoticon(emoticon);
        }

        public void ToggleTray()
        {
            if (isOpen)
            {
                CloseTray();
            }
            else
            {
                OpenTray();
            }
        }

        public void CloseTray()
        {
            var seq = DOTween.Sequence();
            seq.Join(tray.DOLocalMove(trayClosePosition, animationDuration, true));
            seq.Play();

            // isOpen flips as soon as the move starts, not when it ends, so a toggle during the
            // slide starts the opposite move from the tray's current position.
            isOpen = false;
        }

        public void OpenTray()
        {
            var seq = DOTween.Sequence();
            seq.Join(tray.DOLocalMove(trayOpenPosition, animationDuration, true));
            seq.Play();

            isOpen = true;
        }
    }
}
