/*
 * Keeps one process-wide log writer that adds text lines to a file. Init must run first to set the
 * file path in a static field. Instance then builds the single Log under a shared lock, and the
 * private constructor opens the file. Each level method goes through LogLine, which stamps time,
 * thread and level, then writes and flushes under that same lock. ClearLog, Flush and Release
 * close or reopen the shared stream, and the Is*Enabled members report on whether an instance
 * exists.
 */
using System;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using AlnoZa.Utils;

namespace AlnoZa.SimpleLogger
{
    public class Log : ILogWriter, IDisposable
    {
        private static CultureInfo logCulture = new CultureInfo("en-US");
        /// <summary>
        /// The single shared instance; Release sets it back to null, and CreateStream and
        /// CloseStream work on it rather than on this.
        /// </summary>
        private static Log s_log = null;
        private FileStream stream = null;
        private StreamWriter writer = null;
        /// <summary>
        /// 3,145,728 bytes. It is checked only when the file is opened, so a file can grow past it
        /// while open; the next open after that truncates it.
        /// </summary>
        private int logSizeLimit = 3 * 1024 * 1024; //for size - 3 Mb
        static private string s_fileName;
        /// <summary>
        /// Guards the instance and the stream. Monitor locks are reentrant, so CreateStream and
        /// CloseStream can take it again while Instance, ClearLog or Flush already hold it.
        /// </summary>
        static private Object streamLockObject = new Object();
        /// <summary>
        /// When true, LogLine passes each record through ecdc.make before writing; LogStartRecord
        /// writes its banner as is.
        /// </summary>
        public bool EncryptLogs { get; set; }

        //Dispose client
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            // Release works on the static instance, so disposing any Log closes the shared file,
            // and the next Instance call opens it again.
            Dispose (true);
        }

        //Dispose server
        protected void Dispose (bool disposing)
        {
            if (disposing) 
            {
                Release ();
            }
        }

