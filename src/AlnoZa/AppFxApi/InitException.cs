/*
 * ApplicationException subclass that carries only a message, with no code or extra data.
 */
using System;

namespace AlnoZa.AppFxApi
{
  public class InitException : ApplicationException
  {
    public InitException(String message) :
      base(message)
    {
    }
  }
}
