/*
 * Spawns numberOfCards copies of a prefab under this RectTransform and spreads them evenly across
 * its width. It then slides them to the right forever, wrapping each one back to x = 0 once it
 * passes the width, and scales each card by a sine of its position. Start reads the RectTransform
 * and creates the list before running Init with the serialized values, so Init relies on both
 * being set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views
{
    public class CarouselController : MonoBehaviour
    {

        [SerializeField] private GameObject prefab;
        [SerializeField] private bool flip;
        [SerializeField] private float initialLocalScale;
        [SerializeField] private float minimumLocalScale;
        [SerializeField] private float speed;
        [SerializeField] private int numberOfCards;

        private List<GameObject> _cards;
        private RectTransform _rectTransform;


        private void Start() {
            _rectTransform = gameObject.GetComponent<RectTransform>();
            _cards = new List<GameObject>();
            Init(prefab, numberOfCards);
        }

        public void Init(GameObject prefabToInstantiate, int numberOfCards) {
            prefab = prefabToInstantiate;
            this.numberOfCards = numberOfCards;

            for (int i = 0; i < numberOfCards; i++) {
                var g = Instantiate(prefab);
                g.transform.SetParent(_rectTransform);
                g.transform.localScale = initialLocalScale * Vector3.one;
                if (flip) {
                    g.transform.Rotate(Vector3.up * 180);
                }
                _cards.Add(g);
            }
            SetupPositions();
            StartCoroutine(MoveCards());
        }

        private void SetupPositions() {
            var totalSize = (int)_rectTransform.sizeDelta.x;
            // Uses integer division: a width of 1000 and 4 cards give a spacing of 250 and
            // positions 125, 375, 625 and 875.
            var pivotOffset = totalSize / numberOfCards;
            var initialXPosition = pivotOffset / 2;
            for (int i = 0; i < numberOfCards; i++) {
                _cards[i].transform.localPosition = Vector3.right * (initialXPosition + pivotOffset * i);
            }
        }

        private IEnumerator MoveCards() {
            float size = _rectTransform.sizeDelta.x;
            float localScaleDifference = initialLocalScale - minimumLocalScale;
            float mappedValue = -Mathf.PI / size;
            // The step is computed once from the first frame's deltaTime, so every later frame
            // moves the cards by that same amount.
            float delta = speed * Time.deltaTime;
            while(true) {
                foreach (var g in _cards) {
                    g.transform.AddLocalPosition(Vector3.right * delta);
                    var xPosition = g.transform.localPosition.x;
                    if (xPosition > size) {
                        g.transform.localPosition = Vector3.zero;
                        xPosition = 0;
                    }

                    // sin(-πx/width) is 0 at both edges and -1 in the middle. With scales of 1 and
                    // 0.6, a card is at scale 1 at the edges and 0.6 at the center.
                    var intensity = Mathf.Sin(xPosition * mappedValue);
                    var localScale = initialLocalScale + localScaleDifference * intensity;
                    g.transform.localScale = Vector3.one * localScale;
                }
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
