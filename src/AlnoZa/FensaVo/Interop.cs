using System.Runtime.InteropServices;

namespace AlnoZa.FensaVo
{
	[ComImport, Guid("75FF0E6E-0A1D-44DE-BFB2-E23BA4F53FFD")]
	public interface FensaVo : _DFensaVo
	{
	}

	[ComImport, Guid("98F164A2-1F83-4992-A79B-5CE7A9B7A33E")]
	public interface iTunesProvider : IiTunesProvider
	{
	}

	/// <summary>
	/// Event interface of the FensaVo control; it raises no events the program handles.
	/// </summary>
	[ComImport, Guid("E663AD44-2F35-470C-946C-3AF983150C60"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DFensaVoEvents
	{
	}

	public interface _DFensaVoEvents_Event
	{
	}
}
