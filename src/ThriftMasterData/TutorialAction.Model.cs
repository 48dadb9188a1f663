using System;
using System.Globalization;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace ThriftMasterData
{
	public partial class TutorialAction : ITutorialAction {
		/// <summary>
		/// Param holds the action's parameters separated by commas; index picks one and converts it.
		/// </summary>
		public T GetParamWithIndex<T>(int index) where T : IConvertible
		{
			string[] parts = (Param ?? string.Empty).Split(',');
			return (T)Convert.ChangeType(parts[index].Trim(), typeof(T), CultureInfo.InvariantCulture);
		}

		public TutorialActionType TypeEnum
		{
			get { return (TutorialActionType)Type; }
		}
	}
}
