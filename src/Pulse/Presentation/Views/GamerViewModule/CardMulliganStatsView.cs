/*
 * Shows a unit's speed during the mulligan as plain text, and ClearData blanks that text.
 */
using BridaFen.Pulse.Domain.BattleModule;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class CardMulliganStatsView : MonoBehaviour
	{
		[SerializeField]
		private Text speedText;

		public void UpdateView(IGamerBattleCharacter gamerBattleCharacters)
		{
			SetSpeed(gamerBattleCharacters.Speed);
		}

		private void SetSpeed(int speed)
		{
			speedText.text = speed.ToString();
		}

		public void ClearData()
		{
			speedText.text = string.Empty;
		}
	}
}
