/*
 * Supplies upload content for a GData media upload, either from a named file opened through a
 * speed-limited FileStreamEx or, when no file name is set, from a copy of the cached stream.
 * ContentLength and the Data property both go through GetDataStream, so each read of them replaces
 * or copies the cached stream.
 */
using System;
using System.IO;
using System.Security.Cryptography;


using Google.GData.Client;


namespace AlnoZa.YouTubeUploader
{
	public partial class MediaFileSourceEx : MediaSource 
	{
		public ulong Id
		{
			get;
			set;
		}
		
		/// <summary>
		/// Looks up the lower-cased extension under the registry's ClassesRoot and returns its
		/// "Content Type" value, or null when the key or value is absent.
		/// </summary>
		static public string GetContentTypeForFileName(string fileName)
		{
			string ext = Path.GetExtension(fileName).ToLower();
			using (Microsoft.Win32.RegistryKey extKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext))
			{
				if (extKey != null && extKey.GetValue("Content Type") != null)
				{
					return extKey.GetValue("Content Type").ToString();
				}
			}
			return null;
		}
		
		/**
		*       Gets the length that is used to create the Content-Length header.
		*/
    	public override long ContentLength 
    	{
			// Opens a stream only to read its Length and then closes it; any exception turns the
			// result into -1.
			get
			{
				Stream data;
				long length = 0;
				try
				{	
					data = GetDataStream();
					length = data.Length;
					data.Close();
				}
				catch (System.NotSupportedException ex)
				{
					length = -1;
				}
				catch (System.Exception ex)
				{
					length = -1;
				}
				
				return length;
			}
		}
		
		public float MaxReadSpeed
		{
			get;
			set;
		}
		
		public float MaxReadSpeedDelta
		{
			get;
			set;
		}
		
    	/**
		*       The data stream of the file.
		* DEPRECATED This will be changed to GetDataStream().
		* @see GetDataStream()
		*/
    	[Obsolete("That name was misleading. Use GetDataStream() instead")]
    	public override Stream Data
    	{
     		get { return this.GetDataStream(); }
    	}
    	
    	/**
		* Returns the datastream for the file.
		*/
		public override System.IO.Stream GetDataStream()
		{
			// Without a file name, the cache is rewound and copied into a new MemoryStream, so
			// each caller reads from position 0 and the cache itself stays open.
			if(string.IsNullOrEmpty(mediaFile))
			{
				MemoryStream stream = new MemoryStream();
				
				fileStreamCache.Position = 0;
				
				Copy(fileStreamCache, stream);
				
				stream.Position = 0;
				
				return stream;
			}
			
			// With a file name, each call closes the previously returned stream and caches the new
			// one.
			if (fileStreamCache != null)
			{
				fileStreamCache.Close();
			}
			
			FileStreamEx fileStream = new FileStreamEx(mediaFile, FileMode.Open);
			// The speed limits and Id are copied once, so later changes to them do not reach this
			// stream.
			fileStream.MaxReadSpeed = MaxReadSpeed;
			fileStream.MaxReadSpeedDelta = MaxReadSpeedDelta;
			fileStream.Id = Id;
			fileStreamCache = fileStream;
			
			return fileStreamCache;
		}
		
		public void Close() {
			if ( fileStreamCache != null )
			{
				fileStreamCache.Close();
			}
		}
		
		private void Copy(Stream src, Stream dst)
		{
			byte[] buffer = new byte[32 * 1024];
			
			int readed;
			
			// Copies in 32 KB chunks until Read returns 0.
			while ( ( readed = src.Read(buffer, 0, buffer.Length) ) > 0 )
			{
				dst.Write(buffer,0,readed);
			}
		}
	}
}
