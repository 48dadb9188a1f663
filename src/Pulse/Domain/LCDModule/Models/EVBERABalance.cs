/*
 * Holds an integer Balance as a server data model that implements IASCBalance.
 */
namespace BridaFen.Pulse.Domain.LCDModule.Models
{
    public class EVBERABalance : BridaFen.Pulse.Domain.Models.ServerDataModel, IASCBalance
    {
        public EVBERABalance()
		{
        }
		
		public int Balance { get; set; }
    }
}
