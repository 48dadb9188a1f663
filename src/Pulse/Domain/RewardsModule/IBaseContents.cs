/*
 * Reward contents described only by a string content type.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IBaseContents
    {
        string ContentType { get; set; }
    }
}
