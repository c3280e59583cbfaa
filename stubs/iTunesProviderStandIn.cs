// Stand-in for iTunes and its provider component (013's IiTunesProvider): iTunes cannot run
// here. It counts as installed and writes each playlist it is asked for as <name>.m3u, one path
// a line, into PlaylistDir (the settings file's ITunesPlaylistDir). Compiled into the program,
// because the interface it implements is declared there.
using System.IO;
using AlnoZa.Utils;

namespace AlnoZa.FensaVo
{
	public class iTunesProviderStandIn : IiTunesProvider
	{
		public static string PlaylistDir;

		public int ConnectiTunes() { return 0; }

		public int DisconnectiTunes() { return 0; }

		public int Find() { return 0; }

		public int IsInstalled() { return 1; }

		public int CreatePlaylist(string bstrPlayListName, string[] aFileList)
		{
			string dir = string.IsNullOrEmpty(PlaylistDir) ? FileUtils.GetBrareniaPath(FileUtils.BrareniaFolderType.ftBaseFolder, "Playlists") : PlaylistDir;
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, FileUtils.MakeSafeName(bstrPlayListName) + ".m3u"), aFileList);
			return 0;
		}
	}
}
