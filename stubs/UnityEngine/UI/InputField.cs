// Stand-in for the Unity engine: UnityEngine.UI.InputField, its text, limit, validation, change and end-of-edit events.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		public class SubmitEvent : UnityEvent<string>
		{
		}

		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[SerializeField]
		protected string m_Text = string.Empty;

		[SerializeField]
		private int m_CharacterLimit;

		[SerializeField]
		private SubmitEvent m_OnEndEdit = new SubmitEvent();

		[SerializeField]
		private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		private OnValidateInput m_OnValidateInput;

		private bool m_AllowInput;

		public string text
		{
			get { return m_Text; }
			set
			{
				string newText = value ?? string.Empty;
				if (m_CharacterLimit > 0 && newText.Length > m_CharacterLimit)
				{
					newText = newText.Substring(0, m_CharacterLimit);
				}
				if (newText == m_Text)
				{
					return;
				}
				m_Text = newText;
				m_OnValueChanged.Invoke(m_Text);
			}
		}

		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set
			{
				m_CharacterLimit = Mathf.Max(0, value);
				text = m_Text;
			}
		}

		public bool isFocused
		{
			get { return m_AllowInput; }
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
		}

		public OnChangeEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public OnValidateInput onValidateInput
		{
			get { return m_OnValidateInput; }
			set { m_OnValidateInput = value; }
		}

		/// <summary>
		/// Input always goes at the end of the text and onValueChanged is not raised, unlike Unity,
		/// which inserts at the caret and raises it.
		/// </summary>
		protected virtual void Append(char input)
		{
			if (m_OnValidateInput != null)
			{
				input = m_OnValidateInput(m_Text, m_Text.Length, input);
			}
			if (input == '\0')
			{
				return;
			}
			if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit)
			{
				return;
			}
			m_Text += input;
		}

		/// <summary>
		/// Returns ch unchanged, unlike Unity, which filters it by the field's character
		/// validation.
		/// </summary>
		protected char Validate(string text, int pos, char ch)
		{
			return ch;
		}

		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			m_AllowInput = true;
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			if (m_AllowInput)
			{
				m_AllowInput = false;
				m_OnEndEdit.Invoke(m_Text);
			}
			base.OnDeselect(eventData);
		}
	}
}
