/*
 * Animates a localized loading label followed by a cycling run of dots. The label is looked up
 * once and cached. FixedUpdate adds up time and, every dotSpeed seconds, advances the dot count
 * and rewrites the text.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;


using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Loading
{
	using UI = UnityEngine.UI;
	[ExecuteInEditMode]
	[RequireComponent(typeof(UI.Text))]
	public class LoadingText : MonoBehaviour
	{
		[SerializeField] private UI.Text text;
		[SerializeField] private float dotSpeed = 0.5f;
		[SerializeField] private int minDotCount = 1;
		[SerializeField] private int maxDotCount = 3;
		
		[Inject] private ILocalizationService _localizationService;

		private UI.Text Text
		{
			get
			{
				if (text == null)
				{
					text = GetComponent<UI.Text>();
				}
				return text;
			}
		}

		private string LoadingString
		{
			get
			{
				if (string.IsNullOrEmpty(loadingText))
				{
					loadingText = _localizationService.GetStringForKey("loc_generic_loading");
				}

				return loadingText;
			}
		}

		private string DotString
		{
			get
			{
				var dotString = string.Empty;
				for (var i = 0; i < dotCounter; i++)
				{
					dotString += ".";
				}

				return dotString;
			}
		}

		private float dotTimer;
		private int dotCounter;
		private string loadingText;

		[PostInject]
		private void Init()
		{
			SetText();
		}

		private void Awake()
		{
			if (text == null)
			{
				text = GetComponent<UI.Text>();
			}
		}

		/// <summary>
		/// A dotSpeed of zero or less turns the animation off and leaves the last text in place.
		/// </summary>
		private void FixedUpdate()
		{
			if (dotSpeed <= 0f)
			{
				return;
			}
			
			dotTimer += Time.deltaTime;

			if (dotTimer >= dotSpeed)
			{
				IncrementDotAnimation();
			}
		}

		private void IncrementDotAnimation()
		{
			dotTimer = 0;
			// With the defaults, the count starts at 0 and then goes 1, 2, 3, 1. The first text
			// has no dots, and later ones have one to three.
			dotCounter++;
			if (dotCounter > maxDotCount)
			{
				dotCounter = minDotCount;
			}

			SetText();
		}

		private void SetText()
		{
			Text.text = string.Format("{0}{1}", LoadingString, DotString);
		}

	}
}
