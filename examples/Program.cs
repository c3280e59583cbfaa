/*
 * Main reads the program's settings file beside the executable, copies its store address into
 * NetUtils, and then picks one of three modes from the arguments. "serve" keeps a
 * YouTubeServiceStandIn running until Enter is pressed. "upload" sends one file through
 * UploadFile. Any other call prints each web media format's extension round trip and opens a form
 * holding library controls, whose events print what they report. UploadFile copies the login and
 * upload addresses into a PropsProvider, starts the Uploader, and blocks until its completion
 * handler signals.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.BRARENIAVideoDownloader_TYPES;
using AlnoZa.Controls;
using AlnoZa.MediaDownloaderEngine;
using AlnoZa.SimpleLogger;
using AlnoZa.Utils;
using AlnoZa.YouTubeUploader;
using AlnoZa.YouTubeUploader.StandIn;
using FreeYouTubeToDVDConverter;

namespace FreeVideoToApp.Example
{
	/// <summary>
	/// With no arguments, one window with the library parts a host program would show: a download
	/// list, the premium membership panel, a search box, a thumbnail, a two-state image, a
	/// transparent button and the next-step dialog. What they report is printed.
	/// "serve &lt;user&gt; &lt;password&gt; &lt;folder&gt;" runs the stand-in upload service at the
	/// settings' YouTubeUploadAddress; "upload &lt;file&gt; &lt;user&gt; &lt;password&gt;" uploads a file to it.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// The host's part: the store address comes from the program's settings file.
			PropMan settings = new PropMan();
			// The path is built from the program's folder, not the working folder, so the later
			// change of Environment.CurrentDirectory does not affect it.
			new XmlPropsLoader().Load(settings, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FreeVideoToApp.settings.xml"));
			// The PropMan indexer returns null for a key the file does not set, so StoreUrl can be
			// null here.
			NetUtils.StoreUrl = settings["StoreUrl"];
			// Both console modes need exactly four arguments, for example "serve user pw folder".
			// Any other count or first word falls through to the form.
			if (args.Length == 4 && args[0] == "serve")
			{
				// The using block disposes the service once Enter is read, which ends the serve
				// mode.
				using (new YouTubeServiceStandIn(settings[Uploader.YouTubeUploadAddress_PN], args[1], args[2], args[3], true))
				{
					Console.WriteLine("The stand-in service runs at {0}; press Enter to stop it.", settings[Uploader.YouTubeUploadAddress_PN]);
					Console.ReadLine();
				}
				return;
			}
			if (args.Length == 4 && args[0] == "upload")
			{
				UploadFile(settings, args[1], args[2], args[3]);
				return;
			}

			// Each format is mapped to its extension and back. A third column that differs from
			// the first shows an extension that maps to another format.
			foreach (WebMediaFormatType format in Enum.GetValues(typeof(WebMediaFormatType)))
			{
				string ext = Helpers.GetExtByFormat(format);
				Console.WriteLine("{0} -> {1} -> {2}", format, ext, Helpers.GetFormatByExt(ext));
			}

			Application.EnableVisualStyles();
			Form form = new Form { Text = "Library parts", ClientSize = new Size(1000, 600) };

			DownloadList list = new DownloadList { Location = new Point(10, 10), ItemHeight = 60, RowHeight = 60 };
			list.RowAction += (s, e) => Console.WriteLine("RowAction {0} on \"{1}\"", e.ActionType, e.Item.Title);
			// The playlist item shows 3 of its 5 videos checked. The single item carries its own
			// duration, format and size texts.
			DownloadListItem single = new DownloadListItem { Kind = DownloadListItem.ItemKind.Single, Url = "http://localhost/video/1", Title = "A single video", Duration = "01:23", SelectedFormat = "MP4 360p", EstimatedSize = "12 MB" };
			DownloadListItem playlist = new DownloadListItem { Kind = DownloadListItem.ItemKind.Multiple, Url = "http://localhost/playlist/2", Title = "A playlist", VideoCount = 5, CheckedVideoCount = 3 };
			list.Items.Add(single);
			list.Items.Add(playlist);
			// State and progress are set after both items are in the list: the single item shows
			// as downloading at 40 and the playlist as paused.
			single.State = DownloadListItem.ItemState.Downloading;
			single.Progress = 40;
			playlist.State = DownloadListItem.ItemState.Paused;

			PremiumSubscription premium = new PremiumSubscription { Location = new Point(10, 300), ShowBackground = true };
			// its close button shows while the cursor is over its screen position
			premium.MouseEnter += (s, e) => premium.GlobalLocation = premium.PointToScreen(Point.Empty);
			// The handler only removes the panel from the form, so closing it a second time has
			// nothing left to remove.
			premium.CloseSubscription += () =>
			{
				Console.WriteLine("Premium panel closed");
				form.Controls.Remove(premium);
			};

			SearchTextBox search = new SearchTextBox { Location = new Point(790, 10), Size = new Size(190, 22) };
			search.SearchTextChanged += (s, e) => Console.WriteLine("Search: " + search.Text);

			Bitmap thumbnail = new Bitmap(120, 90);
			// The bitmap is filled with one colour and has the box's 120 by 90 size.
			using (Graphics g = Graphics.FromImage(thumbnail)) g.Clear(Color.SteelBlue);
			ThumbPictureBox thumb = new ThumbPictureBox { Location = new Point(790, 50), Size = new Size(120, 90), Image = thumbnail, Time = "02:45" };

			StaticImage image = new StaticImage { Location = new Point(790, 160), Image = SystemIcons.Information.ToBitmap(), ImageAlt = SystemIcons.Warning.ToBitmap(), AlternateState = false };
			// Each click flips AlternateState, switching between the Information icon and the
			// Warning icon.
			image.Click += (s, e) => image.AlternateState = !image.AlternateState;

			// TransButton reads ../images/ from the working folder.
			Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");
			// The working folder is set just before this, so "../images/" resolves to "<program
			// folder>/images/". The folder stays changed for the rest of the run.
			TransButton trans = new TransButton { Location = new Point(840, 160), AlternateState = false };
			trans.Click += (s, e) => trans.AlternateState = !trans.AlternateState;

			Button next = new Button { Text = "Next step...", Location = new Point(790, 210), Size = new Size(120, 28) };
			next.Click += (s, e) =>
			{
				// A new dialog is made on each click and starts at Index 1. The printed Index is
				// whatever the dialog left there.
				LaunchBurner dialog = new LaunchBurner { Index = 1 };
				DialogResult result = dialog.ShowDialog(form);
				Console.WriteLine("LaunchBurner: {0}, Index {1}", result, dialog.Index);
			};

			form.Controls.AddRange(new Control[] { list, premium, search, thumb, image, trans, next });
			// Run blocks until the form is closed.
			Application.Run(form);
		}

		private static void UploadFile(PropMan settings, string file, string user, string password)
		{
			Console.WriteLine("Categories: " + string.Join(", ", Uploader.GetVideoCategoryList("en")));
			// Only the login and upload addresses are copied from the settings into the provider
			// the Uploader reads.
			PropsProvider props = new PropsProvider(null);
			props.Set(Uploader.YouTubeClientLoginUrl_PN, settings[Uploader.YouTubeClientLoginUrl_PN]);
			props.Set(Uploader.YouTubeUploadAddress_PN, settings[Uploader.YouTubeUploadAddress_PN]);
			// The log is initialised before the Uploader is built, because Log.Instance() is
			// passed to its constructor.
			Log.Init(FileUtils.GetBrareniaPath(FileUtils.BrareniaFolderType.ftBaseFolder, "FreeVideoToApp.Example.log"));
			Uploader uploader = new Uploader(props, Log.Instance(), user, password);
			System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
			uploader.OnProgressHandler += (s, percent) => Console.WriteLine("{0}%", percent);
			uploader.OnCompleteHandler += (s, e) => done.Set();
			// The title is the file name without extension, for example "clips/demo.mp4" gives
			// "demo". The full path makes a relative name resolve against the working folder.
			uploader.Upload(Path.GetFileNameWithoutExtension(file), "Uploaded by the example", 0, "", false, Path.GetFullPath(file));
			// Upload returns before it is done; WaitOne holds this thread until OnCompleteHandler
			// sets the event.
			done.WaitOne();
			Console.WriteLine("{0}: {1}", uploader.ResultCode, uploader.VideoLink);
		}
	}
}
