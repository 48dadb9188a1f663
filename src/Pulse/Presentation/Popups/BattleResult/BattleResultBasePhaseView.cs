/*
 * Base behaviour for the battle result phase panels: it slides a panel in and out horizontally
 * with DOTween and moves or reparents reward cards. Subclasses fill in their own content and call
 * SetPhaseDone when their own animation ends. StartPhase must run before FinishPhase, because
 * FinishPhase reuses the duration that StartPhase stores; until then that duration is 0. Both
 * methods call the given callback once the move ends, or at once when not animated.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 報酬画面で使用する基本フェーズのベースクラスです。
    /// 全てのフェーズクラスで使用する遷移処理やフェーズの完了を共通化して<br/>
    /// それぞれのフェーズクラスは、主に各フェーズで使用するデータの設定や各種表示データの表示を実装します。
    /// </summary>
    public abstract class BattleResultBasePhaseView : MonoBehaviour
    {
        /// <summary>
        /// Starts false and becomes true only through SetPhaseDone; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool PhaseDone { get; private set; }

        /// <summary>
        /// Set by StartPhase and read again by FinishPhase, so the exit slide lasts as long as the
        /// entry slide.
        /// </summary>
        protected float transitionDuration;
        /// <summary>
        /// The panel enters from 1000 units right of its shown spot and leaves to 1000 units left;
        /// the currency view also uses leftPosition.x to offset its rewards container.
        /// </summary>
        protected Vector3 rightPosition = new Vector3(1000f, 0f, 0f);
        protected Vector3 leftPosition = new Vector3(-1000f, 0f, 0f);
        protected Vector3 showPosition = Vector3.zero;

        protected void SetPhaseDone()
        {
            PhaseDone = true;
        }

        /// <summary>
        /// フェーズの開始処理を行います。
        /// </summary>
        /// <param name="animated">アニメーションするかの有無</param>
        /// <param name="transitionDuration">遷移アニメーションの時間</param>
        /// <param name="doneCb">完了時のコールバック</param>
        public virtual void StartPhase(bool animated, float transitionDuration, Action doneCb)
        {
            this.transitionDuration = transitionDuration;

            if (animated)
            {
                transform.localPosition = rightPosition;
                // The panel is placed at rightPosition first, so an animated start always slides
                // in from the right whatever its current position. The OnComplete handler snaps it
                // to showPosition and then runs doneCb, which throws if doneCb is null.
                transform.DOLocalMove(showPosition, transitionDuration)
                         .OnComplete(() =>
                            {
                                transform.localPosition = showPosition;
                                doneCb();
                            });
            }
            else
            {
                transform.localPosition = showPosition;
                doneCb();
            }
        }

        /// <summary>
        /// フェーズの終了処理を行います。
        /// </summary>
        /// <param name="animated">アニメーションするかの有無</param>
        /// <param name="doneCb">完了時のコールバック</param>
        public virtual void FinishPhase(bool animated, Action doneCb)
        {
            if (animated)
            {
                // Only the animated branch moves the panel to leftPosition; the non-animated
                // branch leaves it where it is and just calls doneCb.
                transform.DOLocalMove(leftPosition, transitionDuration)
                         .OnComplete(() => { doneCb(); });
            }
            else
            {
                doneCb();
            }
        }

        /// <summary>
        /// カードを新しい親の位置へ移動させます。
        /// </summary>
        /// <param name="cardTransform">カードのTransform</param>
        /// <param name="newParent">移動先の親Transform</param>
        /// <param name="duration">移動アニメーションの時間</param>
        protected void MoveCard(Transform cardTransform, Transform newParent, float duration)
        {
            // The card's world position is captured before reparenting and written back
            // afterwards, so the card keeps its on-screen spot under its new parent.
            var currentCardPosition = cardTransform.position;

            cardTransform.SetParent(transform.parent);

            cardTransform.position = currentCardPosition;
            // The panel is snapped to its shown position before the target is read, so a
            // destination inside this panel is measured with the panel at rest.
            transform.localPosition = showPosition;

            var targetPosition = newParent.position;
            var targetScale = newParent.localScale;

            // When the duration is zero or negative, the card snaps straight to its target; the
            // currency phase calls this with 0f.
            if (duration > 0)
            {
                cardTransform.DOMove(targetPosition, duration);
                cardTransform.DOScale(targetScale, duration)
                             .OnComplete(() =>
                                         {
                                             // The move and the scale run as separate tweens of
                                             // equal length. Only the scale tween's completion
                                             // writes the final values and hands the card to
                                             // newParent.
                                             cardTransform.position = targetPosition;
                                             cardTransform.localScale = targetScale;
                                             cardTransform.SetParent(newParent);
                                         });
            }
            else
            {
                cardTransform.position = targetPosition;
                cardTransform.localScale = targetScale;
                cardTransform.SetParent(newParent);
            }
        }

        /// <summary>
        /// Attaches the card directly to parent with no tween and resets its local scale to one and
        /// its local position to the parent's origin.
        /// </summary>
        protected void SetCardValues(Transform cardTransform, Transform parent)
        {
            cardTransform.SetParent(parent);
            cardTransform.localScale = Vector3.one;
            cardTransform.localPosition = Vector3.zero;
        }
    }
}
