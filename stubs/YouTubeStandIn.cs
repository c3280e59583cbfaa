// Stand-in for the Google sign-in (ClientLogin) and YouTube resumable upload service, on loopback:
// it signs in one account, takes its uploads and stores their bytes as files named after the
// video id it answers, which is derived from the bytes. An account without a YouTube channel is
// refused uploads (403, youtube_signup_required), as by the service. The service itself cannot be
// had here.
// Mono 6.8 treats the protocol's HTTP 308 ("resume incomplete") as a redirect, so only uploads
// that fit in one chunk complete against it.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace AlnoZa.YouTubeUploader.StandIn
{
	public class YouTubeServiceStandIn : IDisposable
	{
		private const string Token = "standin-auth-token";
		private readonly HttpListener listener = new HttpListener();
		private readonly string prefix;
		private readonly string user;
		private readonly string password;
		private readonly string folder;
		private readonly bool hasChannel;
		private int sessions;

		/// <param name="prefix">e.g. "http://127.0.0.1:8765/"</param>
		/// <param name="folder">where the uploaded files are stored</param>
		public YouTubeServiceStandIn(string prefix, string user, string password, string folder, bool hasChannel)
		{
			this.hasChannel = hasChannel;
			this.prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
			this.user = user;
			this.password = password;
			this.folder = folder;
			Directory.CreateDirectory(folder);
			listener.Prefixes.Add(this.prefix);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(context.Request, context.Response);
				}
				catch (Exception e)
				{
					Reply(context.Response, 500, "text/plain", e.Message);
				}
			}
		}

		private void Answer(HttpListenerRequest request, HttpListenerResponse response)
		{
			string path = request.Url.AbsolutePath;
			byte[] body;
			using (MemoryStream ms = new MemoryStream())
			{
				request.InputStream.CopyTo(ms);
				body = ms.ToArray();
			}

			if (path.EndsWith("/accounts/ClientLogin"))
			{
				string form = Encoding.UTF8.GetString(body);
				bool signedIn = Field(form, "Email") == user && Field(form, "Passwd") == password;
				Reply(response, signedIn ? 200 : 403, "text/plain", signedIn ? "SID=standin\nLSID=standin\nAuth=" + Token + "\n" : "Error=BadAuthentication\n");
				return;
			}
			if (request.Headers["Authorization"] != "GoogleLogin auth=" + Token)
			{
				Reply(response, 401, "text/plain", "Token invalid");
				return;
			}
			if (!hasChannel)
			{
				Reply(response, 403, "application/vnd.google.gdata.error+xml",
					"<errors><error><domain>yt:service</domain><code>youtube_signup_required</code></error></errors>");
				return;
			}
			if (path.Contains("/resumable/feeds/api/users/"))
			{
				// A new upload session; the entry with the video's title and tags is not kept.
				response.Headers["Location"] = prefix + "upload/" + Interlocked.Increment(ref sessions);
				Reply(response, 200, "text/plain", "");
				return;
			}
			if (path.StartsWith("/upload/"))
			{
				string part = Path.Combine(folder, "session" + path.Substring(8));
				using (FileStream stream = new FileStream(part, FileMode.Append)) stream.Write(body, 0, body.Length);
				// "bytes first-last/total"
				string[] range = (request.Headers["Content-Range"] ?? "").Replace("bytes ", "").Split('-', '/');
				long last = range.Length == 3 ? long.Parse(range[1]) : body.Length - 1;
				long total = range.Length == 3 ? long.Parse(range[2]) : body.Length;
				if (last + 1 < total)
				{
					response.Headers["Range"] = "bytes=0-" + last;
					Reply(response, 308, "text/plain", "");
					return;
				}
				string id = VideoId(File.ReadAllBytes(part));
				File.Delete(Path.Combine(folder, id));
				File.Move(part, Path.Combine(folder, id));
				Reply(response, 201, "application/atom+xml", string.Format(
					"<?xml version='1.0' encoding='UTF-8'?><entry xmlns='http://www.w3.org/2005/Atom' xmlns:media='http://search.yahoo.com/mrss/' " +
					"xmlns:yt='http://gdata.youtube.com/schemas/2007'><id>tag:youtube.com,2008:video:{0}</id><title>{0}</title>" +
					"<media:group><yt:videoid>{0}</yt:videoid></media:group></entry>", id));
				return;
			}
			Reply(response, 404, "text/plain", "Not found");
		}

		/// <summary>
		/// The first 11 characters of the URL-safe base64 SHA-1 of the bytes.
		/// </summary>
		public static string VideoId(byte[] bytes)
		{
			using (SHA1 sha = SHA1.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(bytes)).Replace('+', '-').Replace('/', '_').Substring(0, 11);
			}
		}

		private static string Field(string form, string name)
		{
			foreach (string pair in form.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && Uri.UnescapeDataString(pair.Substring(0, eq)) == name)
				{
					return Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				}
			}
			return null;
		}

		private static void Reply(HttpListenerResponse response, int status, string contentType, string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}
}
