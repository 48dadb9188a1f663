using System;
using BridaFen.Pulse.App.UI;
using UnityEngine;

namespace BridaFen.Pulse.App
{
	/// <summary>
	/// A row of tab buttons with one tab selected: the selected button is highlighted and the listener hears every selection,
	/// the first one included.
	/// </summary>
	public class TabComponent : MonoBehaviour
	{
		[Serializable]
		public class Tab
		{
			public GameObject TabGameObject;
		}

		public TabButton[] buttons;

		public Tab[] tabs;

		private Action<int> onTabClicked;

		public int CurrentTab { get; private set; }

		public void Init(int selectedTab, Action<int> onTabClicked)
		{
			this.onTabClicked = onTabClicked;
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Init(i, OnTabClicked);
			}
			OnTabClicked(selectedTab);
		}

		private void OnTabClicked(int tabIndex)
		{
			CurrentTab = tabIndex;
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].SetHighlight(i == tabIndex);
			}
			if (onTabClicked != null)
			{
				onTabClicked(tabIndex);
			}
		}
	}
}
