/*
 * Shows the current wave out of the total by passing both numbers to a NumberTextController as a
 * fraction.
 */
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.StageModule;

public class WaveCounterController : MonoBehaviour
{
	public NumberTextController waveCountText;

	public void SetCurrentWaveText( int currentWave, int totalWaves )
	{
		waveCountText.SetFraction(currentWave, totalWaves);
	}
}
