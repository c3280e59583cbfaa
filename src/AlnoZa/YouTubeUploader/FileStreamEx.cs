/*
 * Wraps a read-only file stream so that synchronous reads can be slowed toward a target rate. Read
 * records each chunk with a progress tracker. When the average rate is above MaxReadSpeed, it
 * computes a per-read delay and pauses on a manual-reset event for that many milliseconds.
 * BeginRead resets the event, while EndRead and Close set it and stop the tracker, so a paused
 * Read can be released early.
 */
using System;
using System.IO;
using System.Threading;

namespace AlnoZa.YouTubeUploader
{
	public class FileStreamEx : FileStream, IDisposable
	{
		#region fields

		/// <summary>
		/// Guards only the two speed properties; the other fields are used without this lock.
		/// </summary>
		private readonly object syncRoot = new object();
		private float maxReadSpeed;
		private float maxReadSpeedDelta;
		private EventWaitHandle iocLockStatus;
		/// <summary>
		/// Delay in milliseconds chosen by the previous Read, passed to the tracker on the next
		/// one.
		/// </summary>
		private int bytesCalculateStatus;
		private ProgressReadBytes progress;

		public ulong Id { get; set; }

		public float MaxReadSpeed
		{
			get { lock (syncRoot) { return maxReadSpeed; } }
			set { lock (syncRoot) { maxReadSpeed = value; } }
		}

		public float MaxReadSpeedDelta
		{
			get { lock (syncRoot) { return maxReadSpeedDelta; } }
			set { lock (syncRoot) { maxReadSpeedDelta = value; } }
		}
		
		#endregion

		#region constructors

		public FileStreamEx(string path)
			: base(path, FileMode.Open, FileAccess.Read)
		{
			Id = 0;
			MaxReadSpeed = 0f;
			MaxReadSpeedDelta = 0f;
			iocLockStatus = new EventWaitHandle(false, EventResetMode.ManualReset);
			bytesCalculateStatus = 0;
			progress = new ProgressReadBytes();
		}

		#endregion

		#region methods

		public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			iocLockStatus.Reset();
			return base.BeginRead(buffer, offset, count, callback, state);
		}

		public override int Read(byte[] array, int offset, int count)
		{
			int bytesRead = 0;

			// A limit of zero, a negative value or NaN turns throttling off.
			if (!(MaxReadSpeed > 0f))
			{
				bytesRead = base.Read(array, offset, count);
				return bytesRead;
			}

			bytesRead = base.Read(array, offset, count);
			// A zero-byte read, as at end of file, is not recorded and never pauses.
			if (bytesRead <= 0)
				return bytesRead;

			if (!progress.IsStarted())
			{
				progress.Stop();
				progress.Start();
			}

			int lastDelay = bytesCalculateStatus;
			bytesCalculateStatus = 0;
			progress.AddBytes(bytesRead, lastDelay);

			float speed = 0f;
			float averageSpeed = 0f;
			progress.CalculateSpeed(ref speed, ref averageSpeed);

			if (!(speed > 0f) || !(averageSpeed > MaxReadSpeed))
				return bytesRead;

			float deviation = Math.Abs(speed - MaxReadSpeed);
			if (deviation > maxReadSpeedDelta)
			{
				long bytes = 0;
				long elapsed = 0;
				long waited = 0;
				progress.GetBytesAndTime(ref bytes, ref elapsed, ref waited);

				// Example: bytes 2000, MaxReadSpeed 2, elapsed 600 and waited 100 give 2000/2 -
				// 500 = 500; with 5 iterations, each read then waits 100.
				float timeToWait = bytes / MaxReadSpeed - (elapsed - waited);
				float waitPerIteration = 0f;
				if (timeToWait > 0f)
					waitPerIteration = timeToWait / progress.GetIterations();

				bytesCalculateStatus = waitPerIteration > 0f ? (int)waitPerIteration : 0;
			}
			else
			{
				// Within the tolerance, the previous delay is kept rather than recomputed.
				bytesCalculateStatus = lastDelay;
			}

			if (bytesCalculateStatus > 0)
				iocLockStatus.WaitOne(bytesCalculateStatus, false);

			return bytesRead;
		}

		public override int EndRead(IAsyncResult asyncResult)
		{
			iocLockStatus.Set();
			progress.Stop();
			return base.EndRead(asyncResult);
		}

		public override void Close()
		{
			iocLockStatus.Set();
			progress.Stop();
			base.Close();
		}

		/// <summary>
		/// Because the class re-lists IDisposable, interface calls to Dispose reach this method.
		/// </summary>
		public new void Dispose()
		{
			// Through Close, so a paused Read is released as well.
			Close();
		}
		
		#endregion


	}
}
