/*
 * Severity and source enums for data stream messages, each with None as zero.
 */
namespace BridaFen.Pulse.Domain.DataStreamModule.Constants {

  public class DataStreamConsts {

    public enum ErrorSeverity {

      None = 0,
      Critical,
      Warn,
      Info

    }

    public enum MessageSource {

      None = 0,
      Server,
      Client

    }

  }

}
