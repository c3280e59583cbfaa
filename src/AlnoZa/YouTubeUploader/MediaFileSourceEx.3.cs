using System;
using System.IO;

using Google.GData.Client;
using Google.GData.Extensions;

namespace AlnoZa.YouTubeUploader
{
	///<summary>
	/// MediaFileSourceEx extends MediaSource so it can add extended parameters
	/// support.
	///</summary>
	public class MediaFileSourceEx : MediaSource
	{
		/// <summary>
		/// Creates a media source for the specified file.
		/// </summary>
		/// <param name="fileName">Path of the file.</param>
		/// <param name="contentType">Content-Type of the file.</param>
		public MediaFileSourceEx(string fileName, string contentType)
			: base(fileName, contentType)
		{
			m_sFilePath = fileName;
		}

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
		/// Gets the Content-Type of the specified file.
		/// </summary>
		/// <param name="fileName">File name with extension of the file.</param>
		/// <returns>The Content-Type of the specified file or null.</returns>
		public static string GetContentTypeForFileName(string fileName)
		{
			// The lower-cased extension, for example ".mp4", is looked up as a key under
			// HKEY_CLASSES_ROOT. A missing key or missing "Content Type" value gives null.
			string extension = Path.GetExtension(fileName).ToLower();
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension);
			try
			{
				if (key != null && key.GetValue("Content Type") != null)
				{
					return key.GetValue("Content Type").ToString();
				}
			}
			finally
			{
				// The key is released on every path, including the early return.
				if (key != null) key.Dispose();
			}
			return null;
		}

		///<summary>Gets the length of the data stream it provides.</summary>
		public override long ContentLength
		{
			get
			{
				try
				{
					// GetDataStream closes the stream it handed out before, so reading this
					// property closes a stream already in use.
					Stream stream = GetDataStream();
					long length = stream.Length;
					stream.Close();
					return length;
				}
				catch (NotSupportedException)
				{
					// Unable to determine the content length.
					return -1;
				}
				catch (Exception)
				{
					// Unable to open the data stream.
					return -2;
				}
			}
		}

		/// <summary>
		/// Gets or sets maximum read speed allowed in Kb/s
		/// </summary>
		/// <value>Maximum read speed allowed in Kb/s.</value>
		public float MaxReadSpeed
		{
			get { return m_fMaxReadSpeed;  }

			set { m_fMaxReadSpeed = value; }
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
			get { return m_fMaxReadSpeedDelta;  }

			set { m_fMaxReadSpeedDelta = value; }
		}

		///<summary>Gets a one-time Stream to be used for uploading, usually to an
		/// HTTP server.
		///</summary>
		[Obsolete("That name was misleading. Use GetDataStream() instead")]
		public override Stream Data
		{
			get { return GetDataStream(); }
		}

		///<summary>Gets a one-time Stream to be used for uploading, usually to an
		/// HTTP server.</summary>
		public override Stream GetDataStream()
		{
			// Without a file path a separate in-memory copy is returned, and it is rewound so the
			// caller reads from the start.
			if (string.IsNullOrEmpty(m_sFilePath))
			{
				// Return a copy of the held stream
				MemoryStream retVal = new MemoryStream();
				m_diskStream.Position = 0;
				CopyDataStream(m_diskStream, retVal);
				retVal.Position = 0;
				return retVal;
			}

			// Only one file stream is held at a time; asking for a new one closes the last.
			if (m_diskStream != null)
			{
				m_diskStream.Close();
				m_diskStream = null;
			}

			FileStreamEx fs = new FileStreamEx(m_sFilePath, FileMode.Open);
			// The speed settings and Id are copied when the stream is created. Changing them later
			// does not affect a stream already returned.
			fs.MaxReadSpeed = MaxReadSpeed;
			fs.MaxReadSpeedDelta = MaxReadSpeedDelta;
			fs.Id = Id;
			m_diskStream = fs;
			return m_diskStream;
		}

		///<summary>Closes the held data stream.</summary>
		public void Close()
		{
			if (m_diskStream != null)
			{
				m_diskStream.Close();
				m_diskStream = null;
			}
		}

		#region Implementation

		private void CopyDataStream(Stream from, Stream to)
		{
			// Copies in 32 KB blocks until a read returns 0.
			byte[] bytes = new byte[32768];
			int readBytes;
			while ((readBytes = from.Read(bytes, 0, bytes.Length)) > 0)
			{
				to.Write(bytes, 0, readBytes);
			}
		}

		private UInt64 m_u64Id;
		private float m_fMaxReadSpeed;
		private float m_fMaxReadSpeedDelta;
		private string m_sFilePath;
		private Stream m_diskStream;

		#endregion
	}
}
