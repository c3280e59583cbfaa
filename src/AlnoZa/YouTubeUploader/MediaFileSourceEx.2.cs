/*
 * Supplies upload data from a file path as FileStreamEx instances that carry this source's Id and
 * speed limits. The source keeps only the most recent stream: each GetDataStream call closes the
 * previous one before opening a new one, and Close releases it. Content types can be looked up in
 * the Windows registry by file extension.
 */
using System;
using System.IO;
using Google.GData.Client;
using Microsoft.Win32;

namespace AlnoZa.YouTubeUploader
{
	public class MediaFileSourceEx : MediaSource, IDisposable
	{
		#region fields

		private string filePath;
		private Stream stream;

		public ulong Id { get; set; }

#region content type mapping

		/// <summary>
		/// Returns null when the lowercased extension, such as ".mp4", has no ClassesRoot key or
		/// that key has no Content Type value.
		/// </summary>
		public static string GetContentTypeForFileName(string fileName)
		{
			string mimeType = null;

			string ext = Path.GetExtension(fileName).ToLower();

			using (RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext))
			{
				if (regKey != null && regKey.GetValue("Content Type") != null)
					mimeType = regKey.GetValue("Content Type").ToString();
			}

			return mimeType;
		}

#endregion

		/// <summary>
		/// Opens a fresh stream just to read its length, which also closes any stream handed out
		/// earlier. A result of -1 means the stream cannot report a length, and -2 means any other
		/// failure.
		/// </summary>
		public override long ContentLength
		{
			get
			{
				long length;

				try
				{
					Stream data = GetDataStream();
					length = data.Length;
					data.Close();
				}
				catch (NotSupportedException)
				{
					length = -1; // cannot know the content length before reading
				}
				catch (Exception)
				{
					length = -2; // error
				}

				return length;
			}
		}

		public float MaxReadSpeed { get; set; }

		public float MaxReadSpeedDelta { get; set; }

		public string FilePath
		{
			get { return filePath; }
		}
		
		[Obsolete("That name was misleading. Use GetDataStream() instead")]
        public override Stream Data
		{
			get { return GetDataStream(); }
		}

		#endregion

		#region constructors

		public MediaFileSourceEx(string fileName, string contentType)
			: base(fileName, contentType)
		{
			filePath = fileName;
			Id = 0;
			MaxReadSpeed = 0;
			MaxReadSpeedDelta = 0;
		}

		#endregion

		#region methods

		public override Stream GetDataStream()
		{
			if (!String.IsNullOrEmpty(filePath))
			{
				if (stream != null)
				{
					stream.Close();
					stream = null;
				}

				// The limits are copied when the stream is created, so later changes apply only to
				// streams opened afterwards.
				FileStreamEx fileStream = new FileStreamEx(filePath);
				fileStream.MaxReadSpeed = MaxReadSpeed;
				fileStream.MaxReadSpeedDelta = MaxReadSpeedDelta;
				fileStream.Id = Id;
				stream = fileStream;
				return stream;
			}

			// copy the current stream
			var ms = new MemoryStream();
			stream.Position = 0;
			CopyStream(stream, ms);
			ms.Position = 0;
			return ms;
		}

		public void Close()
		{
			if (stream != null)
				stream.Close();
			stream = null;
		}
		
		private void CopyStream(Stream src, Stream dst)
		{
			// Copies in 32 KB chunks until Read returns zero.
			byte[] buffer = new byte[32768];

			while (true)
			{
				int byteCount = src.Read(buffer, 0, buffer.Length);
				if (byteCount <= 0) break;

				dst.Write(buffer, 0, byteCount);
			}
		}
		
		/// <summary>
		/// Because IDisposable is re-listed on the class, a using block ends here and closes the
		/// current stream.
		/// </summary>
		public new void Dispose()
		{
			Close();
		}
		
		#endregion

	}
}
