/*
 * Declares a delegate type for callbacks that receive one log message string.
 */
namespace AlnoZa.SimpleLogger
{
    public delegate void LogDelegate(string message);
}
