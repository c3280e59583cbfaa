/*
 * Holds one video entry's type, URL, title and cover path as a mutable record, with -1 and nulls
 * marking an empty entry, plus reset and copy operations.
 */
using System;

using AlnoZa.BRARENIAVideoDownloader;

namespace AlnoZa.MediaDownloaderEngine
{
  #region DownloadVideoUrl

  public class DownloadVideoUrl : ICloneable
  {
    private long type;
    private string url;
    private string title;
    private string coverPath;

    public DownloadVideoUrl()
    {
      // Type -1 with null strings is the empty state; Clear restores exactly this.
      type = -1L;
      url = null;
      title = null;
      coverPath = null;
    }

    public long Type
    {
      get { return type; }
      set { type = value; }
    }

    public string Url
    {
      get { return url; }
      set { url = value; }
    }
	 
    public string Title
    {
      get { return title; }
      set { title = value; }
    }

    public string CoverPath
    {
      get { return coverPath; }
      set { coverPath = value; }
    }

    public void Clear()
    {
      type = -1L;
      url = null;
      title = null;
      coverPath = null;
    }

    /// <summary>
    /// Copies field by field into a new instance, so setting a property on either object later
    /// leaves the other unchanged.
    /// </summary>
    public Object Clone()
    {
      DownloadVideoUrl o = new DownloadVideoUrl();

      o.type = type;
      o.url = url;
      o.title = title;
      o.coverPath = coverPath;

      return o;
    }
  }

  #endregion
}
