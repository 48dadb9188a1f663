/*
 * Gives the DeckPosition layout for SkillPrepSlot a non-generic type marked Serializable.
 */
using System;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Deck;

namespace BridaFen.Pulse.Presentation.Views.DeckSceneModule
{
    [Serializable]
    public class SkillPrepSlotsPosition : DeckPosition<SkillPrepSlot>
    {
    }
}
