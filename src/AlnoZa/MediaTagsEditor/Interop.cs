using System.Runtime.InteropServices;

namespace AlnoZa.MediaTagsEditor
{
	[ComImport, Guid("B5179B3B-8A06-4B20-9790-DB48FE706171")]
	public interface CMediaTagsEditor : ITagsEditor
	{
	}

	/// <summary>
	/// Event interface of the tags editor; it raises no events the program handles.
	/// </summary>
	[ComImport, Guid("DA653033-9C06-4420-A584-3615C3DA8BF2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IMediaTagsEditorEvents
	{
	}

	public interface _IMediaTagsEditorEvents_Event
	{
	}
}
