/*
 * Shows one stat boost as an icon chosen by the stat name and a number for its value.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ClassBoost
{
    public class ClassBoostItemStatView : MonoBehaviour
    {
        [SerializeField]
        private SpriteChanger statIconSpriteChanger;

        [SerializeField]
        private NumberTextController statTextController;

        /// <summary>
        /// The pair's Key is passed as the sprite-changer key and its Value is shown as the number.
        /// A part whose component is unassigned is skipped, so the view works with only an icon or
        /// only a number.
        /// </summary>
        public void UpdateView(KeyValuePair<string, int> statBoost)
        {
            if(statIconSpriteChanger != null)
                SetStatIcon(statBoost.Key);
            if(statTextController != null)
                SetStatValue(statBoost.Value);
        }

        public void EnableView(bool enabled)
        {
            gameObject.SetActive(enabled);
        }

        private void SetStatIcon(string statName)
        {
            if(statIconSpriteChanger != null)
                statIconSpriteChanger.UpdateView(statName);
        }

        private void SetStatValue(int statValue)
        {
            if(statTextController != null)
                statTextController.Value = statValue;
        }
    }
}
