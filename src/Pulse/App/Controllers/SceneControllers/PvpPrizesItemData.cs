/*
 * Mutable data for one item: a type string, a size, an untyped payload and a callback taking the
 * selected character's profile stats.
 */
using System;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class PvpPrizesItemData
    {
        public string ItemType { get; set; }
        public Vector2 Size { get; set; }
        public System.Object Data { get; set; }
        public Action<ICharacterProfileStats> OnCardSelected { get; set; }
    };
}
