/*
 * Shows up to two class boosts, feeding FirstBoost to the first single-boost controller and
 * SecondBoost to the second. Each slot is enabled and initialized only when both its boost and
 * that boost's ClassBoosts list are non-null; otherwise its view is disabled. A null boost
 * deactivates the whole object when autoDisableIfNull is set, and otherwise leaves both slots as
 * they were.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.ClassBoost;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.ClassBoost {

    public class MultiClassBoostController : MonoBehaviour
    {
        [SerializeField]
        public SingleClassBoostController classBoostController1;

        [SerializeField]
        public SingleClassBoostController classBoostController2;

        [SerializeField]
        public bool autoDisableIfNull = true;

        public void Initialize(IClassBoost classBoost)
        {
            if(classBoost != null)
            {
                if(classBoost.FirstBoost != null && classBoost.FirstBoost.ClassBoosts != null)
                {
                    // EnableView is used instead of SetActive so the single controller's
                    // coroutines keep running.
                    classBoostController1.EnableView(true);
                    classBoostController1.Initialize(classBoost.FirstBoost);

                } else {
                    classBoostController1.EnableView(false);
                }

                if(classBoost.SecondBoost != null && classBoost.SecondBoost.ClassBoosts != null)
                {
                    classBoostController2.EnableView(true);
                    classBoostController2.Initialize(classBoost.SecondBoost);
                } else {
                    classBoostController2.EnableView(false);
                }
            } else if(autoDisableIfNull) {
                gameObject.SetActive(false);
            }
        }
    }
}
