/*
 * Supplies upload data either from a file, opened as a speed-limited FileStreamEx, or, when no
 * file name is set, from an in-memory copy of a held stream. GetDataStream opens a fresh stream on
 * each call and keeps it in _stream after closing the previous one, so Close and later calls act
 * on the latest stream. The throttle settings and Id are copied onto each new file stream when it
 * opens, so changing them later does not affect a stream already returned.
 * GetContentTypeForFileName reads a value under the file extension's key in HKEY_CLASSES_ROOT and
 * returns it as text, or null.
 */
using System;
using System.IO;
using Google.GData.Client;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace AlnoZa.YouTubeUploader
{
	public partial class MediaFileSourceEx : MediaSource
	{
		private const Int32 bufferSize = 32768;

		private UInt64 _id;
		private float _maxReadSpeed;
		private float _maxReadSpeedDelta;
		private String _fileName;
		private Stream _stream;

		public UInt64 Id { [MethodImpl(MethodImplOptions.NoInlining)] get { return _id; } [MethodImpl(MethodImplOptions.NoInlining)] set { _id = value; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static String GetContentTypeForFileName(String fileName)
		{
			String extension = Path.GetExtension(fileName).ToLower();
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension);
			try
			{
				// Returns null when the extension has no key or the value is missing, and the key
				// is disposed on every path.
				if ((key != null) && (key.GetValue(WdX8R6qNLVo4pHDGL9.JZ6anj2Cd5pwisOLIt.BoRnZWe9xX(5922)) != null))
				{
					return key.GetValue(WdX8R6qNLVo4pHDGL9.JZ6anj2Cd5pwisOLIt.BoRnZWe9xX(5950)).ToString();
				}
			}
			finally
			{
				if (key != null)
				{
					key.Dispose();
				}
			}
			return null;
		}

		[Obsolete("That name was misleading. Use GetDataStream() instead")]
		public override Stream Data { [MethodImpl(MethodImplOptions.NoInlining)] get { return GetDataStream(); } }

		public override Int64 ContentLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Int64 result;
				try
				{
					// Opens a data stream only to read its Length, and with a file name this also
					// replaces the stored _stream. Any failure, including a stream without a
					// length, gives -1.
					Stream dataStream = GetDataStream();
					result = dataStream.Length;
					dataStream.Close();
				}
				catch (NotSupportedException)
				{
					result = -1;
				}
				catch (Exception)
				{
					result = -1;
				}
				return result;
			}
		}

		public float MaxReadSpeed { [MethodImpl(MethodImplOptions.NoInlining)] get { return _maxReadSpeed; } [MethodImpl(MethodImplOptions.NoInlining)] set { _maxReadSpeed = value; } }

		public float MaxReadSpeedDelta { [MethodImpl(MethodImplOptions.NoInlining)] get { return _maxReadSpeedDelta; } [MethodImpl(MethodImplOptions.NoInlining)] set { _maxReadSpeedDelta = value; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Stream GetDataStream()
		{
			// Without a file name, _stream must already be set. It is rewound and copied whole, so
			// the caller gets an independent stream positioned at its start.
			if (String.IsNullOrEmpty(_fileName))
			{
				MemoryStream outputStream = new MemoryStream();
				_stream.Position = 0;
				CopyStream(_stream,outputStream);
				outputStream.Position = 0;
				return outputStream;
			}
			if (_stream != null)
				_stream.Close();
			FileStreamEx inputStreamEx = new FileStreamEx(_fileName,FileMode.Open);
			inputStreamEx.MaxReadSpeed = MaxReadSpeed;
			inputStreamEx.MaxReadSpeedDelta = MaxReadSpeedDelta;
			inputStreamEx.Id = Id;
			_stream = inputStreamEx;
			return _stream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
			if (_stream != null)
				_stream.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyStream(Stream fromStream,Stream toStream)
		{
			Byte[] buffer = new Byte[bufferSize];
			Int32 length;
			while ((length = fromStream.Read(buffer,0,buffer.Length)) > 0)
			{
				toStream.Write(buffer,0,length);
			}
		}
	}
}
