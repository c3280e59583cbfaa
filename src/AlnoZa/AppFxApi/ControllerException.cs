/*
 * ApplicationException subclass that carries only a message, with no code or extra data.
 */
using System;

namespace AlnoZa.AppFxApi
{

  public class ControllerException : ApplicationException
  {
    public ControllerException(String message) :
      base(message)
    {
    }
  }
}
