/*
 * Animates a pile of card backs in battle, where a fixed set of cardsToCreate backs stands in for
 * any number of cards and currentCardsInPile decides which backs show. Initialize builds the backs
 * once. Draws, adds, shuffles, show and hide then run as coroutines that start tweens on the backs
 * or the container and wait for their callbacks to be counted. Each back has a CurrentIndex slot:
 * UpdateView shows the backs whose slot is below the count, and ResetIndices gives list entry a
 * slot a again after adds and shuffles. ShowPile and HidePile stop every coroutine on the
 * component before they start their own sequence.
 */
using DG.Tweening;
using BridaFen.Pulse.App.Battle.AnimationTimes;

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace BridaFen.Pulse.App.Controllers.Pile
{
    public class PileController : MonoBehaviour
    {
        #region Inspector Fields

        [SerializeField]
        private Transform showPosition;

        [SerializeField]
        private Transform hidePosition;

        [SerializeField]
        private Transform shufflePosition;

        [SerializeField]
        private Transform drawPosition;

        [SerializeField]
        private GameObject sizeTextContainer;

        [SerializeField]
        private Text sizeText;     

        #endregion

        #region Properties + Memmbers

        /// <summary>
        /// One controller per back, in creation order. List entry a starts with CurrentIndex a, and
        /// ResetIndices restores that.
        /// </summary>
        private List<PileCardController> pileCards;

        /// <summary>
        /// These are the bounds for the number of shuffle passes. Unity's integer Random.Range
        /// leaves out its upper bound, so the defaults 2 and 4 give either 2 or 3 passes.
        /// </summary>
        [SerializeField]
        private int minSuffleAnimations = 2;

        [SerializeField]
        private int maxSuffleAnimations = 4;

        /// <summary>
        /// This is the number of backs built and so the most that can show; the card count itself
        /// may be larger.
        /// </summary>
        [SerializeField]
        private int cardsToCreate = 7;

        [SerializeField]
        private float initialRotation = -5f;

        [SerializeField]
        private float rotationDelta = 5f;

        [SerializeField]
        private float firstCardYOffset = 0.2f;

        [SerializeField]
        private float nextCardYOffset = 0.025f;

        /// <summary>
        /// Not set in the inspector; each back's model receives this value.
        /// </summary>
        private float zOffset = 0.1f;

        [SerializeField]
        private Transform pileContainer;

        [SerializeField]
        private GameObject cardBackPrefab;

        [SerializeField]
        private Button pileHudButton;

        /// <summary>
        /// Gates OnPileClick; while it is false, clicks never show the size.
        /// </summary>
        private bool pileSizeEnabled = true;

        /// <summary>
        /// The logical card count. It may exceed cardsToCreate, and then every back is visible.
        /// </summary>
        private int currentCardsInPile;
        /// <summary>
        /// Handle of the running size display, kept so a new click can stop it. It is null once the
        /// display ends.
        /// </summary>
        private Coroutine showPileCountCoroutine;

        public float ExpandAnimationDuration
        {
            get
            {
                return BattleAnimationTimes.Instance.Pile_Expand_AnimationDuration;
            }
        }

        public float ShowAnimationDuration
        {
            get
            {
                return BattleAnimationTimes.Instance.Pile_Show_AnimationDuration;
            }
        }

        /// <summary>
        /// The tween moving pileContainer, kept so that a later move can kill it while it still
        /// plays.
        /// </summary>
        private Sequence currentMovementSequence;

        /// <summary>
        /// Gives the number of backs, not the number of cards.
        /// </summary>
        public int PileViewSlotsSize
        {
            get
            {
                return cardsToCreate;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds backs only on the first call or when the list is empty; later calls just refresh
        /// visibility from initialCardCount. It yields one frame after each back, so building
        /// spreads over cardsToCreate frames, and it does nothing unless it is run as a coroutine.
        /// </summary>
        public IEnumerator Initialize(int initialCardCount)
        {
            if (pileCards == null || pileCards.Count == 0)
            {
                pileCards = new List<PileCardController>();

                for (int i = 0; i < cardsToCreate; i++)
                {
                    GameObject pileCard = Instantiate(cardBackPrefab);
                    // Passing false keeps the prefab's local values relative to pileContainer
                    // instead of its world placement.
                    pileCard.transform.SetParent(pileContainer, false);
                    pileCard.transform.localScale = Vector3.one;
                    PileCardController pileCardController = pileCard.GetComponent<PileCardController>();

                    // The index given here is the back's first slot, and it matches what
                    // ResetIndices assigns later.
                    pileCardController.Init(GetPileCardModel(i));
                    pileCards.Add(pileCardController);

                    yield return null;
                }
            }

            this.UpdateView(initialCardCount);
        }

        /// <summary>
        /// Stores the count and shows each back whose slot is below it. With a count of 3 and slots
        /// 0 to 6, slots 0, 1 and 2 show; with a count of 10, all seven show.
        /// </summary>
        private void UpdateView(int cardsCount)
        {
            this.currentCardsInPile = cardsCount;
            for (int a = 0; a < cardsToCreate; a++)
            {
                pileCards[a].SpriteVisible = pileCards[a].CurrentIndex < this.currentCardsInPile;
            }
        }

        /// <summary>
        /// StopAllCoroutines ends every coroutine on this component. That includes a draw, add or
        /// shuffle that is still waiting, and the callbacks of those never run.
        /// </summary>
        public void ShowPile()
        {
            this.StopAllCoroutines();
            this.StartCoroutine(ShowPileSequence());

            this.pileHudButton.interactable = true;
        }

        /// <summary>
        /// Moves the container first and spreads the backs after; HidePileSequence does the
        /// reverse.
        /// </summary>
        private IEnumerator ShowPileSequence()
        {
            yield return this.StartCoroutine(MovePile(showPosition.localPosition));
            yield return this.StartCoroutine(ExpandPile(true));
        }

        public void HidePile()
        {
            this.StopAllCoroutines();
            this.StartCoroutine(HidePileSequence());
            // Hidden here directly, because StopAllCoroutines may have stopped ShowPileSize before
            // it could hide the text itself.
            this.sizeTextContainer.SetActive(false);

            this.pileHudButton.interactable = false;
        }

        private IEnumerator HidePileSequence()
        {
            yield return this.StartCoroutine(ExpandPile(false));
            yield return this.StartCoroutine(MovePile(hidePosition.localPosition));
        }

        public void DrawCard(Action cb = null)
        {
            this.StartCoroutine(DrawCardSequence(cb));
        }

        /// <summary>
        /// Every back animates: the one at index 0 plays the draw and then refreshes visibility,
        /// and the rest step one slot forward. The wait counts the real pile size, while callbacks
        /// come from all cardsToCreate backs, so the target is capped at cardsToCreate.
        /// </summary>
        private IEnumerator DrawCardSequence(Action cb = null)
        {
            int completedAnimationsCount = 0;
            int totalAnimations = Mathf.Min(this.currentCardsInPile, cardsToCreate);
           
            // With an empty pile no back moves and totalAnimations is 0, so the wait below ends at
            // once and cb still runs.
            if (this.currentCardsInPile > 0)
            {
                for (int i = 0; i < cardsToCreate; i++)
                {
                    if (pileCards[i].CurrentIndex == 0)
                    {
                        Action cardCallback = (() => 
                        {
                            // Reads currentCardsInPile when the callback runs, not when the lambda
                            // is created.
                            UpdateView(this.currentCardsInPile);
                            completedAnimationsCount++;
                        });

                        pileCards[i].DrawCard(cardCallback);
                    }
                    else
                    {
                        Action eventAction = (() => 
                        {
                            completedAnimationsCount++;
                        });

                        pileCards[i].MoveToNextPosition(eventAction);
                    }
                }
                // Decremented right after the animations start, so the count already reflects the
                // draw for any code that reads it meanwhile.
                this.currentCardsInPile--;
            }
            else
            {
                this.currentCardsInPile = 0;
            }

            while (completedAnimationsCount < totalAnimations)
            {
                yield return new WaitForEndOfFrame();
            }

            if (cb != null)
            {
                cb();
            }
        }

        public void AddCards(int cardsCount, Action cb = null)
        {
            this.StartCoroutine(AddCardsSequence(cardsCount, cb));
        }

        /// <summary>
        /// Public so that a caller can yield on it directly; AddCards only starts it.
        /// </summary>
        public IEnumerator AddCardsSequence(int cardsCount, Action cb = null)
        {
            int cardsAdded = 0;

            // AddCard raises the count synchronously, so all increments are done before the wait
            // starts.
            for (int a = 0; a < cardsCount; a++)
            {
                this.AddCard(() => 
                {
                    cardsAdded++;
                });
            }

            // Waits until cardsCount callbacks have arrived. A count of 0 or less skips the wait,
            // and the shuffle still follows.
            while (cardsAdded < cardsCount)
            {
                yield return new WaitForEndOfFrame();
            }

            // Slots go back to 0 through cardsToCreate minus one before the refresh, so
            // UpdateView's slot test works on the base order.
            ResetIndices();
            this.UpdateView(currentCardsInPile);
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_One_Second);
            yield return this.StartCoroutine(ShuffleSequence());
            if (cb != null)
            {
                cb();
            }
        }

        /// <summary>
        /// Only an add whose new count is below cardsToCreate animates a back in from the hide
        /// position, as no back has an index of cardsToCreate. From cardsToCreate on the count still rises, but the callback fires at once so the caller's
        /// counter is not stalled.
        /// </summary>
        private void AddCard(Action cb)
        {
            this.currentCardsInPile++;

            if (this.currentCardsInPile < cardsToCreate)
            {
                for (int a = 0; a < cardsToCreate; a++)
                {
                    // The back whose index equals the new count is moved in; MoveToNextPosition
                    // steps it down into slot count minus one, the slot UpdateView shows.
                    if (pileCards[a].CurrentIndex == this.currentCardsInPile)
                    {
                        // Uses world positions, so the back starts at hidePosition wherever the
                        // container currently is.
                        pileCards[a].transform.position = this.hidePosition.position;
                        pileCards[a].SpriteVisible = true;
                        pileCards[a].MoveToNextPosition(cb);
                    }
                }
            }
            else
            {
                cb();
            }
        }

        /// <summary>
        /// Returns at once for fewer than two cards. Otherwise it collapses the backs, and in each
        /// pass sends the first visible back above slot 0 out to the shuffle position and back. At
        /// the end it restores slot order and spreads the pile again.
        /// </summary>
        private IEnumerator ShuffleSequence()
        {
            if (this.currentCardsInPile < 2)
            {
                yield break;
            }

            yield return this.StartCoroutine(ExpandPile(false));
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Pile_Shuffle_WaitBefore);

            int shuffleCardsCount = UnityEngine.Random.Range(this.minSuffleAnimations, this.maxSuffleAnimations);
            for (int a = 0; a < shuffleCardsCount; a++)
            {
                bool cardShuffled = false;

                // The !cardShuffled test ends the search after one back per pass.
                for (int i = 0; i < cardsToCreate && !cardShuffled; i++)
                {
                    cardShuffled = false;

                    if (pileCards[i].CurrentIndex > 0 && pileCards[i].SpriteVisible)
                    {
                        // Each pass waits a quarter second after the move out and another after
                        // the move back, so the passes run one after another.
                        pileCards[i].MoveToShufflePosition(BattleAnimationTimes.Instance.Common_Quarter_Second);
                        yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_Quarter_Second);
                        pileCards[i].CurrentIndex = UnityEngine.Random.Range(0, 1);
                        pileCards[i].MoveToPosition(0.1f, null);
                        yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_Quarter_Second);

                        cardShuffled = true;
                    }
                }
            }

            this.ResetIndices();
            this.UpdateView(this.currentCardsInPile);

            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_Quarter_Second);
            yield return this.StartCoroutine(ExpandPile(true));
        }

        /// <summary>
        /// Gives every list entry a the slot a, which is the order Initialize built them in.
        /// </summary>
        private void ResetIndices()
        {
            for (int a = 0; a < cardsToCreate; a++)
            {
                pileCards[a].CurrentIndex = a;
            }
        }

        public void SetPileSizeEnabled(bool pileSizeEnabled)
        {
            this.pileSizeEnabled = pileSizeEnabled;
        }

        /// <summary>
        /// A new click stops any size display still running and starts a fresh one, so the text
        /// shows the current count for the full time. Nothing shows when the count is 0.
        /// </summary>
        public void OnPileClick()
        {
            if(!this.pileSizeEnabled)
            {
                return;
            }

            if(showPileCountCoroutine != null)
            {
                StopCoroutine(showPileCountCoroutine);
                showPileCountCoroutine = null;
            } 

            if(currentCardsInPile > 0)
            {
                showPileCountCoroutine = this.StartCoroutine(ShowPileSize());
            }
        }

        /// <summary>
        /// Clears its own handle at the end, so the handle is null whenever the text is hidden.
        /// </summary>
        private IEnumerator ShowPileSize()
        {
            sizeTextContainer.SetActive(true);
            sizeText.text = this.currentCardsInPile.ToString();

            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_Two_Seconds);

            sizeTextContainer.SetActive(false);
            showPileCountCoroutine = null;
        }

        public void SetActive(bool value)
        {
            this.gameObject.SetActive(value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sends every back to its slot position when expanding, or to its origin when collapsing.
        /// It then waits until cardsToCreate completion callbacks have been counted.
        /// </summary>
        private IEnumerator ExpandPile(bool expand = true)
        {
            int readyCount = 0;
            
            for(int a = 0; a < cardsToCreate; a++)
            {
                if (expand)
                {
                    pileCards[a].MoveToPosition(this.ExpandAnimationDuration,
                        () => 
                        {
                            readyCount++;
                        });
                }
                else
                {
                    pileCards[a].MoveToOrigin(this.ExpandAnimationDuration,
                        () => 
                        {
                            readyCount++;
                        });
                }
            }

            while(readyCount < cardsToCreate)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        private IEnumerator MovePile(Vector3 position)
        {
            // A move that is still playing is killed so that two tweens never drive pileContainer
            // at once; a finished one is simply replaced.
            if (this.currentMovementSequence != null && this.currentMovementSequence.IsPlaying())
            {
                this.currentMovementSequence.Kill();
                this.currentMovementSequence = null;
            }

            this.currentMovementSequence = DOTween.Sequence();
            this.currentMovementSequence.Append(this.pileContainer.DOLocalMove(position, ShowAnimationDuration));

            yield return this.currentMovementSequence.WaitForCompletion();
        }

        /// <summary>
        /// Each back gets its own model holding the shared layout values plus its own index.
        /// </summary>
        private PileCardModel GetPileCardModel(int index)
        {
            PileCardModel pileCardModel = new PileCardModel();

            pileCardModel.drawPosition = drawPosition;
            pileCardModel.firstCardYOffset = firstCardYOffset;
            pileCardModel.initialRotation = initialRotation;
            pileCardModel.nextCardYOffset = nextCardYOffset;
            pileCardModel.pileViewSlotsSize = cardsToCreate;
            pileCardModel.rotationDelta = rotationDelta;
            pileCardModel.sufflePosition = shufflePosition;
            pileCardModel.zOffset = zOffset;
            pileCardModel.index = index;

            return pileCardModel;
        }

        #endregion
    }
}
