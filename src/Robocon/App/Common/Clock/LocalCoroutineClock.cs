/*
 * Checks DateTime.Now every quarter second and raises the seconds event with the new second, from
 * 0 to 59, whenever it differs from the last one seen.
 */
using UnityEngine;
using System;

namespace BridaFen.Robocon.App.Common.Clock
{
    public class LocalCoroutineClock : MonoBehaviour, IClock
    {
        private event Action<int> _mainEvent;

        private WaitForSeconds _waitInterval;
        private int _currentSeconds;

        #region Monobehaviour
        private void Awake()
        {
            // Starting from the current second means the first event fires at the next change, not
            // at once.
            _currentSeconds = DateTime.Now.Second;
            _waitInterval = new WaitForSeconds(0.25f);
        }

        private void Start()
        {
            StartCoroutine(UpdateCycle());
        }
        #endregion

        private System.Collections.IEnumerator UpdateCycle()
        {
            while(true)
            {
                DateTime now = DateTime.Now;
                if(now.Second != _currentSeconds)
                {
                    _currentSeconds = now.Second;
                    RaiseEvent();
                }

                // Events can arrive up to about 0.25 s late. If a wait runs longer than a second,
                // the skipped seconds raise no events.
                yield return _waitInterval;
            }
        }

        private void RaiseEvent()
        {
            if (_mainEvent != null)
            {
                _mainEvent(_currentSeconds);
            }
        }

        public int CurrentSeconds
        {
            get { return _currentSeconds; }
        }

        #region IClock implementation

        public void SubscribeToSeconds(Action<int> action)
        {
            _mainEvent += action;
        }

        public void UnsubscribeToSeconds(Action<int> action)
        {
            _mainEvent -= action;
        }

        #endregion
    }
}