        /// <summary>
        /// Sets the path that every later open uses; a call after the file is open takes effect at
        /// the next reopen by Flush or ClearLog. Returns false, leaving the path unchanged, only
        /// when dontCheckForEntryAssembly is true and there is no entry assembly.
        /// </summary>
        public static bool Init(String logFullFileName, bool dontCheckForEntryAssembly = false)
        {
            //if call from entry Assembly, then call log.init() and other with dontCheckForEntryAssembly = true
            if (dontCheckForEntryAssembly && Assembly.GetEntryAssembly() == null)
                return false;

            if (String.IsNullOrEmpty(logFullFileName))
            {
                string srcDir =
                    FileUtils.GetBrareniaPath(FileUtils.BrareniaFolderType.ftBaseFolder, Programs.LogsSubDirName);

                // The logs folder is created if missing so that the file open in CreateStream can
                // succeed.
                if (!Directory.Exists(srcDir))
                    Directory.CreateDirectory(srcDir);

                // Log file is named after the entry assembly, e.g. an entry assembly "Player"
                // gives "Player.log" in the logs folder; with none, after the calling assembly.
                logFullFileName = Path.Combine(srcDir, (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Name + @".log");
            }
            s_fileName = logFullFileName;

            return true;
        }

        public static Log Instance() 
        {
			// Init must have set a path first; otherwise this throws before any file work.
			if (String.IsNullOrEmpty(s_fileName))
            	throw new NullReferenceException ();

			// Locked, so that threads asking at once share one logger and one open file.
			lock (streamLockObject)
			{
				if (s_log == null) 
				{
					// If the file cannot be opened, the constructor throws, the instance is reset
					// to null and the caller gets null; the next call tries again.
					try
					{
						s_log = new Log ();
					}
					catch { s_log = null; }
				}
			}
			return s_log;
        }
        
        public static void Release()
        {
            if (s_log != null)
                s_log.CloseStream();
            s_log = null;
        }

        private Log ()
        {
			// Set before CreateStream because CreateStream and CloseStream reach the stream
			// through s_log.
			s_log = this;
        	CreateStream (false);
        }

        private void CreateStream(bool overwrite)
        {
            // Closes any earlier stream so that a reopen never leaves two handles on the file.
            if (s_log.stream != null)
                CloseStream();

            lock (streamLockObject)
            {
                // Append keeps the records already in the file and writes after them.
                FileMode fileOpenMode = (overwrite) ? FileMode.Create : FileMode.Append;
                FileInfo fileInfo = new FileInfo(s_fileName);

                // Mode choice: a missing file gives CreateNew, and a 4 MB file gives Truncate
                // whatever overwrite is. A 1 MB file gives Append, or Create when overwrite is
                // true.
                if (!fileInfo.Exists)
                {
                    fileOpenMode = FileMode.CreateNew;
                }
                else if (fileInfo.Length > logSizeLimit)
                {
                    fileOpenMode = FileMode.Truncate;
                }

                // FileShare.ReadWrite lets other readers and writers open the file while this
                // handle is held.
                this.stream = File.Open(s_fileName, fileOpenMode, FileAccess.Write, FileShare.ReadWrite);
                this.writer = new StreamWriter(this.stream);
            }
        }

        private void CloseStream()
        {
            lock (streamLockObject)
            {
                // Closing the writer also closes the underlying stream. A failed open left none.
                if (s_log.writer != null)
                    s_log.writer.Close();
                s_log.stream = null;
                s_log.writer = null;
            }
        }

        public void ClearLog()
        {
            // overwrite true opens an existing file with Create, which empties it regardless of
            // its size. The lock keeps writes out until the file is open again.
            lock (streamLockObject)
            {
                this.CloseStream();
                this.CreateStream(true);
            }
        }

        /// <summary>
        /// These wrappers only tag the message with a level; the private ones are reached through
        /// WriteLoggerLine. logData decodes its bytes as ASCII, so any byte above 127 shows as '?'.
        /// </summary>
        private void off(String message) { LogLine(LoggerLevel.LL_OFF, message); }
        private void ftl(String message) { LogLine(LoggerLevel.LL_CRIT, message); }
        public void err(String message) { LogLine(LoggerLevel.LL_ERROR, message); }
        private void wrn(String message) { LogLine(LoggerLevel.LL_WARN, message); }
        public void inf(String message) { LogLine(LoggerLevel.LL_INFO, message); }
        public void dbg(String message) { LogLine(LoggerLevel.LL_DEBUG, message); }
        private void trc(String message) { LogLine(LoggerLevel.LL_TRACE, message); }
        //log data for debugging
        public void logData(String messagePrefix, byte[] data) { LogLine(LoggerLevel.LL_DEBUG, messagePrefix + " " + Encoding.ASCII.GetString(data)); }

        static string LevelToString (LoggerLevel level) 
        {
            switch (level)
            {
            case LoggerLevel.LL_OFF:
                return "OFF";
            case LoggerLevel.LL_CRIT:
                return "FTL";
            case LoggerLevel.LL_ERROR:
                return "ERR";
            case LoggerLevel.LL_WARN:
                return "WRN";
            case LoggerLevel.LL_INFO:
                return "INF";
            case LoggerLevel.LL_DEBUG:
                return "DBG";
            case LoggerLevel.LL_TRACE:
                return "TRC";
            // A level outside the seven named ones leaves the level field empty between the
            // separators.
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes a banner with the assembly name, its version and the start date in the current
        /// culture's short date form. With no argument, the entry assembly is used, or the calling
        /// assembly when there is none.
        /// </summary>
        public void LogStartRecord(AssemblyName asmName = null)
        {
            if(asmName == null)
            {
                if (Assembly.GetEntryAssembly() != null)
                    asmName = Assembly.GetEntryAssembly().GetName();
                else
                    asmName = Assembly.GetCallingAssembly().GetName();
            }
                
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(
                "\r\n====== Assembly {0}, ver. {1} started {2} ======",
                asmName.Name,
                asmName.Version.ToString(),
                DateTime.Now.ToShortDateString());
            writer.WriteLine(sb.ToString());
            writer.Flush();
        }

        private void LogLine(LoggerLevel level, String message) 
        {
            StringBuilder sb = new StringBuilder();
            object[] args = new object[4];
            // en-US culture keeps the time text the same on every machine locale. Time and
            // millisecond come from one read of the clock.
            DateTime now = DateTime.Now;
            args[0] = now.ToString("T", logCulture);
            args[1] = now.Millisecond;
            args[2] = System.Threading.Thread.CurrentThread.ManagedThreadId;
            args[3] = LevelToString(level);
            // Example: at 2:05:09 PM and 7 ms on thread 7 at info level, the prefix is "2:05:09
            // PM.007|07|INF|". D3 and D2 pad with zeros, and thread ids above 99 keep all their
            // digits.
            sb.AppendFormat("{0}.{1:D3}|{2:D2}|{3}|", args);
            sb.Append(message);
            
            // Any failure, including no open writer after a failed reopen, is swallowed, so the
            // record is lost without notice.
            try
            {
                // The stream's lock, so a write waits for a reopen to end.
                lock (streamLockObject)
                {
                    writer.WriteLine(EncryptLogs ? ecdc.make(sb.ToString(), "LevelToString", true) : sb.ToString());
                    writer.Flush();
                }
            }
            catch { }
        }

        /// <summary>
        /// Closing and reopening in append mode writes out buffered data and applies the size limit
        /// again. Errors, such as no instance yet, are swallowed.
        /// </summary>
        public static void Flush()
        {
            try
            {
                lock (streamLockObject)
                {
                    s_log.CloseStream();
                    s_log.CreateStream (false);
                }
            }
            catch { }
        }

        private bool isTraceEnabled = false;
        /// <summary>
        /// Only IsTraceEnabled reads this flag.
        /// </summary>
        public void SetEnabledLogLevels(bool isTraceEnabled)
        {
            this.isTraceEnabled = isTraceEnabled;
        }
        
        /// <summary>
        /// Any live instance reports the lowest level, so every level counts as on.
        /// </summary>
        public LoggerLevel GetLoggerLevel()
        {
            if (s_log == null)
                return LoggerLevel.LL_OFF;
            return LoggerLevel.LL_TRACE;
        }

        /// <summary>
        /// Every level is on once an instance exists, whatever level is asked.
        /// </summary>
        public bool IsLoggerLevelEnabled(LoggerLevel loggerLevel)
        {
            if (s_log == null)
                return false;
            return true;
        }
        
        public bool IsOffEnabled
        {
            //always return true (for writing to log uncatched exceptions)
            get { return true; }
        }

        public bool IsFatalEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return true;
            }
        }
        public bool IsErrorEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return true;
            }
        }
        public bool IsWarningEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return true;
            }
        }
        public bool IsInfoEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return true;
            }
        }
        public bool IsDebugEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// The only level check that depends on SetEnabledLogLevels; it stays false until that is
        /// called with true.
        /// </summary>
        public bool IsTraceEnabled
        {
            get 
            {
                if (s_log == null)
                    return false;
                return isTraceEnabled;
            }
        }

        /// <summary>
        /// Routes to the wrapper for each level; a value outside the seven levels writes nothing.
        /// </summary>
        public void WriteLoggerLine(LoggerLevel loggerLevel, String message, UInt64 tag)
        {
            switch (loggerLevel)
            {
            case LoggerLevel.LL_TRACE:
                trc(message);
                break;
            case LoggerLevel.LL_DEBUG:
                dbg(message);
                break;
            case LoggerLevel.LL_INFO:
                inf(message);
                break;
            case LoggerLevel.LL_WARN:
                wrn(message);
                break;
            case LoggerLevel.LL_ERROR:
                err(message);
                break;
            case LoggerLevel.LL_CRIT:
                ftl(message);
                break;
            case LoggerLevel.LL_OFF:
                off(message);
                break;
            }
        }

        public void Fatal(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_CRIT, message, 0);
        }

        public void Error(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_ERROR, message, 0);
        }
        
        public void Warning(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_WARN, message, 0);
        }
        
        public void Info(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_INFO, message, 0);
        }

        public void Debug(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_DEBUG, message, 0);
        }
        
        public void Trace(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_TRACE, message, 0);
        }

        /// <summary>
        /// Fatal and Crit both write at LL_CRIT, shown as FTL.
        /// </summary>
        public void Crit(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_CRIT, message, 0);
        }
        
        /// <summary>
        /// Notice has no level of its own and writes as INF.
        /// </summary>
        public void Notice(String message)
        {
            WriteLoggerLine(LoggerLevel.LL_INFO, message, 0);
        }
    }
}
