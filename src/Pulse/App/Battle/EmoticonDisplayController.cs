/*
 * Plays a received emoticon on one side of the battle screen. Start subscribes OnReceivedEmoticon
 * to the injected service and makes the toAlpha images transparent. Each emoticon whose side
 * matches isPlayerSide swaps the sprite and runs one DOTween sequence: slide animationTarget under
 * showingPosition while fading in, reparent it to hiddenPosition, hold for displayDuration, then
 * slide and fade out. currentTween holds the running sequence so a new emoticon can finish it
 * first, and OnDestroy removes the subscription.
 */
using BridaFen.Pulse.Domain.Emoticons.Model;
using BridaFen.Pulse.Domain.Emoticons.Services;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
    public class EmoticonDisplayController : MonoBehaviour
    {
        [SerializeField]
        private SpriteProxy image;
        [SerializeField]
        private Transform animationTarget;
        [SerializeField]
        private bool isPlayerSide;
        [SerializeField]
        private float animationDuration;
        [SerializeField]
        private float displayDuration;
        [SerializeField]
        private Image[] toAlpha;
        [SerializeField]
        private Transform hiddenPosition;
        [SerializeField]
        private Transform showingPosition;

        [Inject]
        private IEmoticonService _emoticonService;

        private Tween currentTween;

        public void Start()
        {
            // Falls back to injecting here when the field was not filled, so Subscribe below has a
            // service to call.
            if (_emoticonService == null)
            {
                gameObject.Inject();
            }

            _emoticonService.Subscribe(OnReceivedEmoticon);

            // Images start fully transparent; only the sequence fades them in.
            foreach (var alphaObject in toAlpha)
            {
                Color color = alphaObject.color;
                color.a = 0f;
                alphaObject.color = color;
            }
        }

        public void OnDestroy()
        {
            _emoticonService.Unsubscribe(OnReceivedEmoticon);
        }

        private void OnReceivedEmoticon(SentEmoticon sent)
        {
            if (sent.isPlayerSide != isPlayerSide)
            {
                return;
            }

            image.ChangeAsset(sent.emoticon.loadInfo);

            if (currentTween != null)
            {
                // Jumps the previous sequence to its end with callbacks, so its reparent to
                // hiddenPosition and its OnComplete run before the new sequence begins.
                currentTween.Complete(true);
            }

            var seq = DOTween.Sequence();
            // SetParent keeps the world position, so the move to local zero below slides the
            // target from where it was to showingPosition's origin.
            animationTarget.SetParent(showingPosition);

            seq.Append(
                animationTarget.DOLocalMove(Vector3.zero, animationDuration, true)
            );
            foreach (var alphaObject in toAlpha)
            {
                seq.Join(
                    DOTween.ToAlpha(
                        () => alphaObject.color,
                        x => alphaObject.color = x,
                        1,
                        animationDuration
                    )
                );
            }

            seq.AppendCallback(() => animationTarget.SetParent(hiddenPosition));

            seq.AppendInterval(displayDuration);

            seq.Append(
                animationTarget.DOLocalMove(Vector3.zero, animationDuration, true)
            );
            foreach (var alphaObject in toAlpha)
            {
                seq.Join(
                    DOTween.ToAlpha(
                        () => alphaObject.color,
                        x => alphaObject.color = x,
                        0,
                        animationDuration
                    )
                );
            }

            // Clears the field once finished, so the check above only completes a sequence that is
            // still running.
            seq.OnComplete(() => currentTween = null);

            seq.Play();

            currentTween = seq;
        }
    }
}
