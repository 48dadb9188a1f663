/*
 * Base exception type, with an optional message, derived directly from Exception.
 */
using System;
namespace Thrift
{
  public class TException : Exception
  {
    public TException ()
    {
    }

    public TException (string message) : base(message)
    {
    }
  }
}
