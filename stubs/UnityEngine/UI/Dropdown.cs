// Stand-in for the Unity engine: UnityEngine.UI.Dropdown, its option list and chosen index.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		private readonly List<string> m_Options = new List<string>();

		[SerializeField]
		private int m_Value;

		public int value
		{
			get { return m_Value; }
			set
			{
				if (m_Options.Count == 0)
				{
					return;
				}
				m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
			}
		}

		public void AddOptions(List<string> options)
		{
			m_Options.AddRange(options);
		}

		public void ClearOptions()
		{
			m_Options.Clear();
			m_Value = 0;
		}
	}
}
