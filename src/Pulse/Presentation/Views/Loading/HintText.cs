/*
 * Puts the hint service's next hint into the attached Text once injection has completed.
 */
using BridaFen.Pulse.Domain.HintModule.Services;


using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Loading
{
	using UI = UnityEngine.UI;
	[ExecuteInEditMode]
	[RequireComponent(typeof(UI.Text))]
	public class HintText : MonoBehaviour
	{
		[SerializeField] private UI.Text text;

		[Inject] private IHintService _hintService;

		private string Hint
		{
			set
			{
				if (text == null) return;

				text.text = value;
			}
		}

		[PostInject]
		private void Init()
		{
			SetText();
		}

		private void Awake()
		{
			// Falls back to the Text on this object when none is assigned in the inspector;
			// RequireComponent ensures one exists.
			if (text == null)
			{
				text = GetComponent<UI.Text>();
			}
		}

		private void SetText()
		{
			Hint = _hintService.NextHint;
		}
	}
}
