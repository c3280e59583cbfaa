using System;

namespace AlnoZa.Utils
{
	public enum LoggerLevel { LL_OFF, LL_CRIT, LL_ERROR, LL_WARN, LL_INFO, LL_DEBUG, LL_TRACE }

	/// <summary>
	/// Log writer handed to every part of the program; AlnoZa.SimpleLogger.Log writes it to a file.
	/// </summary>
	public interface ILogWriter
	{
		bool IsErrorEnabled { get; }
		bool IsDebugEnabled { get; }
		bool IsTraceEnabled { get; }
		void Debug(String message);
		void Info(String message);
		void Error(String message);
		void Trace(String message);
	}
}
