/*
 * A network error handler that treats any status other than 200 as an error, including other 2xx
 * codes such as 201 or 204. In that case it passes the response to the optional onError callback
 * and returns true. Both overloads behave the same way.
 */
using System;
using BridaFen.EvreRix;

public class MasterDataNetworkErrorHandler : EvreRixErrorHandler
{
  private Action<RestResponse> onError;

  public MasterDataNetworkErrorHandler(Action<RestResponse> OnError)
  {
    this.onError = OnError;
  }

  public bool CheckError<T>(TypedRestResponse<T> restResponse)
  {
    if ((restResponse.StatusCode != 200) && (this.onError != null))
    {
      this.onError(restResponse);
    }
 
    return (restResponse.StatusCode != 200);
  }

  public bool CheckError(RestResponse restResponse)
  {
    if ((restResponse.StatusCode != 200) && (this.onError != null))
    {
      this.onError(restResponse);
    }

    return (restResponse.StatusCode != 200);
  }
}
