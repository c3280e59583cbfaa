/*
 * Hidden sink object implementing _DFensaVoEvents; its public cookie field starts at 0 when
 * constructed.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlnoZa.FensaVo
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DFensaVoEvents_SinkHelper : _DFensaVoEvents
	{
		public int m_dwCookie;

		internal _DFensaVoEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
}
