/*
 * Gives the main form a set of static one-line helpers that take loosely typed arguments, cast
 * them to concrete types and forward to a single member. The targets are XML readers, threads and
 * wait handles, web requests, log writers, theme lookups, control properties and form layout, plus
 * a few of the form's own instance methods. Each helper holds no state; any order of calls comes
 * from the framework object it wraps, such as moving an enumerator before reading its current
 * item. A nested delegate type describes a callback that reports proxy login details back through
 * reference parameters.
 */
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
        /// NoInlining keeps this and every helper below as a separate call frame that the JIT will
        /// not merge into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckProxyAuthRequired(object url, object proxyServer, object userName, object password, object log)
        {
            // The casts run before NetUtils is called, so an argument of the wrong type throws
            // InvalidCastException and the check never runs, while a null argument passes through
            // the cast unchanged.
            return NetUtils.checkProxyAuthenticationRequired((string)url, (string)proxyServer, (string)userName, (string)password, (ILogWriter)log);
        }
        /// <summary>
        /// The result is negative when first sorts before second, zero when they are equal, and
        /// positive otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object first, object second)
        {
            // This comparison uses the current culture, not ordinal order. A null first string
            // throws, while a null second string sorts before any string and gives a positive
            // result.
            return ((string)first).CompareTo((string)second);
        }
        /// <summary>
        /// Casting to BrareniaMain means any other form type throws InvalidCastException, and a
        /// null form throws NullReferenceException before UpdateProxySettings is reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshProxySettings(object form)
        {
            ((BrareniaMain)form).UpdateProxySettings();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SignalWaitHandle(object waitHandle)
        {
            // Set signals the event and releases waiting threads; a manual-reset event stays
            // signaled until Reset is called, while an auto-reset event releases one waiter and
            // then resets itself.
            return ((System.Threading.EventWaitHandle)waitHandle).Set();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseThread(int milliseconds)
        {
            // Sleep blocks the calling thread; 0 gives up the rest of the time slice,
            // Timeout.Infinite (-1) blocks indefinitely, and other negative values throw
            // ArgumentOutOfRangeException.
            System.Threading.Thread.Sleep(milliseconds);
        }
        /// <summary>
        /// Casts the form and runs its FinishWaitForSomeActions on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CompleteWaitForActions(object form)
        {
            ((BrareniaMain)form).FinishWaitForSomeActions();
        }
        /// <summary>
        /// A thread can be started only once, so a second Start on the same Thread object throws
        /// ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread)
        {
            ((System.Threading.Thread)thread).Start();
        }
        /// <summary>
        /// Casts the form and runs its StartWaitForSomeActions on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginWaitForActions(object form)
        {
            ((BrareniaMain)form).StartWaitForSomeActions();
        }
        /// <summary>
        /// Start with a parameter works only for a thread built with a ParameterizedThreadStart;
        /// otherwise it throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThreadWithArg(object thread, object parameter)
        {
            ((System.Threading.Thread)thread).Start(parameter);
        }
        /// <summary>
        /// A read-only collection, such as an array seen through ICollection&lt;string&gt;, throws
        /// NotSupportedException on Clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringCollection(object strings)
        {
            ((System.Collections.Generic.ICollection<string>)strings).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Xml.XmlNodeType GetXmlNodeType(object reader)
        {
            // Before the first Read call the reader is not positioned on a node, and NodeType
            // reports None.
            return ((System.Xml.XmlReader)reader).NodeType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXmlNodeName(object reader)
        {
            // Name is the qualified name of the current node, prefix included.
            return ((System.Xml.XmlReader)reader).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object first, object second)
        {
            // This is an ordinal, case-sensitive comparison. A null first string throws, and a null
            // second string returns false.
            return ((string)first).Equals((string)second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadXmlElementInt(object reader)
        {
            // This reads the current element's text as an int and moves the reader past the end
            // tag, so the next node seen is the one after the element; text that is not an integer
            // throws.
            return ((System.Xml.XmlReader)reader).ReadElementContentAsInt();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXmlAttribute(object reader, object name)
        {
            // GetAttribute returns null rather than throwing when the current element has no
            // attribute with that name.
            return ((System.Xml.XmlReader)reader).GetAttribute((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadXmlNode(object reader)
        {
            // Read moves to the next node and returns false once the end of the input is reached.
            return ((System.Xml.XmlReader)reader).Read();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseXmlReader(object reader)
        {
            ((System.Xml.XmlReader)reader).Close();
        }
        /// <summary>
        /// The delegate runs synchronously on the calling thread, and a null callback throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeVoidDelegate(object callback)
        {
            ((VoidDelegate)callback).Invoke();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLogErrorEnabled(object log)
        {
            // Callers can test this before building an error message, so no formatting work is
            // done when the level is off.
            return ((ILogWriter)log).IsErrorEnabled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLogDebugEnabled(object log)
        {
            // Same as the error check, for debug output.
            return ((ILogWriter)log).IsDebugEnabled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1)
        {
            // Only placeholders {0} and {1} can be filled; a format such as "{0} of {1}" with 3
            // and 10 gives "3 of 10", while a {2} throws FormatException.
            return string.Format((string)format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWebRequest(object url)
        {
            // Create picks the request class from the URI scheme, for example HttpWebRequest for
            // http, and throws NotSupportedException for an unregistered scheme.
            return System.Net.WebRequest.Create((string)url);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRequestTimeout(object request)
        {
            // Timeout is in milliseconds; an HttpWebRequest starts at 100,000, that is 100
            // seconds.
            return ((System.Net.WebRequest)request).Timeout;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            // Both values are turned into strings with ToString and nulls count as empty, so "a"
            // and 5 give "a5".
            return string.Concat(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebResponse(object request)
        {
            // GetResponse sends the request and blocks until a reply arrives; for HTTP, an error
            // status such as 404 surfaces as a WebException instead of a response.
            return ((System.Net.WebRequest)request).GetResponse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusDescription(object response)
        {
            // The cast requires an HTTP response; a response from another scheme throws
            // InvalidCastException.
            return ((System.Net.HttpWebResponse)response).StatusDescription;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCount(object strings)
        {
            return ((System.Collections.Generic.ICollection<string>)strings).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRandomNumber(object random, int maxValue)
        {
            // The result lies in [0, maxValue), so maxValue = 3 yields 0, 1 or 2. maxValue = 0
            // returns 0 and a negative maxValue throws ArgumentOutOfRangeException.
            return ((System.Random)random).Next(maxValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveProviderValues(object form)
        {
            ((BrareniaMain)form).WriteProviderValues();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThreadAlive(object thread)
        {
            // IsAlive is false before Start and again after the thread's method returns, and true
            // in between.
            return ((System.Threading.Thread)thread).IsAlive;
        }
        /// <summary>
        /// Abort raises ThreadAbortException inside the target thread; a catch block there sees it,
        /// but it is raised again at the end of that block unless ResetAbort is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AbortThread(object thread)
        {
            ((System.Threading.Thread)thread).Abort();
        }
        /// <summary>
        /// Casts the form and calls its LaunchPremiumMembershipOffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowPremiumOffer(object form)
        {
            ((BrareniaMain)form).LaunchPremiumMembershipOffer();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LaunchToolProcess(ToolID tool, object arguments, bool wait)
        {
            // The tool, argument string and wait flag pass unchanged to Functions.LaunchTool, and
            // its int result is returned as is.
            return Functions.LaunchTool(tool, (string)arguments, wait);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThreadUICulture(object thread)
        {
            // This reads the UI culture of the given thread, which need not be the calling thread.
            return ((System.Threading.Thread)thread).CurrentUICulture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatLocalizedString(object format, object cultureId, bool fullName, int index, bool lowerCase)
        {
            return LocaleUtils.FormatBrareniaStringWithCultureID((string)format, (string)cultureId, fullName, index, lowerCase);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int OpenUrl(object url)
        {
            return NetUtils.OpenUrlInBrowser((string)url);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSystemThemeChanged(object handler, bool visualStylesEnabled)
        {
            ((LocalizableForm.SystemThemeChangedHandler)handler).Invoke(visualStylesEnabled);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThemeLoaded(object themeLoader)
        {
            return ((ThemeLoader)themeLoader).Loaded;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsEqual(System.Drawing.Color first, System.Drawing.Color second)
        {
            // Color equality also compares the name and known-color state, not only ARGB, so
            // Color.Red == Color.FromArgb(255, 0, 0) is false even though the channels match.
            return first == second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBackColor(object control)
        {
            // BackColor is ambient: a control that has not set its own returns its parent's.
            return ((System.Windows.Forms.Control)control).BackColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetThemeColor(object themeLoader, object name, System.Drawing.Color defaultValue)
        {
            return ((ThemeLoader)themeLoader).GetColor((string)name, defaultValue);
        }
        /// <summary>
        /// Setting Color.Transparent throws ArgumentException unless the control's style supports a
        /// transparent back color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object control, System.Drawing.Color color)
        {
            ((System.Windows.Forms.Control)control).BackColor = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsNotEqual(System.Drawing.Color first, System.Drawing.Color second)
        {
            // Uses the same name-sensitive comparison as ColorsEqual, so two colors with equal
            // channels can still count as different.
            return first != second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThemeProperty(object themeLoader, object name)
        {
            return ((ThemeLoader)themeLoader).GetProperty((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThemeImage(object themeLoader, object name)
        {
            return ((ThemeLoader)themeLoader).GetImage((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImage(object control, object image)
        {
            ((System.Windows.Forms.Control)control).BackgroundImage = (System.Drawing.Image)image;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            // The returned ControlCollection derives from ArrangedElementCollection, so it can be
            // passed straight to GetLayoutEnumerator.
            return ((System.Windows.Forms.Control)control).Controls;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLayoutEnumerator(object controls)
        {
            // The enumerator starts before the first control; MoveEnumeratorNext must return true
            // before GetEnumeratorCurrent is read.
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)controls).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            // Current holds the control last reached by MoveNext and is meaningful only while
            // MoveNext has just returned true.
            return ((System.Collections.IEnumerator)enumerator).Current;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object control)
        {
            return ((System.Windows.Forms.Control)control).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasThemeImage(object themeLoader, object name)
        {
            return ((ThemeLoader)themeLoader).HasImage((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackground(object control, object bitmap)
        {
            ((IBrareniaControl)control).SetBackground((System.Drawing.Bitmap)bitmap);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackgroundImage(object control)
        {
            // This is null when no background image has been set.
            return ((System.Windows.Forms.Control)control).BackgroundImage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(object control)
        {
            // Left and Top are in the parent's client coordinates, so with Width and Height they
            // give the control's bounds inside its parent.
            return ((System.Windows.Forms.Control)control).Left;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object control)
        {
            return ((System.Windows.Forms.Control)control).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((System.Windows.Forms.Control)control).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control)
        {
            return ((System.Windows.Forms.Control)control).Height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CropBitmap(object bitmap, int x, int y, int width, int height)
        {
            return GraphicsUtils.GetBitmapClip((System.Drawing.Bitmap)bitmap, x, y, width, height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromKnownColor(System.Drawing.KnownColor color)
        {
            // A system entry such as KnownColor.Control resolves from the current system colors
            // rather than a fixed ARGB value.
            return System.Drawing.Color.FromKnownColor(color);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetForeColor(object control)
        {
            // ForeColor is ambient too and falls back to the parent's value when not set.
            return ((System.Windows.Forms.Control)control).ForeColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasThemeColor(object themeLoader, object name)
        {
            return ((ThemeLoader)themeLoader).HasColor((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object control, System.Drawing.Color color)
        {
            ((System.Windows.Forms.Control)control).ForeColor = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object control)
        {
            // Font is ambient as well, so an unset control returns its parent's font.
            return ((System.Windows.Forms.Control)control).Font;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font)
        {
            ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWindowFont(object font, object familyName)
        {
            return WindowUtils.CreateFont((System.Drawing.Font)font, (string)familyName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object enumerator)
        {
            // Returns false once the last item has been passed, after which Current must not be
            // read.
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object control, System.Drawing.SizeF dimensions)
        {
            ((System.Windows.Forms.ContainerControl)control).AutoScaleDimensions = dimensions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object control, System.Windows.Forms.AutoScaleMode mode)
        {
            ((System.Windows.Forms.ContainerControl)control).AutoScaleMode = mode;
        }
        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer form ends up larger than this
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Form)form).ClientSize = size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }
        /// <summary>
        /// Each += adds one more subscription; adding the same handler twice makes it run twice per
        /// activation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddActivatedHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Activated += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }
        /// <summary>
        /// With false, the suspend count drops but pending layout is not forced at once; with true,
        /// layout runs immediately when the count reaches zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutWithFlag(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
        /// <summary>
        /// Through the ref parameters a matching method can hand the auth-required flag, user name
        /// and password back to its caller, while proxyServer is input only.
        /// </summary>
        protected delegate bool AskAboutProxyLoginDelegate(ref bool bAuthRequired, ref string userName, ref string passwd, string proxyServer);
    }
}
