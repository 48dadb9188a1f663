/*
 * One prize list row: its cell type string, size, payload object, optional description override
 * and a callback for when a card is selected.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Prize
{
	public class PrizeItemData
	{
		public string ItemType
		{
			get;
			set;
		}

		public Vector2 Size
		{
			get;
			set;
		}

		public object Data
		{
			get;
			set;
		}

		public string description
		{
			get;
			set;
		}

		public Action<ICharacterProfileStats> OnCardSelected
		{
			get;
			set;
		}
	}
}
