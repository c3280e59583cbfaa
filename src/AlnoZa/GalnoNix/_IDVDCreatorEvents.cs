/*
 * Declares a dispatch-only COM event interface with a single Progress callback, dispatched as ID
 * 1, that receives a short state by reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
    [ComImport]
    [Guid("DDB67239-25A7-4A5B-9850-BBF1C435A9B0")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IDVDCreatorEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Progress([In] ref short State);
    }
}
