using System;
using System.IO;
using System.Threading;

using AlnoZa.Utils;

namespace AlnoZa.YouTubeUploader
{
	/// <summary>
	/// Class extending base System.IO.FileStream.
	///
	/// This class adds ability to limit read speed of the stream to the certain value.
	/// </summary>
	public class FileStreamEx : FileStream
	{
		#region Construction

		/// <summary>
		/// Opens the file with the specified path and mode.
		/// </summary>
		/// <param name="path">Path of the file to open.</param>
		/// <param name="mode">Open mode of the file.</param>
		public FileStreamEx(string path, FileMode mode)
			: base(path, mode)
		{
			Initialize();
		}

		#endregion

		#region Public State Data

		/// <summary>
		/// Gets or sets the user specified id.
		/// </summary>
		/// <value>The user specified id.</value>
		public UInt64 Id
		{
			get { return m_u64Id; }

			set { m_u64Id = value; }
		}

		/// <summary>
		/// Gets or sets maximum read speed allowed in Kb/s
		/// </summary>
		/// <value>Maximum read speed allowed in Kb/s</value>
		public float MaxReadSpeed
		{
			get
			{
				lock (m_tSync)
				{
					return m_fMaxReadSpeed;
				}
			}

			set
			{
				lock (m_tSync)
				{
					m_fMaxReadSpeed = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the speed deviation value in Kb/s.
		/// <para>
		/// The read delay is recalculated only when the current speed differs
		/// from MaxReadSpeed by more than this value.
		/// </para>
		/// </summary>
		/// <value>Speed deviation value</value>
		public float MaxReadSpeedDelta
		{
			get
			{
				lock (m_tSync)
				{
					return m_fMaxReadSpeedDelta;
				}
			}

			set
			{
				lock (m_tSync)
				{
					m_fMaxReadSpeedDelta = value;
				}
			}
		}

		#endregion

		#region Public Methods

		///<summary>
		/// Begins an asynchronous read.
		///</summary>
		public override IAsyncResult BeginRead(byte[] buffer, int offset, int count,
			AsyncCallback callback, Object state)
		{
			// Reset so that a delay waited inside this asynchronous read runs its full length. The
			// handle is manual-reset, so a Set from an earlier EndRead or Close would otherwise
			// make every later wait return at once.
			m_tReadWaitHandle.Reset();
			return base.BeginRead(buffer, offset, count, callback, state);
		}

		///<summary>
		/// Reads a block of bytes from the stream and waits afterwards
		/// when the read speed exceeds MaxReadSpeed.
		///</summary>
		///<param name="array">The buffer to read the data into.</param>
		///<param name="offset">The byte offset in "array" at which to begin storing the data read
		/// from the current stream.</param>
		///<param name="count">The maximum number of bytes to be read from the current stream.</param>
		/// <returns>
		/// The number of bytes read from the stream, between zero (0) and "count", inclusive.
		/// A return value of zero (0) indicates that the end of the stream has been reached.
		/// </returns>
		public override int Read(byte[] array, int offset, int count)
		{
			int nReadBytes = 0;

			// A MaxReadSpeed of zero or below turns throttling off, and reads pass straight
			// through.
			if (MaxReadSpeed > 0.0f)
			{
				nReadBytes = base.Read(array, offset, count);
				// An end-of-stream read returning 0 records no bytes and never waits.
				if (nReadBytes > 0)
				{
					// Start progress bytes count only when reading has begun
					if (!m_tProgress.IsStarted())
					{
						m_tProgress.Stop();
						m_tProgress.Start();
					}

					// The delay waited after the previous read is handed to the progress with
					// these bytes, then cleared until it is recalculated.
					int nLastDelay = m_nDelay;
					m_nDelay = 0;
					m_tProgress.AddBytes(nReadBytes, nLastDelay);

					// Read last progress information
					float currentSpeed = 0.0f;
					float averageSpeed = 0.0f;
					m_tProgress.CalculateSpeed(ref currentSpeed, ref averageSpeed);

					// Waits only while the average speed is above the limit and a current speed is
					// known.
					if (currentSpeed > 0.0f && averageSpeed > MaxReadSpeed)
					{
						float deviation = Math.Abs(currentSpeed - MaxReadSpeed);
						// Within the allowed deviation the previous delay is kept rather than
						// recalculated.
						if (deviation > m_fMaxReadSpeedDelta)
						{
							// Get elapsed data from last read
							long lTotalReadBytes = 0;
							long lEndTime = 0;
							long lStartTime = 0;

							m_tProgress.GetBytesAndTime(ref lTotalReadBytes,
								ref lEndTime, ref lStartTime);

							// Calculate delay
							float delay = lTotalReadBytes / MaxReadSpeed - (lEndTime - lStartTime);

							float nextRead = 0.0f;
							if (delay > 0)
							{
								// The shortfall is spread over the read iterations, so 6000 over 3
								// iterations becomes 2000 per read.
								nextRead = delay / m_tProgress.GetIterations();
							}

							// A negative or zero result means no wait; fractions are truncated to
							// whole milliseconds.
							m_nDelay = (nextRead > 0) ? (int)nextRead : 0;
						}
						else
						{
							m_nDelay = nLastDelay;
						}

						if (m_nDelay > 0)
						{
							// Wait
							m_tReadWaitHandle.WaitOne(m_nDelay, false);
						}
					}
				}
			}
			else
			{
				nReadBytes = base.Read(array, offset, count);
			}

			return nReadBytes;
		}

		///<summary>
		/// Handles the end of an asynchronous read.
		///</summary>
		///<param name="asyncResult">An IAsyncResult that represents an asynchronous call.</param>
		public override int EndRead(IAsyncResult asyncResult)
		{
			// Releases any throttling wait still pending before the read completes.
			m_tReadWaitHandle.Set();
			m_tProgress.Stop();
			return base.EndRead(asyncResult);
		}

		///<summary>
		/// Closes the current stream and releases the resources (such as sockets and
		/// file handles) associated with the current stream.
		///</summary>
		public override void Close()
		{
			// Ends any throttling wait so closing is not held up by it.
			m_tReadWaitHandle.Set();
			m_tProgress.Stop();
			base.Close();
		}

		#endregion

		#region Implementation

		///<summary>Sets the initial state of the stream.</summary>
		private void Initialize()
		{
			// Zero speed leaves a new stream unthrottled until MaxReadSpeed is set.
			m_fMaxReadSpeed = 0.0f;
			m_fMaxReadSpeedDelta = 0.0f;
			m_tProgress = new ProgressReadBytes();
			m_tReadWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
			m_nDelay = 0;
			m_u64Id = 0;
		}

		private readonly object m_tSync = new object();
		private UInt64 m_u64Id;
		private float m_fMaxReadSpeed;
		private float m_fMaxReadSpeedDelta;
		private int m_nDelay;
		private ProgressReadBytes m_tProgress;
		private EventWaitHandle m_tReadWaitHandle;

		#endregion
	}
}
