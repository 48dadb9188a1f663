/*
 * Shows a unit's HP as a number and a bar, tweening both with DOTween from the last shown values
 * over the take-damage duration. previousHp and previousHpPercentage start at -1, which marks that
 * nothing has been shown yet. Because of that, the first update after creation or after ClearData
 * is set instantly.
 */
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class CardHPView : MonoBehaviour
	{
		[SerializeField]
		private NumberTextController currentHPText;

		[SerializeField]
		private ProgressBarController progressBarView;

		private int previousHp = -1;

		private float previousHpPercentage = -1f;

		public void UpdateView(int currentHp, int totalHp, bool animateValue = true)
		{
			if (currentHp < 0)
			{
				currentHp = 0;
			}
			SetHpText(currentHp, totalHp, animateValue);
			// Example: 50 of 100 HP gives 0.5; since negative HP was clamped first, -20 of 100
			// shows as 0 and an empty bar.
			float currentHPPercentage = (float)currentHp / (float)totalHp;
			SetHpBarProgress(currentHPPercentage, animateValue);
		}

		private void SetHpText(int currentHp, int totalHp, bool animateValue)
		{
			bool flag = previousHp != currentHp && previousHp != -1;
			if (!animateValue || !flag)
			{
				SetCurrentHPText(currentHp);
			}
			else
			{
				DOTween.To(delegate(float x)
				{
					SetCurrentHPText((int)x);
				}, previousHp, currentHp, BattleAnimationTimes.Instance.TakeDamage_Duration).SetEase(Ease.Linear);
			}
			// The target is stored at once, so a call made during a running tween starts its own
			// tween from this target rather than from the value on screen.
			previousHp = currentHp;
		}

		private void SetCurrentHPText(int hpValue)
		{
			currentHPText.Value = hpValue;
		}

		private void SetHpBarProgress(float currentHPPercentage, bool animate)
		{
			bool flag = previousHpPercentage != currentHPPercentage && previousHpPercentage != -1f;
			if (!animate || !flag)
			{
				progressBarView.SetProgress(currentHPPercentage);
			}
			else
			{
				DOTween.To(SetCurrentHPBar, previousHpPercentage, currentHPPercentage, BattleAnimationTimes.Instance.TakeDamage_Duration).SetEase(Ease.Linear);
			}
			previousHpPercentage = currentHPPercentage;
		}

		private void SetCurrentHPBar(float hpValue)
		{
			progressBarView.SetProgress(hpValue);
		}

		public void ClearData()
		{
			previousHp = -1;
			previousHpPercentage = -1f;
		}
	}
}
