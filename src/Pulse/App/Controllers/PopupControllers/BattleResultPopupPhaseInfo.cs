/*
 * Serializable pairing of a stage event type with the prefabs the popup creates for it in order;
 * GetPhaseInfo uses the first entry whose type matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    [Serializable]
    public class BattleResultPopupPhaseInfo
    {
        [SerializeField]
        public StageConstants.StageEventType stageEventType;
        [SerializeField]
        public List<Transform> prefabs;
    }
}
