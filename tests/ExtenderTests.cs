using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.Presets;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class ExtenderTests
	{
		[Fact]
		public void VideoToHTML5VideoAddsItsControlsAndWritesTheSampleFolderOfEachOutput()
		{
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain(false, "AlnoZa.VideoToHTML5VideoAppExt.AppExtender"))
				{
					Assert.IsType<Button>(main.Controls["btnSetThemes"]);
					Assert.False(main.Controls["btnBrowse"].Visible);
					Assert.Equal(606, main.Controls["cmbPreset"].Width);
					((CheckBox)main.Controls["cbxShowSamplePage"]).Checked = false;
					main.AddFileToList(video);
					Ui.Convert(main);
					// The sample folder's name and its files' names are hidden strings, kept as numbers.
					string sample = Ui.Field<TextBox>(main, "txtOutputFolder").Text + "8282one8288";
					Assert.True(Directory.Exists(sample));
					Assert.True(File.Exists(sample + "8854"));
				}
			});
		}

		[Fact]
		public void CategorizedByFormatPromptsEnablesDoneForTaggableFormatsAndCategorizesByExtension()
		{
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain(false, "AlnoZa.VideoToHTML5VideoAppExt.AppExtender"))
				{
					ComboBox mainCategories = Ui.Field<ComboBox>(main, "cmbPresetCategory");
					Func<bool, bool> edit = accept =>
					{
						bool done = false;
						Ui.OnModal(editor =>
						{
							Assert.Equal("Please select a category:", editor.Controls["m_lblPleaseSelectCategory"].Text);
							((ComboBox)editor.Controls["m_cmbCategories"]).SelectedIndex = 2;
							done = editor.Controls["m_btnBack"].Enabled;
							(accept ? editor.AcceptButton : editor.CancelButton).PerformClick();
						});
						Ui.Call(main, "btnEditPresets_Click", null, EventArgs.Empty);
						return done;
					};
					mainCategories.SelectedIndex = 0;
					Assert.False(edit(false));
					mainCategories.SelectedIndex = 1;
					Assert.True(edit(true));
					Assert.Contains("MP3", mainCategories.Items.Cast<string>());
				}
			});
		}
	}
}
