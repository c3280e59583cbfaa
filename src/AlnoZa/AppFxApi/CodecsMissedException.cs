/*
 * ApplicationException subclass carrying a message plus a locale string and a program page string,
 * both held in public, writable fields.
 */
using System;
using System.Windows.Forms;

namespace AlnoZa.AppFxApi
{
  public class CodecsMissedException : ApplicationException
  {
    public string Locale;
    public string ProgramPage;

    public CodecsMissedException(string message, string locale, string programPage) :
      base(message)
    {
      Locale = locale;
      ProgramPage = programPage;
    }
  }
}
