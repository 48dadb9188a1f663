/*
 * Row pairing a TimerStartSec to TimerEndSec range with a double Ratio.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IResearchTimeCost : IDataModel, IMasterDataModel
    {
        long TimerStartSec { get; set; }
        long TimerEndSec { get; set; }
        double Ratio { get; set; }
    }
}
