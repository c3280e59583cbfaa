using System;
using System.Diagnostics;
using System.Net;

namespace AlnoZa.Utils
{
	public static class NetUtils
	{
		public enum ProxyType { PROXY_NONE, PROXY_HTTP, PROXY_SOCKS4, PROXY_SOCKS5 }

		public static string GetProxySchemePrefix(ProxyType type)
		{
			return type == ProxyType.PROXY_HTTP ? "http://" : "";
		}

		/// <summary>
		/// Address of the store (the settings file's StoreUrl).
		/// </summary>
		public static string StoreUrl = "";

		public static void OpenStoreUrl()
		{
			OpenUrlInBrowser(StoreUrl);
		}

		/// <summary>
		/// True when a request to url through the given proxy is answered with 407.
		/// </summary>
		public static bool checkProxyAuthenticationRequired(string url, string proxy, string user, string password, ILogWriter log)
		{
			try
			{
				WebRequest request = WebRequest.Create(url);
				if (!string.IsNullOrEmpty(proxy))
				{
					request.Proxy = new WebProxy(proxy) { Credentials = string.IsNullOrEmpty(user) ? null : new NetworkCredential(user, password) };
				}
				request.GetResponse().Close();
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (log != null) log.Debug("checkProxyAuthenticationRequired: " + e.Message);
				return response != null && response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired;
			}
			return false;
		}

		/// <summary>
		/// What a generated page shows where scripts do not run.
		/// </summary>
		public static string GetNoScriptData()
		{
			return "<noscript>This page needs JavaScript to play its video.</noscript>";
		}

		/// <summary>
		/// Opens an address or a folder with the desktop's handler (xdg-open); -1 on failure.
		/// </summary>
		public static int OpenUrlInBrowser(string url)
		{
			try
			{
				Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
				return 0;
			}
			catch (Exception)
			{
				return -1;
			}
		}
	}
}
