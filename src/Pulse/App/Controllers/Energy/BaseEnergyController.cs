/*
 * Base for energy displays that poll the gamer service on a repeating coroutine. Every BLINK_STEP
 * seconds it refreshes the current and maximum energy and the time left until full recovery, and
 * flips the timer's colon on or off. Subclasses choose which energy to show through the three
 * abstract getters. The loop starts after injection and stops while the object is disabled.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Supernova.Client;
using System;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Energy
{
    public abstract class BaseEnergyController : MonoBehaviour
    {
        [SerializeField]
        private RatioController Ratio;
        [SerializeField]
        private TimerController Timer;

        [Inject]
        protected IGamerService _gamerService;

        /// <summary>
        /// Seconds between refreshes; the colon changes state at each refresh, so a full on-off
        /// blink takes one second.
        /// </summary>
        private const double BLINK_STEP = 0.5;

        private Coroutine updateRoutine;
        private bool _showColon = true;
        private double _blinkTimer = BLINK_STEP;

        protected bool initialized = false;

        public int CurrentEnergy
        {
            set
            {
                // Unity's bool conversion on objects is false when the reference is null or
                // destroyed, so a missing RatioController is skipped.
                if (!Ratio)
                {
                    return;
                }
                Ratio.Value = value;
            }
        }

        public int MaxEnergy
        {
            set
            {
                if (!Ratio)
                {
                    return;
                }
                Ratio.Max = value;
            }
        }

        public int EnergyFullRecoverAt
        {
            set
            {
                if (!Timer)
                {
                    return;
                }
                var unixTimeNow = ServerTime.CurrentServerUnixTime;

                // Remaining seconds on the server clock: recovery at 1000 with server time 940
                // gives a duration of 60.
                Timer.Duration = value - unixTimeNow;
            }
        }

        public bool EnableColon
        {
            set
            {
                if (!Timer)
                {
                    return;
                }
                Timer.EnableColon = value;
            }
        }

        /// <summary>
        /// Runs once Zenject has injected _gamerService, so the polling loop never starts before
        /// the service is set.
        /// </summary>
        [PostInject]
        protected virtual void Initialize()
        {
            StartUpdateCoroutine();
            initialized = true;
        }

        protected virtual void OnEnable()
        {
            // Before Initialize has run, enabling must not start the loop because _gamerService
            // may still be null.
            if (initialized)
            {
                StartUpdateCoroutine();
            }
        }

        private void OnDisable()
        {
            StopUpdateCoroutine();
        }

        private void StartUpdateCoroutine()
        {
            // Stopping first keeps at most one polling loop running per component.
            StopUpdateCoroutine();
            updateRoutine = StartCoroutine(UpdateRoutine());
        }

        private void StopUpdateCoroutine()
        {
            if (updateRoutine != null)
            {
                StopCoroutine(updateRoutine);
                updateRoutine = null;
            }
        }

        protected IEnumerator UpdateRoutine()
        {
            while (true)
            {
                // Time.deltaTime accumulates frame time, and the clamp stops the timer from going
                // below zero on a long frame.
                _blinkTimer -= Time.deltaTime;
                _blinkTimer = Math.Max(0, _blinkTimer);
                if (_blinkTimer <= 0)
                {
                    CurrentEnergy = GetCurrentEnergy(_gamerService);
                    MaxEnergy = GetMaxEnergy(_gamerService);
                    var gamer = _gamerService.GetCurrentGamer();
                    EnergyFullRecoverAt = GetEnergyFullRecoverAt(gamer);
                    _showColon = !_showColon;
                    _blinkTimer = BLINK_STEP;
                    EnableColon = _showColon;
                }

                yield return 0;
            }
        }

        protected IEnumerator WaitForParent()
        {
            while (transform.parent == null)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        protected void HandleGamerUpdated(IServerDataModel serverDataModel)
        {
        }

        protected abstract int GetCurrentEnergy(IGamerService gamerService);
        protected abstract int GetMaxEnergy(IGamerService gamerService);
        protected abstract int GetEnergyFullRecoverAt(IGamer gamer);
    }
}
