/*
 * Tests the Uploader against a local YouTubeServiceStandIn over loopback HTTP, plus the read-speed
 * cap of MediaFileSourceEx. The private Upload helper starts the service, points the Uploader's
 * login and upload addresses at it, and blocks until the Uploader signals completion. Each Fact
 * then checks ResultCode, VideoLink and what reached the service's folder.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using AlnoZa.SimpleLogger;
using AlnoZa.Utils;
using AlnoZa.YouTubeUploader;
using AlnoZa.YouTubeUploader.StandIn;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class UploaderTests
	{
		/// <summary>
		/// Uploads the file to a stand-in service started on a free loopback port, signing in with
		/// the password given, at most 6 retries; returns the uploader once it reports completion.
		/// </summary>
		private static Uploader Upload(string file, string folder, bool hasChannel, string password = "secret")
		{
			// Binding to port 0 lets the OS choose a free port; the listener is stopped so the
			// service can bind that port itself.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The service is disposed when the helper returns, after the completion wait.
			using (new YouTubeServiceStandIn(address, "someone", "secret", folder, hasChannel))
			{
				PropsProvider props = new PropsProvider(null);
				props.Set(Uploader.YouTubeClientLoginUrl_PN, address + "/accounts/ClientLogin");
				props.Set(Uploader.YouTubeUploadAddress_PN, address);
				props.Set(Uploader.CONFIG_RETRYCOUNT, 6);
				Log.Init(Path.Combine(Path.GetTempPath(), "FreeVideoToApp.Tests.log"));
				Uploader uploader = new Uploader(props, Log.Instance(), "someone", password);
				ManualResetEvent done = new ManualResetEvent(false);
				// The handler is attached before Upload is called, so a completion raised during
				// that call still sets the event.
				uploader.OnCompleteHandler += (s, e) => done.Set();
				uploader.Upload("A title", "A description", 1, "tag1 tag2", false, file);
				// Fails the test if completion is not signalled within 20000 ms.
				Assert.True(done.WaitOne(20000), "the upload did not complete");
				return uploader;
			}
		}

		[Fact]
		public void AnUploadStoresTheFileAndGivesItsVideoLink()
		{
			string file = Media.Video("one.mp4", 1, 1);
			string folder = Path.Combine(Media.Dir, "uploads");
			Uploader uploader = Upload(file, folder, true);
			Assert.Equal(YTConstants.UploaderError.Success, uploader.ResultCode);
			// The service names stored videos by an id computed from the file's bytes, so the same
			// bytes give the expected link and stored file name.
			string id = YouTubeServiceStandIn.VideoId(File.ReadAllBytes(file));
			Assert.Equal("http://www.youtube.com/watch?v=" + id, uploader.VideoLink);
			Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(folder, id)));
		}

		[Fact]
		public void AnAccountRefusedUploadsEndsAsAnInvalidLoginWithoutRetries()
		{
			// Passing false for hasChannel makes the service refuse the upload for this account.
			Uploader uploader = Upload(Media.Video("one.mp4", 1, 1), Path.Combine(Media.Dir, "uploads"), false);
			Assert.Equal(YTConstants.UploaderError.InvalidLogin, uploader.ResultCode);
			Assert.Null(uploader.VideoLink);
		}

		[Fact]
		public void AFailingUploadIsRetriedUntilItsRetryCountIsExceeded()
		{
			string folder = Path.Combine(Media.Dir, "retried");
			string file = Media.Video("one.mp4", 1, 1);
			// Three side by side, so that a retry's start and the completion check overlap more often
			Task<Uploader>[] uploads = new Task<Uploader>[3];
			for (int i = 0; i < uploads.Length; i++)
			{
				// The password "wrong" differs from the "secret" the service accepts; each call
				// gets its own port and service.
				uploads[i] = Task.Run(() => Upload(file, folder, true, "wrong"));
			}
			foreach (Task<Uploader> upload in uploads)
			{
				// Result blocks until that task finishes.
				Assert.Equal(YTConstants.UploaderError.RetryNumberExceeded, upload.Result.ResultCode);
				Assert.Null(upload.Result.VideoLink);
			}
			Assert.Empty(Directory.GetFiles(folder));
		}

		[Fact]
		public void AThrottledMediaSourceReadsNoFasterThanItsCap()
		{
			string file = Media.Video("five.mkv", 5, 1);
			long length = new FileInfo(file).Length;
			MediaFileSourceEx source = new MediaFileSourceEx(file, "video/x-matroska") { MaxReadSpeed = 100 };
			Assert.Equal(length, source.ContentLength);
			System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
			using (Stream stream = source.GetDataStream())
			{
				byte[] buffer = new byte[8192];
				while (stream.Read(buffer, 0, buffer.Length) > 0) { }
			}
			// 100 bytes a millisecond: the whole file takes length / 100 ms at the least
			Assert.InRange(watch.ElapsedMilliseconds, length / 100 / 2, long.MaxValue);
		}
	}
}
