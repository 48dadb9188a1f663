/*
 * Remembers one channel subscription so its owner can end it with Destroy, which calls Unsubscribe
 * on the service for that channel.
 */
namespace BridaFen.Pulse.Domain.DataStreamModule.Services {

  public class DataStreamTracker {

    private string             channel;
    private IDataStreamService dataStreamService;

    public DataStreamTracker (IDataStreamService dataStreamService, string channel) {
      this.channel           = channel;
      this.dataStreamService = dataStreamService;
    }

    public void Destroy () {
      dataStreamService.Unsubscribe (channel);
    }

  }

}
