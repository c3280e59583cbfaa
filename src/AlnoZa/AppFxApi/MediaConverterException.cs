/*
 * ApplicationException subclass pairing a message with a plain integer code kept in a public
 * field.
 */
using System;

namespace AlnoZa.AppFxApi
{
  public class MediaConverterException : ApplicationException
  {
    public int Code;

    public MediaConverterException(int code, string message) :
      base(message)
    {
      Code = code;
    }
  }
}
