/*
 * Shows battle energy and, once the object is parented and injected, asks for the battle energy
 * local notification popup whenever energy is below its maximum. Initialize and every later
 * OnEnable each start this check.
 */
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Energy
{
    public class BattleEnergyController : BaseEnergyController
    {
        [Inject]
        private LocalNotificationsController _localNotificationsController;

        protected override void OnEnable()
        {
            base.OnEnable();
            StartCoroutine(ScheduleNotifications());
        }

        protected override void Initialize()
        {
            base.Initialize();
            StartCoroutine(ScheduleNotifications());
        }
            
        protected override int GetCurrentEnergy(IGamerService gamerService)
        {
            return gamerService.GetGamerCurrentBattleEnergy();
        }

        protected override int GetMaxEnergy(IGamerService gamerService)
        {
            return gamerService.GetGamerMaxBattleEnergy();
        }

        protected override int GetEnergyFullRecoverAt(IGamer gamer)
        {
            // A missing gamer yields 0, which the base class turns into a negative duration
            // against the server time.
            if (gamer == null)
            {
                return 0;
            }
            return gamer.BattleEnergyRecoverAt;
        }

        private IEnumerator ScheduleNotifications()
        {
            // The check waits for a parent, then for injection, so the service and notification
            // controller are set before they are used.
            yield return StartCoroutine(WaitForParent());
            yield return StartCoroutine(WaitForInjection());
            if (GetCurrentEnergy(_gamerService) < GetMaxEnergy(_gamerService))
            {
                _localNotificationsController.ShowBattleEnergyLocalNotificationPopup();
            }
        }

        private IEnumerator WaitForInjection()
        {
            // Injection is retried once per frame until the gamer service is available.
            while (_gamerService == null)
            {
                this.Inject();
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
