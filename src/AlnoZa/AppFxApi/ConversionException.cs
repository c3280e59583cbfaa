/*
 * ApplicationException subclass that pairs a message with a ConversionError code stored in a
 * public field.
 */
using System;

namespace AlnoZa.AppFxApi
{
  public class ConversionException : ApplicationException
  {
    public ConversionError Code;

    public ConversionException(ConversionError code, string message) :
      base(message)
    {
      Code = code;
    }
  }
}
