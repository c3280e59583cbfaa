/*
 * Creates a preset in a new category through the preset editor, then checks the main window's
 * category list and the presets file saved under the user's application data. An empty extender
 * name replaces the one the settings file names while the window starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.Presets;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class PresetEditorTests
	{
		[Fact]
		public void ANewPresetInANewCategoryIsSavedAndListed()
		{
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain(false, ""))
				{
					Ui.OnModal(editor =>
					{
						// Set before New. The saved file is then expected to hold 2000000 both in
						// the new preset and in MP4 H.264/AAC.
						Ui.Field<NumericUpDown>(editor, "numVideoBitrate").Value = 2000000;
						Ui.Field<Button>(editor, "btnNew").PerformClick();
						Ui.Field<TextBox>(editor, "txtName").Text = "Phone";
						Ui.Field<ComboBox>(editor, "m_cmbCategories").Text = "Mobile";
						Ui.Field<NumericUpDown>(editor, "numWidth").Value = 320;
						editor.AcceptButton.PerformClick();
					});
					Ui.Call(main, "btnEditPresets_Click", null, EventArgs.Empty);
					Assert.Contains("Mobile", Ui.Field<ComboBox>(main, "cmbPresetCategory").Items.Cast<string>());

					PresetCollection saved = new PresetCollection();
					saved.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlnoZa", "FreeVideoToApp", "Presets.xml"));
					Preset phone = saved.Presets.Single(p => p.Name == "Phone");
					Assert.Equal("Mobile", phone.Category);
					Assert.Equal(320, phone.VideoWidth);
					Assert.Equal(2000000, phone.VideoBitrate);
					Assert.Equal(2000000, saved.Presets.Single(p => p.Name == "MP4 H.264/AAC").VideoBitrate);
					Assert.Contains("Mobile", saved.Categories);
				}
			});
		}
	}
}
