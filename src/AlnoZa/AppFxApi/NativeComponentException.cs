/*
 * ApplicationException subclass that carries only a message, with no code or extra data.
 */
using System;

namespace AlnoZa.AppFxApi
{

  public class NativeComponentException : ApplicationException
  {
    public NativeComponentException(String message) :
      base(message)
    {
    }
  }
}
