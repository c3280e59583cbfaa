/*
 * Receives Progress callbacks for one subscription, passes the short by ref to the stored handler,
 * and keeps the Advise cookie for Unadvise.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IDVDCreatorEvents_SinkHelper : _IDVDCreatorEvents
	{
		public _IDVDCreatorEvents_ProgressEventHandler m_ProgressDelegate;

		public int m_dwCookie;

		public void Progress(ref short a)
		{
			if (m_ProgressDelegate != null)
			{
				m_ProgressDelegate(ref a);
			}
		}

		internal _IDVDCreatorEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ProgressDelegate = null;
		}
	}
}
