/*
 * Exception that can record an error category and a numeric code in its Data dictionary; the
 * parameterless constructor records neither.
 */
using System;

namespace AlnoZa.AppFxApi
{
  public class CaughtAndHandledException : ApplicationException
  {
    public enum ErrorType
    {
      Unknown = 0,
      Application = 1,
      Init = 2,
      System = 3,
      Network = 4,
      Codec = 5
    }

    public CaughtAndHandledException()
    {
    }

    public CaughtAndHandledException(ErrorType errorType, int errorCode)
    {
      // Callers read these back under the ErrorType and ErrorCode keys and cast the object values.
      Data["ErrorType"] = errorType;
      Data["ErrorCode"] = errorCode;
    }
  }
}
