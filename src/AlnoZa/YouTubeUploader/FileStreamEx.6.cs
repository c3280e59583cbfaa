/*
 * A FileStream that can cap its own synchronous read speed. When MaxReadSpeed is above zero, each
 * read that returns data is reported to a ProgressReadBytes tracker together with the pause taken
 * before it, and the tracker supplies the current speeds. While the reported speed is over the
 * limit, the read blocks on a manual-reset event for a computed number of milliseconds. EndRead
 * and Close set that event, which cuts short a pending pause and makes later waits return at once,
 * until BeginRead resets it. The limit properties take a lock, so another thread can change them
 * between reads.
 */
using System;
using System.IO;
using System.Threading;

namespace AlnoZa.YouTubeUploader
{
  public class FileStreamEx : FileStream
  {
    /// <summary>
    /// A value of zero or less means no limit: Read then takes the plain path with no tracking.
    /// </summary>
    private volatile float maxReadSpeed;
    private volatile float maxReadSpeedDelta;
    private volatile ProgressReadBytes progressReadBytes;
    private volatile EventWaitHandle exitEvent;
    /// <summary>
    /// The pause in milliseconds chosen after the last read; the next read reports it to the
    /// tracker.
    /// </summary>
    private volatile int currentReadTimeout;
    private ulong id;

    private volatile Object maxReadSpeedLock = new Object();

    public FileStreamEx(string path, FileMode mode): base(path, mode)
    {
      Init();
    }

    private void Init()
    {
      this.maxReadSpeed = 0;
      this.maxReadSpeedDelta = 0;
      this.progressReadBytes = new ProgressReadBytes();
      this.exitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
      this.currentReadTimeout = 0;
      this.id = 0;
    }
    

    public ulong Id
    {
      get { return id; }
      set { id = value; }
    }

    public float MaxReadSpeed
    {
      get
      {
        float ret = 0f;
        lock (this.maxReadSpeedLock)
        {
          ret = this.maxReadSpeed;
        }
        return ret;
      }
      set
      {
        lock (this.maxReadSpeedLock)
        {
          this.maxReadSpeed = value;
        }
      }
    }

    public float MaxReadSpeedDelta
    {
      get
      {
        float ret = 0f;
        lock (this.maxReadSpeedLock)
        {
          ret = this.maxReadSpeedDelta;
        }
        return ret;
      }
      set
      {
        lock (this.maxReadSpeedLock)
        {
          this.maxReadSpeedDelta = value;
        }
      }
    }

    public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
      // Rearms the event so that pauses block again after an earlier EndRead or Close released
      // them.
      this.exitEvent.Reset();

      return base.BeginRead(buffer, offset, count, callback, state);
    }

    public override int Read(byte[] array, int offset, int count)
    {
      int ret = 0;
      if (this.MaxReadSpeed > 0)
      {
        ret = base.Read(array, offset, count);

        if (ret > 0)
        {
          // Restarts the tracker whenever it reports not started, for example after EndRead or
          // Close stopped it.
          if (!this.progressReadBytes.IsStarted())
          {
            this.progressReadBytes.Stop();
            this.progressReadBytes.Start();
          }

          // Reads the previous pause and clears it, so each pause is reported once, paired with
          // the read that followed it.
          int currentReadTimeoutBuffer = this.currentReadTimeout;
          this.currentReadTimeout = 0;

          this.progressReadBytes.AddBytes(ret, currentReadTimeoutBuffer);

          float currentSpeed = 0f;
          float Sp = 0f;
          this.progressReadBytes.CalculateSpeed(ref currentSpeed, ref Sp);

          // A pause is chosen only when the tracker reports a positive current speed and its other
          // speed figure exceeds the limit.
          if (currentSpeed > 0 && Sp > this.MaxReadSpeed)
          {
            float SpDelta = (float)Math.Abs(currentSpeed - this.MaxReadSpeed);
            if (SpDelta > this.maxReadSpeedDelta)
            {
              //we need to avg time needed for slowing down currentSpeed to MaxReadSpeed
              long bytes = 0;
              long time = 0;
              long iterationBytes = 0;
              this.progressReadBytes.GetBytesAndTime(ref bytes, ref time, ref iterationBytes);

              // Divided by the iteration count and truncated to int; for example, 300 over 4
              // iterations gives a 75 ms pause. A zero or negative result gives no pause.
              float timeout = (float)(bytes / (float)this.MaxReadSpeed - (time - iterationBytes));

              float avgTimeout = 0.0f;
              if (timeout > 0)
              {
                avgTimeout = timeout / this.progressReadBytes.GetIterations();
              }

              //round numbers
              this.currentReadTimeout = avgTimeout > 0 ? (int)avgTimeout : 0;
            }
            else
            {
              // When the speed is within the allowed delta, the previous pause is kept so
              // throttling continues at the same rate.
              this.currentReadTimeout = currentReadTimeoutBuffer;
            }

            if (this.currentReadTimeout > 0)
            {
              // The wait can end early if another thread calls EndRead or Close.
              this.exitEvent.WaitOne(this.currentReadTimeout);
            }

          }
        }
      }
      else
      {
        ret = base.Read(array, offset, count);
      }

      return ret;
    }

    public override int EndRead(IAsyncResult asyncResult)
    {
      this.exitEvent.Set();
      this.progressReadBytes.Stop();
      return base.EndRead(asyncResult);
    }

    public override void Close()
    {
      this.exitEvent.Set();
      this.progressReadBytes.Stop();
      base.Close();
    }
  }
}
