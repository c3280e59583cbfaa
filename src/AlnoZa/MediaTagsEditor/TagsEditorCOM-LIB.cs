/*
 * Declares the managed interop surface for a COM media-tag editor: a creatable coclass, three dual
 * interfaces, and the struct and enums passed across calls. Every coclass and interface method is
 * an extern with runtime-supplied implementation, so the runtime forwards each call to the
 * underlying COM object. Strings cross as BSTRs and object arguments as VARIANTs. Event support
 * follows the connection-point pattern: a provider holds the object's IConnectionPointContainer,
 * looks up one connection point by GUID, and allocates a list for sink helpers, each of which
 * carries a cookie.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Runtime;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlnoZa.MediaTagsEditor
{
    /// <summary>
    /// Hidden from type-library browsers, and with ClassInterfaceType.None no class interface is
    /// generated, so COM sees only the implemented event interface. The internal constructor means
    /// only this assembly creates instances.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IMediaTagsEditorEvents_SinkHelper : _IMediaTagsEditorEvents
    {
        /// <summary>
        /// A connection point identifies each advise by a cookie; this field holds that value and
        /// stays 0 until something assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Starts the cookie at 0, which is also its default value, so a helper that was never
        /// advised reads as 0.
        /// </summary>
        internal _IMediaTagsEditorEvents_SinkHelper() { m_dwCookie = 0; }
    }

    /// <summary>
    /// Bridges managed event subscription to the COM object's connection points; it is internal, so
    /// only this assembly builds one. Construction only stores the container, and the connection
    /// point is looked up later, in Init.
    /// </summary>
    internal sealed class _IMediaTagsEditorEvents_EventProvider : _IMediaTagsEditorEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init queries it for the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until Init runs; Init replaces it with a fresh empty list, so calling Init again
        /// discards any helpers already stored.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init succeeds; it stays null if FindConnectionPoint throws.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run before the connection point or the helper list is used, because both fields
        /// stay null until it runs. With a null container it fails at the FindConnectionPoint call
        /// with a NullReferenceException.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // The connection point is located by this interface GUID, so it must match the
            // outgoing interface that the COM object advertises.
            Guid g = new Guid("DA653033-9C06-4420-A584-3615C3DA8BF2");
            // The ComTypes signature returns void, so a failure HRESULT, such as no matching
            // connection point, surfaces as an exception. Neither field below is then assigned.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmpConnectionPoint);

            // The connection point is copied from the out variable only after the lookup returns,
            // so a throwing lookup leaves the field unchanged.
            m_ConnectionPoint = tmpConnectionPoint;
            // Created only after the lookup succeeds, so a failed Init leaves both fields null
            // rather than half set.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The explicit cast queries the COM object for IConnectionPointContainer; an object
        /// without it throws InvalidCastException here, while null passes and is stored as null.
        /// </summary>
        public _IMediaTagsEditorEvents_EventProvider(object pContainer) { m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer; }
        /// <summary>
        /// Looks up the non-public instance Finalize by reflection and invokes it directly, then
        /// suppresses finalization so the garbage collector does not run the same logic again
        /// later.
        /// </summary>
        public void Dispose() { GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null); System.GC.SuppressFinalize(this); }
    }

    /// <summary>
    /// ComImport with FCanCreate lets callers use new, which creates the COM object identified by
    /// this GUID. The ComSourceInterfaces string names event interfaces separated by null
    /// characters and ends with a double null. This string names one interface.
    /// </summary>
    [ComImport, Guid("7BC039E5-96E2-48C3-82AE-23889B9C969B"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("AlnoZa.MediaTagsEditor._IMediaTagsEditorEvents\0\0")]
    public class CMediaTagsEditorClass : IInformation, CMediaTagsEditor, _IMediaTagsEditorEvents_Event, ITagsEditor, ITagsEditor2
    {
        /// <summary>
        /// The class repeats DispIds 1 and 2 from IInformation. Members below carry none, so
        /// late-bound calls resolve through the DispIds declared on ITagsEditor and ITagsEditor2.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDescription();

        /// <summary>
        /// The request BSTR goes in and a BSTR comes back; the marshaler converts both between
        /// managed strings and BSTRs.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Subscribe([In, MarshalAs(UnmanagedType.BStr)] string strRequest);

        /// <summary>
        /// Members from here to IsEmpty forward to ITagsEditor, and SaveAttachedPictureToFile
        /// forwards to ITagsEditor2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string strFileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SaveFile();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CloseFile();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOpenedFileName();

        /// <summary>
        /// Returns a uint rather than a bool, as IsValidFile and IsReadOnlyFile do, unlike the
        /// later Is methods that return bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint IsFileOpened();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint IsValidFile();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint IsReadOnlyFile();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern TSimpleMediaTag GetSimpleMediaTags();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern TMediaTagFormatType GetMediaTagFormatType();

        /// <summary>
        /// Returned by value, so its managed layout must match the native struct exactly; see
        /// TAudioOptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern TAudioOptions GetAudioOptions();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern TMediaFileFormatType GetMediaFileFormatType();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetTitleTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetArtistTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetAlbumTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCommentTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGenreTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetRatingTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCopyrightTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        /// <summary>
        /// Year and track are passed as plain 32-bit ints, unlike the string tag setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetYearTag([In] int nTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetTrackTag([In] int nTag);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint GetMaxSizeOfAttachedImage();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsPictureAttachmentSupportedByFormat([In] TMediaFileFormatType nFileFormatType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsFrameSupported([In] TMediaFrameType nFrameType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsFrameExists([In] TMediaFrameType nFrameType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFrameDescription([In] TMediaFrameType nFrameType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DeleteFrames([In] TMediaFrameType nFrameType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsAttachingPictureSupported();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsAttachedPictureExists([In] TMediaAttachedPictureType nPictureType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsAttachedPicturesExists();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AttachPictureFromFileEx([In, MarshalAs(UnmanagedType.BStr)] string strImageFileName, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription, [In] TMediaAttachedPictureType nPictureType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AttachPictureFromFile([In, MarshalAs(UnmanagedType.BStr)] string strImageFileName, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so a managed byte
        /// array arrives wrapped in a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AttachPictureFromBytesEx([In, MarshalAs(UnmanagedType.Struct)] object arrayOfBytes, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription, [In] TMediaAttachedPictureType nPictureType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AttachPictureFromBytes([In, MarshalAs(UnmanagedType.Struct)] object arrayOfBytes, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DeleteAttachedPictures([In] TMediaAttachedPictureType nPictureType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsEmpty();

        /// <summary>
        /// Comes from ITagsEditor2 and returns a BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SaveAttachedPictureToFile([In, MarshalAs(UnmanagedType.BStr)] string strFileForAttachedPicture, [In] bool bRewrite);
    }

    /// <summary>
    /// Dual means callable through both the vtable and IDispatch. Slot order follows declaration
    /// order, so reordering or inserting members shifts slots and misroutes early-bound calls.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual |
                           TypeLibTypeFlags.FNonExtensible |
                           TypeLibTypeFlags.FDispatchable), Guid("27CD670F-BDD6-43C9-90E2-6842AF2E9E65")]
    public interface IInformation
    {
        /// <summary>
        /// Late-bound callers invoke by this number, so it must match the server's dispatch table.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Subscribe([In, MarshalAs(UnmanagedType.BStr)] string strRequest);
    }

    /// <summary>
    /// Declaration order fixes vtable slots, and each DispId fixes the late-bound identifier. Both
    /// must stay aligned with the COM server. DispIds here are not contiguous, running 1–3, 20–23,
    /// 30–33, 40–48, 200–201, 300–303 and 500–508.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual |
                           TypeLibTypeFlags.FNonExtensible |
                           TypeLibTypeFlags.FDispatchable), Guid("B5179B3B-8A06-4B20-9790-DB48FE706171")]
    public interface ITagsEditor
    {
        /// <summary>
        /// The path crosses as a BSTR, and failure HRESULTs from the server surface as exceptions
        /// because the signature has no HRESULT return.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OpenFile([In, MarshalAs(UnmanagedType.BStr)] string strFileName);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveFile();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CloseFile();

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOpenedFileName();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        uint IsFileOpened();

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        uint IsValidFile();

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        uint IsReadOnlyFile();

        /// <summary>
        /// Returned by value through the interop marshaler, so the native and managed layouts of
        /// the type must agree.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TSimpleMediaTag GetSimpleMediaTags();

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TMediaTagFormatType GetMediaTagFormatType();

        /// <summary>
        /// Marshaled as the 20-byte sequential struct declared below.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TAudioOptions GetAudioOptions();

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TMediaFileFormatType GetMediaFileFormatType();

        /// <summary>
        /// Each string setter passes one BSTR. The marshaler allocates it for the call and frees it
        /// afterward.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTitleTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetArtistTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAlbumTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCommentTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetGenreTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRatingTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCopyrightTag([In, MarshalAs(UnmanagedType.BStr)] string strTag);

        /// <summary>
        /// Declared as int, so values beyond the 32-bit signed range cannot be passed.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetYearTag([In] int nTag);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTrackTag([In] int nTag);

        /// <summary>
        /// Returned as a 32-bit unsigned value, so it covers 0 through 4,294,967,295.
        /// </summary>
        [DispId(200)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        uint GetMaxSizeOfAttachedImage();

        /// <summary>
        /// Takes a format enum value by its integer value. For example, MFILE_FORMAT_TYPE_FLAC
        /// crosses as 5.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsPictureAttachmentSupportedByFormat([In] TMediaFileFormatType nFileFormatType);

        /// <summary>
        /// Frame-type enum values cross as integers. The same value feeds IsFrameExists,
        /// GetFrameDescription and DeleteFrames.
        /// </summary>
        [DispId(300)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsFrameSupported([In] TMediaFrameType nFrameType);

        [DispId(301)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsFrameExists([In] TMediaFrameType nFrameType);

        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFrameDescription([In] TMediaFrameType nFrameType);

        [DispId(303)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteFrames([In] TMediaFrameType nFrameType);

        [DispId(500)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsAttachingPictureSupported();

        /// <summary>
        /// Takes a picture-type value. For example, MATTACHED_PICTURE_TYPE_COVER_FRONT crosses as
        /// 3.
        /// </summary>
        [DispId(501)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsAttachedPictureExists([In] TMediaAttachedPictureType nPictureType);

        [DispId(502)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsAttachedPicturesExists();

        /// <summary>
        /// Differs from AttachPictureFromFile only by the trailing picture-type argument, and each
        /// method has its own DispId and vtable slot.
        /// </summary>
        [DispId(503)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AttachPictureFromFileEx([In, MarshalAs(UnmanagedType.BStr)] string strImageFileName, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription, [In] TMediaAttachedPictureType nPictureType);

        [DispId(504)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AttachPictureFromFile([In, MarshalAs(UnmanagedType.BStr)] string strImageFileName, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription);

        /// <summary>
        /// The byte data arrives as a VARIANT because of UnmanagedType.Struct on the object
        /// parameter.
        /// </summary>
        [DispId(505)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AttachPictureFromBytesEx([In, MarshalAs(UnmanagedType.Struct)] object arrayOfBytes, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription, [In] TMediaAttachedPictureType nPictureType);

        [DispId(506)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AttachPictureFromBytes([In, MarshalAs(UnmanagedType.Struct)] object arrayOfBytes, [In] TMediaImageFormatType nImageFormatType, [In, MarshalAs(UnmanagedType.BStr)] string strDescription);

        [DispId(507)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteAttachedPictures([In] TMediaAttachedPictureType nPictureType);

        /// <summary>
        /// The last slot of ITagsEditor. New members must go after it or into another interface so
        /// that existing slots keep their positions.
        /// </summary>
        [DispId(508)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsEmpty();
    }

    /// <summary>
    /// A separate dual interface, so its DispId 1 does not clash with OpenFile's DispId 1, because
    /// DispIds are resolved per interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("BFC92546-BBE4-44A6-9F0F-A4CCA84903DB")]
    public interface ITagsEditor2
    {
        /// <summary>
        /// bRewrite is a bool passed into the server, and the result comes back as a BSTR.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveAttachedPictureToFile([In, MarshalAs(UnmanagedType.BStr)] string strFileForAttachedPicture, [In] bool bRewrite);
    }

    /// <summary>
    /// Sequential layout with 4-byte packing places the five ints at offsets 0, 4, 8, 12 and 16,
    /// for 20 bytes in total. Reordering, adding or resizing a field breaks GetAudioOptions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4), Guid("3ECCC74A-A7C8-497D-8706-3A5EC19DB299")]
    public struct TAudioOptions
    {
        /// <summary>
        /// Each field is a signed 32-bit value copied as is from native memory, with no conversion.
        /// </summary>
        public int nLength;
        public int nBitrate;
        public int nSampleRate;
        public int nChannels;
        /// <summary>
        /// Occupies offset 16, the last 4 bytes of the struct.
        /// </summary>
        public int nTag;
    };

    /// <summary>
    /// Has no explicit values, so members are numbered from 0 in declaration order. OTHER is 0,
    /// COVER_FRONT is 3, and STUDIO_LOGOTYPE is 20, giving 21 members in all. Reordering or
    /// inserting a member changes the integers sent to the COM server.
    /// </summary>
    [Guid("63728100-C8C8-4B74-BB9F-75BE7CAA8948")]
    public enum TMediaAttachedPictureType
    {
        /// <summary>
        /// Value 0, which is also the default of an uninitialized variable of this enum.
        /// </summary>
        MATTACHED_PICTURE_TYPE_OTHER,
        MATTACHED_PICTURE_TYPE_32_32_FILE_ICON,
        MATTACHED_PICTURE_TYPE_OTHER_FILE_ICON,
        MATTACHED_PICTURE_TYPE_COVER_FRONT,
        MATTACHED_PICTURE_TYPE_COVER_BACK,
        MATTACHED_PICTURE_TYPE_LEAFLET_PAGE,
        MATTACHED_PICTURE_TYPE_LABLE_SIDE_OF_CD,
        MATTACHED_PICTURE_TYPE_LEAD_ARTIST,
        MATTACHED_PICTURE_TYPE_ARTIST,
        MATTACHED_PICTURE_TYPE_CONDUCTOR,
        MATTACHED_PICTURE_TYPE_BAND,
        MATTACHED_PICTURE_TYPE_COMPOSER,
        MATTACHED_PICTURE_TYPE_TEXT_WRITER,
        MATTACHED_PICTURE_TYPE_RECORDING_LOCATION,
        MATTACHED_PICTURE_TYPE_DURING_RECORDING,
        MATTACHED_PICTURE_TYPE_DURING_PERFORMANCE,
        MATTACHED_PICTURE_TYPE_VIDEO_SCREEN_CAPTURE,
        MATTACHED_PICTURE_TYPE_BRIGHT_COLOURED_FISH,
        MATTACHED_PICTURE_TYPE_ILLUSTRATION,
        MATTACHED_PICTURE_TYPE_ARTIST_LOGOTYPE,
        MATTACHED_PICTURE_TYPE_STUDIO_LOGOTYPE,
    };

    /// <summary>
    /// Implicitly numbered from 0, giving 16 members. UNKNOWN is 0, MPEG is 1, FLAC is 5 and
    /// RIFF_WAV is 15. These integers cross COM unchanged, so declaration order must stay fixed.
    /// </summary>
    [Guid("6E054711-52A5-4F5B-A870-249598978CA8")]
    public enum TMediaFileFormatType
    {
        /// <summary>
        /// Value 0, so a default-initialized variable of this enum reads as UNKNOWN.
        /// </summary>
        MFILE_FORMAT_TYPE_UNKNOWN,
        MFILE_FORMAT_TYPE_MPEG,
        MFILE_FORMAT_TYPE_WAV,
        MFILE_FORMAT_TYPE_APE,
        MFILE_FORMAT_TYPE_ASF,
        MFILE_FORMAT_TYPE_FLAC,
        MFILE_FORMAT_TYPE_MP4,
        MFILE_FORMAT_TYPE_MPC,
        MFILE_FORMAT_TYPE_TRUEAUDIO,
        MFILE_FORMAT_TYPE_OGG,
        MFILE_FORMAT_TYPE_OGG_FLAC,
        MFILE_FORMAT_TYPE_OGG_SPEEX,
        MFILE_FORMAT_TYPE_OGG_VORBIS,
        MFILE_FORMAT_TYPE_RIFF,
        MFILE_FORMAT_TYPE_RIFF_AIFF,
        /// <summary>
        /// Value 15, the highest in this enum.
        /// </summary>
        MFILE_FORMAT_TYPE_RIFF_WAV,
    };
}
