using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class KeyValue : IKeyValue {
		/// <summary>
		/// Key of the device performance threshold below which effects are reduced.
		/// </summary>
		public const string PERFORMANCE_LIMIT = "performance_limit";
	}
}
