using System;
using System.Diagnostics;

namespace AlnoZa.YouTubeUploader
{
	/// <summary>
	/// Counts the bytes a throttled stream reads and the time it takes, in milliseconds, and the
	/// pauses it made, so it can hold its speed (bytes per millisecond) near a cap.
	/// </summary>
	internal class ProgressReadBytes
	{
		private readonly Stopwatch watch = new Stopwatch();
		private long bytes;
		private long waited;
		private int iterations;
		private long lastElapsed;
		private float currentSpeed;

		public bool IsStarted()
		{
			return watch.IsRunning;
		}

		public void Start()
		{
			bytes = waited = lastElapsed = 0;
			iterations = 0;
			currentSpeed = 0;
			watch.Reset();
			watch.Start();
		}

		public void Stop()
		{
			watch.Stop();
		}

		/// <summary>
		/// Records a read, and the pause made before it.
		/// </summary>
		public void AddBytes(int count, int lastDelayMs)
		{
			long elapsed = watch.ElapsedMilliseconds;
			currentSpeed = (float)count / Math.Max(1, elapsed - lastElapsed);
			lastElapsed = elapsed;
			bytes += count;
			waited += lastDelayMs;
			iterations++;
		}

		public void CalculateSpeed(ref float current, ref float average)
		{
			current = currentSpeed;
			average = (float)bytes / Math.Max(1, watch.ElapsedMilliseconds);
		}

		public void GetBytesAndTime(ref long bytesRead, ref long elapsed, ref long waitedMs)
		{
			bytesRead = bytes;
			elapsed = watch.ElapsedMilliseconds;
			waitedMs = waited;
		}

		/// <summary>
		/// The reads recorded, at least 1.
		/// </summary>
		public int GetIterations()
		{
			return Math.Max(1, iterations);
		}
	}

	/// <summary>
	/// Progress details of an uploaded item.
	/// </summary>
	public class ProgressData
	{
	}
}
