using BridaFen.Pulse.Domain.LCDModule.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Models 
{ 
	/// <summary>
	/// Holds a single integer balance.
	/// </summary>
	public class EVBERABalance : ServerDataModel, IASCBalance
	{
		public EVBERABalance()
		{
		}
		
		// - Variables
		
		/// <summary>
		/// The balance FFL.
		/// </summary>
		public int Balance{ get; set; }
		
	}
}
