/*
 * Shows the current round number by writing it to the assigned number text controller.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

public class RoundCounterController : MonoBehaviour
{
    public NumberTextController roundCountText;

    public void SetCurrentRoundText(int currentRound)
    {
        roundCountText.Value = currentRound;
    }
}
