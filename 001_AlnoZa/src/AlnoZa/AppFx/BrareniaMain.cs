using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml;
using AlnoZa.AppFxApi;
using AlnoZa.Controls;
using AlnoZa.Resources;
using AlnoZa.Utils;
using static AlnoZa.Utils.Programs;

namespace AlnoZa.AppFx
{
    public partial class BrareniaMain : LocalizableForm
    {
        /// <summary>
        /// Every helper here takes object and casts it, so a wrong argument type fails only at run
        /// time with InvalidCastException. A null argument casts without error and reaches the
        /// callee unchanged. NoInlining keeps each helper as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckProxyAuthRequired(object e, object m, object o, object s, object t)
        {
            return NetUtils.checkProxyAuthenticationRequired((string)e, (string)m, (string)o, (string)s, (ILogWriter)t);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object e, object m)
        {
            // This comparison uses the current culture, not ordinal order. A null e throws, while
            // a null m sorts before any string and gives a positive result.
            return ((string)e).CompareTo((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshProxySettings(object e)
        {
            ((BrareniaMain)e).UpdateProxySettings();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SignalWaitHandle(object e)
        {
            // On an auto-reset handle this releases a single waiter; on a manual-reset handle it
            // releases all waiters until Reset.
            return ((System.Threading.EventWaitHandle)e).Set();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseThread(int e)
        {
            // A value of 0 only yields the rest of the time slice, and -1 waits forever. Any other
            // negative value throws.
            System.Threading.Thread.Sleep(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CompleteWaitForActions(object e)
        {
            ((BrareniaMain)e).FinishWaitForSomeActions();
        }
        /// <summary>
        /// A thread can be started only once; a second Start throws ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object e)
        {
            ((System.Threading.Thread)e).Start();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginWaitForActions(object e)
        {
            ((BrareniaMain)e).StartWaitForSomeActions();
        }
        /// <summary>
        /// The thread must have been built with a ParameterizedThreadStart, otherwise Start(m)
        /// throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThreadWithArg(object e, object m)
        {
            ((System.Threading.Thread)e).Start(m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringCollection(object e)
        {
            ((System.Collections.Generic.ICollection<string>)e).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Xml.XmlNodeType GetXmlNodeType(object e)
        {
            return ((System.Xml.XmlReader)e).NodeType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXmlNodeName(object e)
        {
            return ((System.Xml.XmlReader)e).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object m)
        {
            // This is an ordinal, case-sensitive comparison. A null e throws and a null m returns
            // false.
            return ((string)e).Equals((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadXmlElementInt(object e)
        {
            // Throws if the element content is not a valid integer. On success the reader has
            // already moved past the end tag, so an extra Read() here would skip the next node.
            return ((System.Xml.XmlReader)e).ReadElementContentAsInt();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXmlAttribute(object e, object m)
        {
            // Returns null when the current element lacks the attribute.
            return ((System.Xml.XmlReader)e).GetAttribute((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadXmlNode(object e)
        {
            // Returns false once the end of input is reached.
            return ((System.Xml.XmlReader)e).Read();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseXmlReader(object e)
        {
            ((System.Xml.XmlReader)e).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeVoidDelegate(object e)
        {
            ((VoidDelegate)e).Invoke();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLogErrorEnabled(object e)
        {
            return ((ILogWriter)e).IsErrorEnabled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLogDebugEnabled(object e)
        {
            return ((ILogWriter)e).IsDebugEnabled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object e, object m, object o)
        {
            // Only {0} and {1} are filled. A higher placeholder index throws FormatException, and
            // a null format throws ArgumentNullException.
            return string.Format((string)e, m, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWebRequest(object e)
        {
            // Throws UriFormatException for a malformed address and NotSupportedException for an
            // unregistered scheme.
            return System.Net.WebRequest.Create((string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRequestTimeout(object e)
        {
            // The value is in milliseconds and defaults to 100000, i.e. 100 seconds.
            return ((System.Net.WebRequest)e).Timeout;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object m)
        {
            // A null argument is treated as an empty string here rather than throwing.
            return string.Concat(e, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebResponse(object e)
        {
            // HTTP error statuses, including a proxy demanding authentication, are raised as
            // WebException rather than returned as a response.
            return ((System.Net.WebRequest)e).GetResponse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusDescription(object e)
        {
            // This cast only succeeds for HTTP responses; a file or ftp response throws
            // InvalidCastException.
            return ((System.Net.HttpWebResponse)e).StatusDescription;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCount(object e)
        {
            return ((System.Collections.Generic.ICollection<string>)e).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRandomNumber(object e, int m)
        {
            // The result lies in [0, m), so m = 3 yields 0, 1 or 2. m = 0 returns 0 and a negative
            // m throws ArgumentOutOfRangeException.
            return ((System.Random)e).Next(m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveProviderValues(object e)
        {
            ((BrareniaMain)e).WriteProviderValues();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThreadAlive(object e)
        {
            // The state can change as soon as this returns, so it reflects only that instant.
            return ((System.Threading.Thread)e).IsAlive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AbortThread(object e)
        {
            ((System.Threading.Thread)e).Abort();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowPremiumOffer(object e)
        {
            ((BrareniaMain)e).LaunchPremiumMembershipOffer();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LaunchToolProcess(ToolID e, object m, bool o)
        {
            return Functions.LaunchTool(e, (string)m, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThreadUICulture(object e)
        {
            return ((System.Threading.Thread)e).CurrentUICulture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatLocalizedString(object e, object m, bool o, int s, bool t)
        {
            return LocaleUtils.FormatBrareniaStringWithCultureID((string)e, (string)m, o, s, t);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int OpenUrl(object e)
        {
            return NetUtils.OpenUrlInBrowser((string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSystemThemeChanged(object e, bool visualStylesEnabled)
        {
            ((LocalizableForm.SystemThemeChangedHandler)e).Invoke(visualStylesEnabled);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThemeLoaded(object e)
        {
            return ((ThemeLoader)e).Loaded;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsEqual(System.Drawing.Color e, System.Drawing.Color m)
        {
            // Color equality compares the name and known-color state as well as the ARGB value. So
            // Color.Red == Color.FromArgb(255, 0, 0) is false even though both are opaque pure
            // red.
            return e == m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBackColor(object e)
        {
            // BackColor is ambient, so an unset control reports its parent's color.
            return ((System.Windows.Forms.Control)e).BackColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetThemeColor(object e, object m, System.Drawing.Color defaultValue)
        {
            return ((ThemeLoader)e).GetColor((string)m, defaultValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object e, System.Drawing.Color m)
        {
            ((System.Windows.Forms.Control)e).BackColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsNotEqual(System.Drawing.Color e, System.Drawing.Color m)
        {
            return e != m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThemeProperty(object e, object m)
        {
            return ((ThemeLoader)e).GetProperty((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThemeImage(object e, object m)
        {
            return ((ThemeLoader)e).GetImage((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImage(object e, object m)
        {
            ((System.Windows.Forms.Control)e).BackgroundImage = (System.Drawing.Image)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object e)
        {
            return ((System.Windows.Forms.Control)e).Controls;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLayoutEnumerator(object e)
        {
            // Adding or removing child controls while this enumerator is in use invalidates it.
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object e)
        {
            return ((System.Windows.Forms.Control)e).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasThemeImage(object e, object m)
        {
            return ((ThemeLoader)e).HasImage((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackground(object e, object m)
        {
            ((IBrareniaControl)e).SetBackground((System.Drawing.Bitmap)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackgroundImage(object e)
        {
            // Returns null when no background image has been assigned.
            return ((System.Windows.Forms.Control)e).BackgroundImage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(object e)
        {
            return ((System.Windows.Forms.Control)e).Left;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object e)
        {
            return ((System.Windows.Forms.Control)e).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object e)
        {
            return ((System.Windows.Forms.Control)e).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object e)
        {
            return ((System.Windows.Forms.Control)e).Height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CropBitmap(object e, int m, int o, int s, int t)
        {
            return GraphicsUtils.GetBitmapClip((System.Drawing.Bitmap)e, m, o, s, t);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromKnownColor(System.Drawing.KnownColor e)
        {
            // The result is marked as a known color, so under == it differs from an ARGB-built
            // color with the same components.
            return System.Drawing.Color.FromKnownColor(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetForeColor(object e)
        {
            return ((System.Windows.Forms.Control)e).ForeColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasThemeColor(object e, object m)
        {
            return ((ThemeLoader)e).HasColor((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object e, System.Drawing.Color m)
        {
            ((System.Windows.Forms.Control)e).ForeColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object e)
        {
            // Font is also ambient and falls back to the parent's font when not set.
            return ((System.Windows.Forms.Control)e).Font;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Font = (System.Drawing.Font)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWindowFont(object e, object m)
        {
            return WindowUtils.CreateFont((System.Drawing.Font)e, (string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object e)
        {
            // This must be called and return true before Current is read.
            return ((System.Collections.IEnumerator)e).MoveNext();
        }
        /// <summary>
        /// Suspensions nest, so each call needs a matching ResumeLayout before layout runs again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseLayout(object e)
        {
            ((System.Windows.Forms.Control)e).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object e, System.Drawing.SizeF m)
        {
            ((System.Windows.Forms.ContainerControl)e).AutoScaleDimensions = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object e, System.Windows.Forms.AutoScaleMode m)
        {
            ((System.Windows.Forms.ContainerControl)e).AutoScaleMode = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object e, System.Drawing.Size m)
        {
            ((System.Windows.Forms.Form)e).ClientSize = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Name = (string)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddActivatedHandler(object e, object m)
        {
            ((System.Windows.Forms.Form)e).Activated += (System.EventHandler)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object e, object m)
        {
            ((System.Windows.Forms.Form)e).Load += (System.EventHandler)m;
        }
        /// <summary>
        /// Passing false resumes without forcing the pending layout pass immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutWithFlag(object e, bool m)
        {
            ((System.Windows.Forms.Control)e).ResumeLayout(m);
        }
        /// <summary>
        /// The first three parameters are passed by ref, so the handler reads the current values
        /// and writes the chosen ones back to the caller.
        /// </summary>
        protected delegate bool AskAboutProxyLoginDelegate(ref bool bAuthRequired, ref string userName, ref string passwd, string proxyServer);
    }
}
