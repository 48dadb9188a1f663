/*
 * Keeps an input field to characters up to '~' by turning higher characters and surrogate code
 * units into the null character before the base field handles them.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Chat.Infrastructure
{
	public class InputFieldExtended : InputField
	{
		private const char NULL_CHAR = '\0';

		protected override void Awake ()
		{
			base.Awake ();

			onValidateInput = ValidateInput;
		}

		protected override void Append (char input)
		{
			input = ValidateRegularChars (input);
			base.Append (input);
		}

		/// <summary>
		/// Replaces any character above 126 with the null character before the base Append runs.
		/// </summary>
		private char ValidateRegularChars (char ch)
		{
			if (ch > 126) // Anything greater than ~ is special char
				return NULL_CHAR;
			else
				return ch;
		}

		/// <summary>
		/// Replaces a surrogate code unit with the null character, then applies the base field's
		/// own Validate.
		/// </summary>
		private char ValidateInput (string text, int charIndex, char addedChar)
		{
			string addedCharStr = System.Text.RegularExpressions.Regex.Replace (addedChar.ToString (), @"\p{Cs}", NULL_CHAR.ToString ());
			return Validate (text, charIndex, addedCharStr [0]);
		}
	}
}
