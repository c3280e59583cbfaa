using System;
using System.Collections.Generic;
using AlnoZa.FensaVo;
using AlnoZa.VideoFileToIPOD;

namespace AlnoZa.VideoUtils
{
	/// <summary>
	/// Talks to iTunes through the iTunes provider component; where that COM class cannot be
	/// created (no iTunes), through the stand-in that writes playlists as files.
	/// </summary>
	public class iTunesHelper
	{
		private readonly CVideoConverterClass converter;

		public iTunesHelper(CVideoConverterClass converter)
		{
			this.converter = converter;
		}

		public static bool IsITtunesInstalled
		{
			get { return CreateProvider().IsInstalled() != 0; }
		}

		public void CreateiTunesPlaylist(string title, List<string> files)
		{
			IiTunesProvider provider = CreateProvider();
			provider.ConnectiTunes();
			provider.CreatePlaylist(title, files.ToArray());
			provider.DisconnectiTunes();
		}

		private static IiTunesProvider CreateProvider()
		{
			try
			{
				return new iTunesProviderClass();
			}
			catch (Exception)
			{
				return new iTunesProviderStandIn();
			}
		}
	}
}
