/*
 * Supplies the stamina values (current, maximum and full-recovery time) that the base energy
 * controller asks for through its overrides. It also shows an energy notification popup whenever
 * current stamina is below the maximum. That check is started from both OnEnable and Initialize.
 * Each time, it waits for the parent and for injection before it reads the gamer service.
 */
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Energy
{
    public class StaminaEnergyController : BaseEnergyController
    {
        [Inject] private LocalNotificationsController _localNotificationsController;

        protected override void OnEnable()
        {
            base.OnEnable();
            // The coroutine defers the energy check because the inherited _gamerService may still
            // be null when the component is enabled.
            StartCoroutine(ScheduleNotifications());
        }

        protected override void Initialize()
        {
            base.Initialize();
            StartCoroutine(ScheduleNotifications());
        }

        protected override int GetCurrentEnergy(IGamerService gamer)
        {
            return gamer.GetGamerCurrentEnergy();
        }

        protected override int GetMaxEnergy(IGamerService gamer)
        {
            return gamer.GetGamerMaxEnergy();
        }

        protected override int GetEnergyFullRecoverAt(IGamer gamer)
        {
            // A null gamer reports 0 instead of throwing.
            return gamer == null ? 0 : gamer.EnergyRecoverAt;
        }

        private IEnumerator ScheduleNotifications()
        {
            yield return StartCoroutine(WaitForParent());
            yield return StartCoroutine(WaitForInjection());

            // The popup is shown only when stamina is not full. For example, 3 of 10 shows it and
            // 10 of 10 does not.
            if (GetCurrentEnergy(_gamerService) < GetMaxEnergy(_gamerService))
            {
                _localNotificationsController.ShowEnergyLocalNotificationPopup();
            }
        }

        private IEnumerator WaitForInjection()
        {
            // Requests injection again once per frame until the inherited _gamerService is set. If
            // it is never set, the coroutine keeps waiting.
            while (_gamerService == null)
            {
                HierarchyExtensions.Inject((Component) this);
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
