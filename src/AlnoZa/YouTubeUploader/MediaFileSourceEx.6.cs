/*
 * A Google GData MediaSource that supplies upload bytes either from a file path or from a caller's
 * stream. For a path, each GetDataStream call closes the stream handed out before and opens a new
 * FileStreamEx. That stream copies the current speed limits and Id, so these must be set before
 * the call. For a supplied stream, each call rewinds it and returns a fresh MemoryStream copy,
 * leaving the original open. Close closes whichever stream is currently stored.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Google.GData.Client;

namespace AlnoZa.YouTubeUploader
{
  public class MediaFileSourceEx : MediaSource
  {
    private string file;
    private Stream stream;
    private volatile float maxReadSpeed;
    private volatile float maxReadSpeedDelta;
    private ulong id;

    public MediaFileSourceEx(string fileName, string contentType) : base(Uri.EscapeDataString(fileName), contentType)
    {
      this.stream = null;
      this.file = fileName;

      this.maxReadSpeed = 0;
      this.maxReadSpeedDelta = 0;
      this.id = 0;

      FileInfo fi = new FileInfo(fileName);
      // Name gets only the escaped final segment of the path, without its directories.
      this.Name = Uri.EscapeDataString(fi.Name);
    }

    public MediaFileSourceEx(Stream data, string fileName, string contentType) : base(Uri.EscapeDataString(fileName), contentType)
    {
      // file stays null, so GetDataStream copies this stream. The stream must allow seeking,
      // because its Position is set to zero.
      this.stream = data;
      this.maxReadSpeed = 0;
      this.maxReadSpeedDelta = 0;
      this.id = 0;
    }

    public ulong Id
    {
      get { return id; }
      set { id = value; }
    }

    /// <summary>
    /// Looks up the lowercased extension under HKEY_CLASSES_ROOT and returns its "Content Type"
    /// value. It returns null when either the key or the value is missing.
    /// </summary>
    public static string GetContentTypeForFileName(string fileName)
    {
      string ext = Path.GetExtension(fileName).ToLower();
      using (RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext))
      {
        if (regKey != null && regKey.GetValue("Content Type") != null)
        {
          return regKey.GetValue("Content Type").ToString();
        }
      }
      return null;
    }
    /// <summary>
    /// implemented override for MediaSource
    /// </summary>
    public override long ContentLength
    {
      get
      {
        long ret;
        try
        {
          // In the file case this also closes any stream handed out earlier, because GetDataStream
          // replaces it.
          Stream s = GetDataStream();
          ret = s.Length;
          s.Close();
        }
        catch (NotSupportedException)
        {
          // if the stream doesn't support seek or length, just return -1
          ret = -1;
        }
        catch (Exception)
        {
          // Any failure, including a missing file, is reported as a length of -1.
          ret = -1;
        }
        return ret;
      }
    }

    public float MaxReadSpeed
    {
      get { return this.maxReadSpeed; }
      set { this.maxReadSpeed = value; }
    }

    public float MaxReadSpeedDelta
    {
      get { return this.maxReadSpeedDelta; }
      set { this.maxReadSpeedDelta = value; }
    }

    [Obsolete("That name was misleading. Use GetDataStream() instead")]
    public override Stream Data
    {
      get { return GetDataStream(); }
    }

    /// <summary>
    /// Returns the stream of bytes contianed in the MediaSource
    /// You must call dispose to restore it back to it's original 
    /// location.  In some cases it creates a newstream.
    /// </summary>
    public override Stream GetDataStream()
    {
      if (!string.IsNullOrEmpty(this.file))
      {
        // Keeps at most one open file stream per source.
        if (this.stream != null)
          this.stream.Close();

        FileStreamEx fs = new FileStreamEx(this.file, FileMode.Open);
        fs.MaxReadSpeed = this.MaxReadSpeed;
        fs.MaxReadSpeedDelta = this.MaxReadSpeedDelta;
        fs.Id = this.Id;

        this.stream = fs;
        return stream;
      }
      else
      {
        MemoryStream fakestream = new MemoryStream();

        this.stream.Position = 0;
        CopyStream(this.stream, fakestream);
        fakestream.Position = 0;

        return fakestream;
      }
    }

    public void Close()
    {
      if (this.stream != null)
        this.stream.Close();
    }

    private void CopyStream(Stream input, Stream output)
    {
      // Copies in 32 KB chunks until Read returns 0.
      byte[] buffer = new byte[32768];
      int read;

      while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
      {
        output.Write(buffer, 0, read);
      }
    }
  }
}
