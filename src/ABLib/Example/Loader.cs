/*
 * Test component that cycles through bundles whose names contain _assetType but not "shared",
 * instantiating _assetName from each under _anchor. Start waits for AssetBundleManager to report
 * Initialized but does not initialize it. It then builds the bundle list and loads the bundle at
 * _index. Each load replaces the previous object, cancels any pending request, and may schedule
 * the next bundle after _autoWaitTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.ABLib.Example
{
    public class Loader : MonoBehaviour
    {
        [SerializeField]
        private string _assetType = "character";
        [SerializeField]
        private string _assetName = "full_ab";
        [SerializeField]
        private bool _auto = false;
        [SerializeField]
        private float _autoWaitTime = 2.5f;
        [SerializeField]
        private AssetBundlePriorityType _priority = AssetBundlePriorityType.Medium;
        [SerializeField]
        private Transform _anchor;
        [SerializeField]
        private Text _text;
        [SerializeField]
        private Text _progress;

        private List<string> _bundles;
        /// <summary>
        /// The inspector context menu on _index calls LoadCurrent, loading whichever index is
        /// entered.
        /// </summary>
        [ContextMenuItem("Load", "LoadCurrent")]
        [SerializeField]
        private int _index = -1;
        private ICancelableOperation _currentOperation;
        private GameObject _current;

        private void Awake()
        {
            string message = "/!\\ DO NOT USE THIS COMPONENT IN PRODUCTION, THIS IS MEANT FOR TESTING /!\\";
            Debug.LogError(message);
        }

        private IEnumerator Start()
        {
            while(!AssetBundleManager.Instance.Initialized)
            {
                yield return null;
            }

            // With no matching names, LoadCurrent throws on the index lookup, and Next and
            // Previous divide by zero.
            _bundles = AssetBundleManager.Instance.GetAllNames().Where(a => a.Contains(_assetType) && !a.Contains("shared")).ToList();
            if(_index < 0)
            {
                _index = 0;
            }

            LoadCurrent();
        }

        private void LoadCurrent()
        {
            // _index starts at -1; Start moves it to the first bundle before the first load.
            string bundle = _bundles[_index];
            string asset = _assetName;

            // The previous instance is destroyed and its pending request canceled before the new
            // one starts, so only one spawned object is kept.
            if(_current != null)
            {
                Destroy(_current);
            }
            if(_currentOperation != null)
            {
                _currentOperation.Cancel();
                _currentOperation = null;
            }

            if(_text != null)
            {
                _text.text = bundle;
            }

            ICancelableOperation operation = null;
            operation = AssetBundleManager.Instance.InstantiateAsset<GameObject>(bundle, asset, _priority, OnProgress, (e, go) =>
            {
                if(e != null)
                {
                    Debug.LogException(e);
                    return;
                }

                // A result from an operation that has since been replaced is destroyed. If
                // InstantiateAsset completes synchronously, operation and _currentOperation are
                // both still null, so that result is kept.
                if(_currentOperation != operation)
                {
                    Destroy(go);
                    return;
                }

                //You should manage hierarchy instead but let's keep it simple for demo.
                go.transform.SetParent(_anchor, false);
                _current = go;
            });
            _currentOperation = operation;

            // Each load starts a fresh auto-advance timer, which keeps the chain going while _auto
            // is true. ToggleAuto(true) starts another, so two timers can run at once.
            StartCoroutine(AutoNextCoroutine());
        }

        private void OnProgress(float progress)
        {
            if(_progress != null)
            {
                _progress.text = progress.ToString("P");
            }
        }

        public void ToggleAuto(bool value)
        {
            _auto = value;
            if(_auto)
            {
                StartCoroutine(AutoNextCoroutine());
            }
        }

        private IEnumerator AutoNextCoroutine()
        {
            // _auto is read before the wait, so turning auto off does not stop a timer already
            // waiting; that timer still calls Next.
            if(_auto)
            {
                yield return new WaitForSeconds(_autoWaitTime);

                Next();
            }
        }

        public void Next()
        {
            // Wraps around to the first bundle, e.g. with 4 bundles, index 3 becomes 0.
            _index = (_index + 1) % _bundles.Count;
            LoadCurrent();
        }

        public void Previous()
        {
            // In C#, % keeps the sign of the dividend, so from index 0 with 5 bundles this gives
            // -1, and the check below turns it into 4.
            _index = (_index - 1) % _bundles.Count;
            if(_index < 0)
            {
                _index = _bundles.Count + _index;
            }

            LoadCurrent();
        }
    }
}
