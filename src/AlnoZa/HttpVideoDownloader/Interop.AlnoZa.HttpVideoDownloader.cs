/*
 * Declares managed bindings for two creatable COM components whose methods take URLs, file names
 * and proxy settings, plus the plumbing that turns their Progress callbacks into .NET events.
 * Calls on the Class types go straight to the COM object, while each event provider subscribes
 * lazily: the first added handler looks up the connection point, and every handler gets its own
 * sink helper advised with a cookie. Sink helpers forward Progress to their delegate. Removing the
 * last handler unadvises it and releases the connection point, so the next add starts over.
 */
namespace AlnoZa.HttpVideoDownloader
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    /// <summary>
    /// Outgoing interface that the COM object calls into. Being dispatch-only, the call arrives by
    /// DispId 1 rather than by vtable slot, so that id must not change.
    /// </summary>
    [ComImport, Guid("021AE589-C18A-4C90-BA27-AEC60888651C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHttpVideoDownloadEvents
    {
        [DispId(1)]
        void Progress([In] int nBytesRead, [In] ref short Cancel);
    }

    /// <summary>
    /// Handler type for Progress; Cancel is by reference so a value the handler writes goes back to
    /// the COM caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHttpVideoDownloadEvents_ProgressEventHandler([In] int nBytesRead, [In] ref short Cancel);

    /// <summary>
    /// One instance per subscribed handler: it is the object the connection point holds and calls,
    /// and it carries the cookie needed to unsubscribe it. ClassInterface None exposes only the
    /// implemented event interface to COM.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IHttpVideoDownloadEvents_SinkHelper : _IHttpVideoDownloadEvents
    {
        /// <summary>
        /// Set by add_Progress only after Advise succeeds; compared by remove_Progress to find
        /// which helper to drop.
        /// </summary>
        public _IHttpVideoDownloadEvents_ProgressEventHandler m_ProgressDelegate;
        /// <summary>
        /// Cookie returned by Advise, passed back to Unadvise when the handler is removed.
        /// </summary>
        public int m_dwCookie;

        public void Progress(int nBytesRead, ref short Cancel)
        {
			// With no delegate attached the call is ignored and Cancel keeps whatever the caller
			// passed in.
			if (this.m_ProgressDelegate != null)
			{
				this.m_ProgressDelegate(nBytesRead, ref Cancel);
				return;
			}
        }

        /// <summary>
        /// Internal so only this assembly creates helpers; both fields stay empty until
        /// add_Progress fills them.
        /// </summary>
        internal _IHttpVideoDownloadEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = null;
        }
    }

    internal sealed partial class _IHttpVideoDownloadEvents_EventProvider : _IHttpVideoDownloadEvents_Event, IDisposable
    {
        /// <summary>
        /// Locks on the provider so concurrent adds and removes see a consistent connection point
        /// and list. Every call advises a fresh helper, even for a delegate added before, so one
        /// delegate added twice gets two callbacks per event.
        /// </summary>
        public void add_Progress(_IHttpVideoDownloadEvents_ProgressEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                // A null connection point means no handler was ever added or the last one was
                // removed; Init then fetches the point and a new empty list.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHttpVideoDownloadEvents_SinkHelper helper = new _IHttpVideoDownloadEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the helper joins the list, so if it throws the list is
                // unchanged and finally still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The delegate is attached after Advise, so a callback arriving in between finds
                // it null and is dropped.
                helper.m_ProgressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
       
		
        public void Dispose()
        {
            // SuppressFinalize keeps the runtime from running the finalizer again after Dispose
            // has called it directly.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes only the first helper whose delegate equals value, so a delegate added twice
        /// needs two removes. A value that matches nothing, or a call made before any add, returns
        /// without changing anything.
        /// </summary>
        public void remove_Progress(_IHttpVideoDownloadEvents_ProgressEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            // The cast holds because add_Progress is the only place that puts
                            // entries in the list.
                            _IHttpVideoDownloadEvents_SinkHelper helper = (_IHttpVideoDownloadEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method, so a new delegate
                            // built from the same method and object still matches.
                            if ((helper.m_ProgressDelegate != null) && helper.m_ProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was read before RemoveAt, so 1 here means the list has
                                // just become empty; with two helpers count is 2 and the
                                // connection point is kept.
                                if (count <= 1)
                                {
                                    // Releasing and nulling the point makes the next add_Progress
                                    // run Init again and advise on a freshly fetched point.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // The loop ends once all count entries have been checked without a
                            // match.
                            if (index >= count)
                            {
                                return;
                            }
                        }
                    }
                    return;
                }
                return;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
		
        /// <summary>
        /// FindConnectionPoint asks the container for the connection point of the interface id
        /// built from these bytes; a failing HRESULT surfaces as an exception in add_Progress.
        /// </summary>
        private void Init()
        {
            Guid gueventid = new Guid(new byte[] { 0x89, 0xe5, 0x1a, 2, 0x8a, 0xc1, 0x90, 0x4c, 0xba, 0x27, 0xae, 0xc6, 8, 0x88, 0x65, 0x1c });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref gueventid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// The cast on a COM object queries for IConnectionPointContainer and throws
        /// InvalidCastException if the object does not expose it; no subscription happens until the
        /// first add.
        /// </summary>
        public _IHttpVideoDownloadEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
		
		
        /// <summary>
        /// Kept for the provider's lifetime so the point can be looked up again after the last
        /// handler is removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers in the order they were added; null whenever no handler is
        /// subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// The CoClass attribute lets code write new CHttpVideoDownload() and get a
    /// CHttpVideoDownloadClass; the interface shares its IID with IHttpVideoDownload, so both name
    /// the same COM interface.
    /// </summary>
    [ComImport, CoClass(typeof(CHttpVideoDownloadClass)), Guid("C1BA6523-23A7-4407-A274-EE1CFAEB0673")]
    public interface CHttpVideoDownload : IHttpVideoDownload
    {
    }

    /// <summary>
    /// Playlist counterpart of the download event interface, again reached by DispId 1 only.
    /// </summary>
    [ComImport, Guid("60838D67-CE0A-4E57-AA61-0B525DF905B4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IYoutubePlayListEvents
    {
        [DispId(1)]
        void Progress([In] int nBytesRead, [In] ref short Cancel);
    }

    [ComVisible(false)]
    public delegate void _IYoutubePlayListEvents_ProgressEventHandler([In] int nBytesRead, [In] ref short Cancel);

    /// <summary>
    /// Same role as the download sink helper: one per handler, holding the delegate and its Advise
    /// cookie.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IYoutubePlayListEvents_SinkHelper : _IYoutubePlayListEvents
    {
        public _IYoutubePlayListEvents_ProgressEventHandler m_ProgressDelegate;
        public int m_dwCookie;

        public void Progress(int nBytesRead, ref short Cancel)
        {
			if (this.m_ProgressDelegate != null)
			{
				this.m_ProgressDelegate(nBytesRead, ref Cancel);
				return;
			}
        }

        internal _IYoutubePlayListEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = null;
        }
    }

    internal sealed partial class _IYoutubePlayListEvents_EventProvider : _IYoutubePlayListEvents_Event, IDisposable
    {
        /// <summary>
        /// Same locking and lazy Init as the download provider; each add advises its own helper.
        /// </summary>
        public void add_Progress(_IYoutubePlayListEvents_ProgressEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IYoutubePlayListEvents_SinkHelper helper = new _IYoutubePlayListEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ProgressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
       
		
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same single-match removal as the download provider; removing the final helper releases
        /// the connection point and nulls the list.
        /// </summary>
        public void remove_Progress(_IYoutubePlayListEvents_ProgressEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IYoutubePlayListEvents_SinkHelper helper = (_IYoutubePlayListEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_ProgressDelegate != null) && helper.m_ProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                return;
                            }
                        }
                    }
                    return;
                }
                return;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
		
        /// <summary>
        /// Differs from the download provider's Init only in the bytes of the interface id it looks
        /// up.
        /// </summary>
        private void Init()
        {
            Guid gueventid = new Guid(new byte[] { 0x67, 0x8d, 0x83, 0x60, 10, 0xce, 0x57, 0x4e, 170, 0x61, 11, 0x52, 0x5d, 0xf9, 5, 180 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref gueventid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }
        public _IYoutubePlayListEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
		
		
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// new CYoutubePlayList() creates a CYoutubePlayListClass; its IID equals that of
    /// IYoutubePlayList.
    /// </summary>
    [ComImport, CoClass(typeof(CYoutubePlayListClass)), Guid("97676785-A817-45D7-BD3F-8D1D05DC4CBD")]
    public interface CYoutubePlayList : IYoutubePlayList
    {
    }

    /// <summary>
    /// The runtime forwards each extern member to the underlying COM object. ComSourceInterfaces
    /// names the outgoing interface in a list ended by two null characters, which ties the Progress
    /// event to _IHttpVideoDownloadEvents.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("626FEDEF-C3B4-4BFC-9B56-7105C1872808"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("AlnoZa.HttpVideoDownloader._IHttpVideoDownloadEvents\0\0")]
    public class CHttpVideoDownloadClass : IHttpVideoDownload, CHttpVideoDownload, _IHttpVideoDownloadEvents_Event
    {
        /// <summary>
        /// ref sbyte passes the address of a single signed byte rather than a managed string; the
        /// W-suffixed members take a string marshalled as a BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern void Open([In] ref sbyte URL);
        [DispId(2)]
        public virtual extern void Save([In] ref sbyte fileName);
        [DispId(10)]
        public virtual extern void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string ProxyName, [In, MarshalAs(UnmanagedType.BStr)] string ProxyUser, [In, MarshalAs(UnmanagedType.BStr)] string ProxyPassword);
        [DispId(20)]
        public virtual extern void PreOpen([In] ref sbyte URL);
        [DispId(30)]
        public virtual extern void SaveCover([In] ref sbyte fileName);
        /// <summary>
        /// UnmanagedType.Struct marshals a VARIANT result into a managed object, whose type depends
        /// on what the COM side returns.
        /// </summary>
        [DispId(0x1f)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetCover();
        [DispId(40)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorBox();
        [DispId(60)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetResponseURL();
        [DispId(0x65)]
        public virtual extern void OpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x66)]
        public virtual extern void SaveW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(120)]
        public virtual extern void PreOpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(130)]
        public virtual extern void SaveCoverW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(140)]
        public virtual extern void CancelProcess();
        /// <summary>
        /// Adding or removing a handler here subscribes or unsubscribes at the COM connection
        /// point.
        /// </summary>
        public virtual extern event _IHttpVideoDownloadEvents_ProgressEventHandler Progress;
    }

    /// <summary>
    /// As a dual interface declared without InterfaceType, member order fixes the vtable slots
    /// after IDispatch, so reordering or inserting members changes which native method each call
    /// reaches.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("97676785-A817-45D7-BD3F-8D1D05DC4CBD")]
    public interface IYoutubePlayList
    {
        /// <summary>
        /// Takes a parameter, so it overloads rather than hides Object.GetType.
        /// </summary>
        [DispId(1)]
        int GetType([In] ref sbyte URL);
        [DispId(2)]
        void Open([In] ref sbyte URL);
        [DispId(3)][return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        /// <summary>
        /// Together with the index-taking getters below, this reads the list of links produced by
        /// an earlier call.
        /// </summary>
        [DispId(4)]
        int GetLinksCount();
        [DispId(5)][return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkTitle([In] int nIndex);
        [DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkURL([In] int nIndex);
        [DispId(7)]
        double GetLinkDuration([In] int nIndex);
        [DispId(8)]
        void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string ProxyName, [In, MarshalAs(UnmanagedType.BStr)] string ProxyLogin, [In, MarshalAs(UnmanagedType.BStr)] string ProxyPassword);
        [DispId(9)]
        void SaveCover([In] ref sbyte fileName);
        [DispId(10)][return: MarshalAs(UnmanagedType.Struct)]
        object GetCover();
        [DispId(20)][return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorBox();
        [DispId(0x65)]
        int GetTypeW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x66)]
        void OpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x6d)]
        void SaveCoverW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(110)]
        void CancelProcess();
        [DispId(120)]
        void FindLinks([In, MarshalAs(UnmanagedType.BStr)] string URL);
    }

    /// <summary>
    /// Same forwarding and event wiring as CHttpVideoDownloadClass, for the playlist interface and
    /// its event.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("AlnoZa.HttpVideoDownloader._IYoutubePlayListEvents\0\0"), Guid("C8343D44-05AA-4B28-B1B4-4B4A194F8AB4"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CYoutubePlayListClass : IYoutubePlayList, CYoutubePlayList, _IYoutubePlayListEvents_Event
    {
        [DispId(1)]
        public virtual extern int GetType([In] ref sbyte URL);
        [DispId(2)]
        public virtual extern void Open([In] ref sbyte URL);
        [DispId(3)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTitle();
        [DispId(4)]
        public virtual extern int GetLinksCount();
        [return: MarshalAs(UnmanagedType.BStr)][DispId(5)]
        public virtual extern string GetLinkTitle([In] int nIndex);
        [DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLinkURL([In] int nIndex);
        [DispId(7)]
        public virtual extern double GetLinkDuration([In] int nIndex);
        [DispId(8)]
        public virtual extern void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string ProxyName, [In, MarshalAs(UnmanagedType.BStr)] string ProxyLogin, [In, MarshalAs(UnmanagedType.BStr)] string ProxyPassword);
        [DispId(9)]
        public virtual extern void SaveCover([In] ref sbyte fileName);
        [DispId(10)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetCover();
        [DispId(20)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorBox();
        [DispId(0x65)]
        public virtual extern int GetTypeW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x66)]
        public virtual extern void OpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x6d)]
        public virtual extern void SaveCoverW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(110)]
        public virtual extern void CancelProcess();
        [DispId(120)]
        public virtual extern void FindLinks([In, MarshalAs(UnmanagedType.BStr)] string URL);
        /// <summary>
        /// Subscribing here goes through _IYoutubePlayListEvents rather than the download event
        /// interface.
        /// </summary>
        public virtual extern event _IYoutubePlayListEvents_ProgressEventHandler Progress;
    }

    /// <summary>
    /// Member order here must match the native vtable, because this dual interface is also reached
    /// by slot and not only by DispId.
    /// </summary>
    [ComImport, Guid("C1BA6523-23A7-4407-A274-EE1CFAEB0673"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHttpVideoDownload
    {
        /// <summary>
        /// The ref sbyte members and their W counterparts, at DispIds 0x65 and above, take the same
        /// kinds of input in two marshalling forms.
        /// </summary>
        [DispId(1)]
        void Open([In] ref sbyte URL);
        [DispId(2)]
        void Save([In] ref sbyte fileName);
        [DispId(10)]
        void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string ProxyName, [In, MarshalAs(UnmanagedType.BStr)] string ProxyUser, [In, MarshalAs(UnmanagedType.BStr)] string ProxyPassword);
        [DispId(20)]
        void PreOpen([In] ref sbyte URL);
        [DispId(30)]
        void SaveCover([In] ref sbyte fileName);
        [DispId(0x1f)][return: MarshalAs(UnmanagedType.Struct)]
        object GetCover();
        [DispId(40)][return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorBox();
        [return: MarshalAs(UnmanagedType.BStr)][DispId(60)]
        string GetResponseURL();
        [DispId(0x65)]
        void OpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(0x66)]
        void SaveW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(120)]
        void PreOpenW([In, MarshalAs(UnmanagedType.BStr)] string URL);
        [DispId(130)]
        void SaveCoverW([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(140)]
        void CancelProcess();
    }
}
