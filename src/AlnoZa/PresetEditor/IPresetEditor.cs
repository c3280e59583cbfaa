using System.Drawing;
using System.Windows.Forms;
using AlnoZa.Presets;
using AlnoZa.Utils;

namespace AlnoZa.PresetEditor
{
	/// <summary>
	/// Edits a copy of the preset collection. The props hand it the converter's formats, codecs
	/// and extensions and the app extender under the *_PN names.
	/// </summary>
	public interface IPresetEditor
	{
		string FormatList_PN { get; }
		string CodecList_PN { get; }
		string AppExtender_PN { get; }
		string VideoExtensioList_PN { get; }
		void Init(PresetCollection presets);
		bool ShowModal(Form owner, PropsProvider props, Preset preset);
		PresetCollection GetPresetCollection();
		void SetIcon(Icon icon);
	}
}
