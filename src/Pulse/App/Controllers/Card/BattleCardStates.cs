/*
 * Three card states, numbered 0 to 2 in the order mulligan, hand, battle.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public enum BattleCardStates
    {
        MULLIGAN_CARD_STATE = 0,
        HAND_CARD_STATE,
        BATTLE_CARD_STATE
    }
}
