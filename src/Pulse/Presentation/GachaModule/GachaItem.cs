/*
 * Unity list entry for one gacha: Init stores the gacha and a click handler and shows its primary
 * offer's NameLK in the label, and OnGachaClicked passes the stored gacha back to that handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using BridaFen.Pulse.Domain.GachaModule.Models;

namespace BridaFen.Pulse.Presentation.GachaModule
{
    public class GachaItem : MonoBehaviour
    {
        [SerializeField]
        private Text _textLabel;

        private GamerGacha _gachaItem;
        private Action<GamerGacha> _onButtonClicked;

        public void Init(GamerGacha gachaItem, Action<GamerGacha> onButtonClicked)
        {
            _gachaItem = gachaItem;
            _onButtonClicked = onButtonClicked;
            // Needs _textLabel assigned and a non-null primary offer, or this throws
            // NullReferenceException.
            _textLabel.text = _gachaItem.GetPrimaryOffer().NameLK;
        }

        public void OnGachaClicked()
        {
            // Does nothing when no handler was given or Init was never called.
            if(_onButtonClicked != null)
            {
                _onButtonClicked(_gachaItem);
            }
        }
    }
}
