/*
 * Managed delegate matching Progress's signature, hidden from COM.
 */
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
    [ComVisible(false)]
    public delegate void _IDVDCreatorEvents_ProgressEventHandler([In] ref short State);
}
