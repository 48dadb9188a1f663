/*
 * Wraps the Pubnub manager for channel subscriptions: the constructor sets up Pubnub from app
 * configuration, and Subscribe registers wrapped handlers and returns a tracker whose Destroy
 * calls Unsubscribe for the same channel. Incoming messages that are DataModelResponse objects
 * receive the data model service and have their dependencies propagated before the caller's
 * handler sees them.
 */
using BridaFen.BridaFenPubnub;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

using PubNubMessaging.Core;

namespace BridaFen.Pulse.Domain.DataStreamModule.Services {

  public class DataStreamService : IDataStreamService {
    private IDataModelService _dataModelService;

    public DataStreamService (IPubnubHandler pubnubHandler, IPubnubConfig pubnubConfig, IDataModelService dataModelService) {
      PubnubManager.InstantiatePubnub (
        AppConfig.PubnubPublishKey,
        AppConfig.PubnubSubscribeKey,
        string.Empty,
        AppConfig.PubnubUUID,
        pubnubConfig,
        new DefaultPubnubHandler ()
      );

      _dataModelService = dataModelService;
    }

    public DataStreamTracker Subscribe<T> (string channel, Action<string, T> messageHandler, Action<string, int> errorHandler = null) where T : class {
      DataStreamTracker tracker = new DataStreamTracker (this, channel);

      PubnubManager.Subscribe<T> (
        channel, GetInternalMessageHandler(messageHandler),
        GetPubnubErrorHandler (errorHandler)
      );

      return tracker;
    }

    public void Unsubscribe (string channel) {
      PubnubManager.Unsubscribe (channel, null);
    }

    /// <summary>
    /// A null caller handler yields a null handler for Pubnub rather than a wrapper.
    /// </summary>
    private Action<string, T> GetInternalMessageHandler<T>(Action<string, T> messageHandler) where T : class {
      if (messageHandler != null) {
        return (channel, message) => {
          if (message is DataModelResponse) {
            var response = message as DataModelResponse;
            // The service is set before PropagateDependencies and OnPostInject run, in the same
            // order as PvpMessage.GetResult.
            response.DataModelService = _dataModelService;
            response.PropagateDependencies ();
            response.OnPostInject();
          }
          messageHandler (channel, message);
        };
      }
      return null;
    }

    private Action<string, PubnubClientError> GetPubnubErrorHandler (Action<string, int> errorHandler) {
      if (errorHandler != null) {
        return (message, pubnubError) => {
          // Only the Pubnub status code reaches the caller's error handler.
          errorHandler (message, pubnubError.StatusCode);
        };
      }
      return null;
    }
  }

}
