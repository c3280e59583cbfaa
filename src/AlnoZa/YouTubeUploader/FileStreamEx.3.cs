/*
 * Throttles synchronous reads from a file stream to a configured speed. Each Read passes its byte
 * count to a progress tracker, gets the current and average speed back, and may compute a pause
 * that it waits out on a manual-reset handle. BeginRead resets that handle so a pause runs its
 * full length. EndRead and Close set it, which releases a waiting Read at once and lets later
 * waits return immediately until the next BeginRead. The speed limits are read and written under
 * syncRoot, and waitTime carries the last pause from one Read into the next.
 */
namespace AlnoZa.YouTubeUploader
{
    using System;
    using System.IO;
    using System.Threading;

    public partial class FileStreamEx : FileStream
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeFields()
        {
            maxReadSpeed = 0f;
            maxReadSpeedDelta = 0f;
            progress = new ProgressReadBytes();
            waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            waitTime = 0;
            id = 0ul;
        }

        public ulong Id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return id;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                id = value;
            }
        }

        public float MaxReadSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                lock (syncRoot)
                {
                    return maxReadSpeed;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                lock (syncRoot)
                {
                    maxReadSpeed = value;
                }
            }
        }

        /// <summary>
        /// Tolerance around MaxReadSpeed inside which Read reuses its previous pause instead of
        /// computing a new one.
        /// </summary>
        public float MaxReadSpeedDelta
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                lock (syncRoot)
                {
                    return maxReadSpeedDelta;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                lock (syncRoot)
                {
                    maxReadSpeedDelta = value;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            waitHandle.Reset();
            return base.BeginRead(buffer, offset, count, callback, state);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int Read(byte[] array, int offset, int count)
        {
            int bytesRead = 0;

            // The negated comparison also sends a NaN limit down the unthrottled path.
            if (!(MaxReadSpeed > 0f))
            {
                bytesRead = base.Read(array, offset, count);
                return bytesRead;
            }

            bytesRead = base.Read(array, offset, count);
            // End of stream or an empty read returns without touching the tracker or the pause.
            if (bytesRead <= 0)
                return bytesRead;

            if (!progress.IsStarted())
            {
                progress.Stop();
                progress.Start();
            }

            // The pause taken before this read is reported along with its bytes, then cleared so
            // each early return below leaves no pause pending.
            int previousWaitTime = waitTime;
            waitTime = 0;
            progress.AddBytes(bytesRead, previousWaitTime);

            float currentSpeed = 0f;
            float averageSpeed = 0f;
            progress.CalculateSpeed(ref currentSpeed, ref averageSpeed);

            // A read is only delayed when the tracker reports motion and the average is above the
            // limit.
            if (!(currentSpeed > 0f))
                return bytesRead;
            if (!(averageSpeed > MaxReadSpeed))
                return bytesRead;

            float speedDifference = Math.Abs(currentSpeed - MaxReadSpeed);
            // When the current speed is already close to the limit, the previous pause is repeated
            // to keep the pace steady.
            if (!(speedDifference > maxReadSpeedDelta))
            {
                waitTime = previousWaitTime;
            }
            else
            {
                long bytes = 0L;
                long time = 0L;
                long startTime = 0L;
                progress.GetBytesAndTime(ref bytes, ref time, ref startTime);

                // Expected time for the bytes at the limit minus the time elapsed; for example,
                // 1000 bytes at a limit of 2 with 300 elapsed gives 200, and with GetIterations
                // returning 4 the pause is 50.
                float overTime = bytes / MaxReadSpeed - (time - startTime);
                float delay = 0f;
                if (overTime > 0f)
                    delay = overTime / progress.GetIterations();

                // The cast truncates the fraction; a zero or negative delay means no pause.
                waitTime = delay > 0f ? (int)delay : 0;
            }

            // WaitOne takes this as milliseconds and returns early if EndRead or Close sets the
            // handle.
            if (waitTime > 0)
                waitHandle.WaitOne(waitTime, false);

            return bytesRead;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int EndRead(IAsyncResult asyncResult)
        {
            // Releases any Read waiting on the handle before completing the asynchronous read.
            waitHandle.Set();
            progress.Stop();
            return base.EndRead(asyncResult);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Close()
        {
            // Sets the handle first so a Read paused on another thread is not left waiting on a
            // closing stream.
            waitHandle.Set();
            progress.Stop();
            base.Close();
        }
    }
}
