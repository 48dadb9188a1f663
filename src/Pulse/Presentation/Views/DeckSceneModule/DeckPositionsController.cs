/*
 * PositionsController for card slots and their layouts; it adds no behaviour.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Deck;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.DeckSceneModule
{
    public class DeckPositionsController : PositionsController<CardSlot, CardSlotsPosition>
    {
    }
}
