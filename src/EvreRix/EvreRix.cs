namespace BridaFen.EvreRix {
	/// <summary>
	/// Entry point holding the client of the server that endpoints are built on.
	/// </summary>
	public class EvreRix {
		readonly RestClient _server;

		public EvreRix(RestClient server) {
			_server = server;
		}

		public RestClient Server() {
			return _server;
		}
	}
}
