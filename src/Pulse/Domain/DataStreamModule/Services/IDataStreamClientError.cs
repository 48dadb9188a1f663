namespace BridaFen.Pulse.Domain.DataStreamModule.Services
{
    /// <summary>
    /// An error received from the data stream.
    /// </summary>
    public interface IDataStreamClientError
    {
    }
}
