using System.Globalization;
using BridaFen.Pulse.Domain.DialogModule.Enums;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Dialog : IDialog {
		public DialogPosition PositionEnum
		{
			get { return (DialogPosition)Position; }
		}

		public DialogDismissalType DismissalTypeEnum
		{
			get { return (DialogDismissalType)DismissalType; }
			set { DismissalType = (int)value; }
		}

		/// <summary>
		/// PointerTarget is the target's reference tag, optionally followed by a comma and the
		/// pointer's angle in degrees.
		/// </summary>
		public string PointerTargetTag
		{
			get { return string.IsNullOrEmpty(PointerTarget) ? PointerTarget : PointerTarget.Split(',')[0].Trim(); }
		}

		public float PointerTargetAngle
		{
			get {
				if (string.IsNullOrEmpty(PointerTarget)) {
					return 0f;
				}
				string[] parts = PointerTarget.Split(',');
				return parts.Length > 1 ? float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture) : 0f;
			}
		}
	}
}
