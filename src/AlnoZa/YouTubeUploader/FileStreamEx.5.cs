/*
 * Throttles synchronous reads of a file toward a speed ceiling. Each Read passes the bytes read
 * and the previous sleep to a ProgressReadBytes tracker. If the reported speed is over
 * MaxReadSpeed, it works out a delay and waits on a manual-reset event. BeginRead resets that
 * event; EndRead and Close set it, which cuts any pending wait short and stops the tracker. Only
 * the two speed settings are guarded by the lock; delay and progress are not.
 */
using System;
using System.IO;
using System.Threading;

namespace AlnoZa.YouTubeUploader
{
    public class FileStreamEx : FileStream
    {
        private object lockObj = new object();
        private float maxReadSpeed;
        private float maxReadSpeedDelta;
        /// <summary>
        /// Manual reset: once EndRead or Close sets it, it stays signaled, so WaitOne returns at
        /// once until the next BeginRead resets it.
        /// </summary>
        private EventWaitHandle waitEvent;
        private ProgressReadBytes progress;
        private int delay;
        private ulong id;

        public FileStreamEx(string path, FileMode mode, FileAccess access)
            : base(path, mode, access)
        {
            // A zero MaxReadSpeed leaves throttling off until a positive cap is assigned.
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            maxReadSpeed = 0.0f;
            maxReadSpeedDelta = 0.0f;
            progress = new ProgressReadBytes();
            waitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            delay = 0;
            id = 0;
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
                float speed;

                lock (lockObj)
                {
                    speed = maxReadSpeed;
                }

                return speed;
            }
            set
            {
                lock (lockObj)
                {
                    maxReadSpeed = value;
                }
            }
        }

        public float MaxReadSpeedDelta
        {
            get
            {
                float speedDelta;

                lock (lockObj)
                {
                    speedDelta = maxReadSpeedDelta;
                }

                return speedDelta;
            }
            set
            {
                lock (lockObj)
                {
                    maxReadSpeedDelta = value;
                }
            }
        }

        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            waitEvent.Reset();
            return base.BeginRead(buffer, offset, count, callback, state);
        }

        public override int Read(byte[] array, int offset, int count)
        {
            int readBytes;
            int saveDelay;
            float realSpeed;
            float lastSpeed;
            float speedDiff;
            long totalBytes;
            long nowTime;
            long totalDelay;
            float timeRemain;
            float sleepTime;

            // A cap of zero, a negative cap or NaN bypasses all tracking.
            if (!(MaxReadSpeed > 0f))
            {
                return base.Read(array, offset, count);
            }

            readBytes = base.Read(array, offset, count);

            // A zero-byte read (end of file) skips the bookkeeping, so it does not count as a
            // step.
            if (readBytes <= 0)
            {
                return readBytes;
            }

            if (!progress.IsStarted())
            {
                progress.Stop();
                progress.Start();
            }

            // The sleep chosen on the last call is passed to the tracker once and then cleared, so
            // each delay is recorded a single time.
            saveDelay = delay;
            delay = 0;

            progress.AddBytes(readBytes, saveDelay);

            realSpeed = 0f;
            lastSpeed = 0f;
            progress.CalculateSpeed(ref realSpeed, ref lastSpeed);

            // Throttling applies only when lastSpeed is over the cap and realSpeed is positive.
            if (!(realSpeed > 0f) || !(lastSpeed > MaxReadSpeed))
            {
                return readBytes;
            }

            speedDiff = Math.Abs(realSpeed - MaxReadSpeed);

            if (speedDiff > maxReadSpeedDelta)
            {
                totalBytes = 0;
                nowTime = 0;
                totalDelay = 0;
                progress.GetBytesAndTime(ref totalBytes, ref nowTime, ref totalDelay);

                // Time still owed is the time the bytes should take at the cap, minus elapsed time
                // not spent sleeping. For example, 1000 bytes at cap 10 give 100; elapsed 80 with
                // 20 of delay gives 60, so 40 remains. With 4 iterations, each sleep is 10.
                timeRemain = totalBytes / MaxReadSpeed - (nowTime - totalDelay);

                sleepTime = 0f;
                if (timeRemain > 0f)
                {
                    sleepTime = timeRemain / progress.GetIterations();
                }

                // The sleep is truncated to whole units, so values below 1 become 0.
                delay = sleepTime > 0f ? (int)sleepTime : 0;
            }
            else
            {
                // While realSpeed is within the tolerance, the previous delay is kept.
                delay = saveDelay;
            }

            if (delay > 0)
            {
                // The wait uses a timeout, so it ends early if EndRead or Close signals the event.
                waitEvent.WaitOne(delay);
            }

            return readBytes;
        }

        public override int EndRead(IAsyncResult asyncResult)
        {
            waitEvent.Set();
            progress.Stop();
            return base.EndRead(asyncResult);
        }

        public override void Close()
        {
            waitEvent.Set();

            progress.Stop();

            base.Close();
        }
    }
}
