/*
 * Slides the collection window between anchor positions chosen by the scene state and shows its
 * background only while the collection is showing. Setting SceneState cancels any pending
 * auto-show, tweens the window to positions[(int)state] and, once the tween finishes, tells the
 * tray button whether the tray is hidden or shown. AutoShowCollection switches to the showing
 * state after a short delay.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common.UI;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class CollectionWidgetController : MonoBehaviour
    {
        [SerializeField] private RectTransform collectionWindow;
        /// <summary>
        /// Indexed by the DeckSceneState value, so the array order must follow the enum's order.
        /// </summary>
        [SerializeField] private RectTransform[] positions;
        [SerializeField] private GameObject collectionWindowBackground;
        [SerializeField] private float collectionWindowAnimationTime = 0.1f;
        [SerializeField] private DeckTrayButtonController deckTrayButton;
        [SerializeField] private float autoTrayDelay = 0.25f;

        private Coroutine autoShowCoroutine;
        private DeckSceneState sceneState;

        public DeckSceneState SceneState
        {
            get { return sceneState; }
            set
            {
                if (autoShowCoroutine != null)
                {
                    StopCoroutine(autoShowCoroutine);
                }

                sceneState = value;
                RepositionCollectionTab();
                collectionWindowBackground.SetActive(sceneState == DeckSceneState.SHOWINGCOLLECTION);
            }
        }

        public void RepositionCollectionTab()
        {
            var index = (int) sceneState;

            var tweener = collectionWindow.DOMove(positions[index].position, collectionWindowAnimationTime);
            StartCoroutine(WaitForReposition(tweener));
        }

        private IEnumerator WaitForReposition(Tweener tweener)
        {
            yield return tweener.WaitForCompletion();
            // SceneState is read once the tween completes, so the button follows the latest state,
            // not the one that started the tween.
            if (SceneState == DeckSceneState.COLLECTIONHIDDEN)
            {
                deckTrayButton.OnHideTray();
            }
            else
            {
                deckTrayButton.OnShowTray();
            }
        }

        public void AutoShowCollection()
        {
            if (autoShowCoroutine != null)
            {
                StopCoroutine(autoShowCoroutine);
            }

            // Stored so that a later call or a SceneState change can stop the pending switch; a
            // repeated call restarts the delay.
            autoShowCoroutine = StartCoroutine(AutoShowCollectionCoroutine());
        }

        public IEnumerator AutoShowCollectionCoroutine()
        {
            yield return new WaitForSeconds(autoTrayDelay);
            SceneState = DeckSceneState.SHOWINGCOLLECTION;
        }
    }
}
