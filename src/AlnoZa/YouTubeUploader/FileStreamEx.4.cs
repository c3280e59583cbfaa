/*
 * Adds a speed limit to file reads. When MaxReadSpeed is positive, each synchronous Read records
 * its byte count in a ProgressReadBytes tracker and may then block on a wait handle to slow the
 * caller down. The delay chosen by one Read is passed to the tracker on the next Read, so timing
 * state carries across calls. BeginRead resets the handle, while EndRead and Close set it, which
 * cuts short a pending wait and stops the tracker.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;

namespace AlnoZa.YouTubeUploader
{
	public partial class FileStreamEx : FileStream
	{
		private readonly Object _syncRoot = new Object();
		private UInt64 _id;
		private float _maxReadSpeed;
		private float _maxReadSpeedDelta;
		private Int32 _delay;
		private ProgressReadBytes _progressReadBytes;
		/// <summary>
		/// Manual reset: once EndRead or Close sets it, it stays signaled, so later waits return at
		/// once until BeginRead resets it.
		/// </summary>
		private EventWaitHandle _wh;

		public UInt64 Id { [MethodImpl(MethodImplOptions.NoInlining)] get { return _id; } [MethodImpl(MethodImplOptions.NoInlining)] set { _id = value; } }

		public float MaxReadSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_syncRoot)
				{
					return _maxReadSpeed;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lock (_syncRoot)
				{
					_maxReadSpeed = value;
				}
			}
		}

		public float MaxReadSpeedDelta
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_syncRoot)
				{
					return _maxReadSpeedDelta;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lock (_syncRoot)
				{
					_maxReadSpeedDelta = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			_wh = new EventWaitHandle(false,EventResetMode.ManualReset);
			_delay = 0;
			_maxReadSpeed = 0;
			_maxReadSpeedDelta = 0;
			_progressReadBytes = new ProgressReadBytes();
			_id = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IAsyncResult BeginRead(Byte[] buffer,Int32 offset,Int32 count,AsyncCallback callback,Object state)
		{
			_wh.Reset();
			return base.BeginRead(buffer,offset,count,callback,state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Int32 Read(Byte[] array,Int32 offset,Int32 count)
		{
			Int32 retBytes;
			if (!(MaxReadSpeed > 0))
			{
				retBytes = base.Read(array,offset,count);
				return retBytes;
			}
			retBytes = base.Read(array,offset,count);
			if (retBytes <= 0)
				return retBytes;
			if (!_progressReadBytes.IsStarted())
			{
				_progressReadBytes.Stop();
				_progressReadBytes.Start();
			}
			Int32 lastDelay = _delay;
			// Cleared before any early return, so a Read that does not throttle reports a zero
			// delay to the next one.
			_delay = 0;
			_progressReadBytes.AddBytes(retBytes,lastDelay);
			float speedFromLastIteration = 0;
			float averageSpeed = 0;
			_progressReadBytes.CalculateSpeed(ref speedFromLastIteration,ref averageSpeed);
			if (!(speedFromLastIteration > 0))
				return retBytes;
			if (!(averageSpeed > MaxReadSpeed))
				return retBytes;
			float overMax = Math.Abs(speedFromLastIteration - MaxReadSpeed);
			if (overMax > _maxReadSpeedDelta)
			{
				Int64 lastReadTotalBytes = 0,gettingTimeAfterRead = 0,gettingTime = 0;
				_progressReadBytes.GetBytesAndTime(ref lastReadTotalBytes,ref gettingTimeAfterRead,ref gettingTime);
				// This is the time the bytes read so far should have taken at the limit, minus the
				// time that actually elapsed. For example, 100000 bytes at 50 per unit gives 2000,
				// minus 1500 elapsed leaves 500, and over 10 iterations the delay becomes 50.
				float lagTime = lastReadTotalBytes / MaxReadSpeed - (gettingTimeAfterRead - gettingTime);
				float waitTime = 0;
				if (lagTime > 0)
					waitTime = lagTime / _progressReadBytes.GetIterations();
				_delay = waitTime > 0 ? (Int32)waitTime : 0;
			}
			else
			{
				// Within the tolerance the previous delay is kept, which holds the current pace.
				_delay = lastDelay;
			}
			if (_delay > 0)
				_wh.WaitOne(_delay);
			return retBytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Int32 EndRead(IAsyncResult asyncResult)
		{
			_wh.Set();
			_progressReadBytes.Stop();
			return base.EndRead(asyncResult);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Close()
		{
			_wh.Set();
			_progressReadBytes.Stop();
			base.Close();
		}
	}
}
