/*
 * Runs the main window with each of three extender classes put in place by Ui.NewMain, then checks
 * the controls each one adds and the files a conversion writes. Each test runs on the shared UI
 * thread and starts from cleared user data. It arms Ui.OnModal before any click that opens a
 * dialog, and converts through Ui.Convert, so file checks run only after the progress window has
 * reached its summary. ChoosePlayer opens, sets and confirms the player settings dialog for the
 * two Flash tests.
 */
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
					// Player... opens on the theme's current preset, and the preview's panel shows its colour
					string preset = null;
					System.Drawing.Color shown = System.Drawing.Color.Empty;
					// Armed before the click below, because PerformClick blocks in the dialog's
					// modal loop until this handler closes it; preset and shown are read only
					// after that click returns.
					Ui.OnModal(dialog =>
					{
						preset = ((AlnoZa.VideoToHTML5VideoAppExt.HTML5videoPreset)Ui.Field<ListBox>(dialog, "listBoxPresets").SelectedItem).Name;
						shown = dialog.Controls["playerOverview"].Controls.OfType<PictureBox>()
							.Single(box => ((AlnoZa.VideoToHTML5VideoAppExt.HTML5videoPlayerElement)box.Tag).Colored).BackColor;
						dialog.Close();
					});
					((Button)main.Controls["btnSetThemes"]).PerformClick();
					Assert.Equal("blue", preset);
					Assert.Equal(System.Drawing.Color.FromArgb(61, 96, 165), shown);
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
					// edit opens the preset editor through its click handler and records whether
					// Done starts enabled. It then picks the third category and closes with OK
					// when accept is true, or with Cancel otherwise. It returns the enabled state
					// it saw.
					Func<bool, bool> edit = accept =>
					{
						bool done = false;
						Ui.OnModal(editor =>
						{
							Assert.Equal("Format category:", editor.Controls["m_lblPleaseSelectCategory"].Text);
							done = editor.Controls["m_btnDone"].Enabled;
							((ComboBox)editor.Controls["m_cmbCategories"]).SelectedIndex = 2;
							(accept ? editor.AcceptButton : editor.CancelButton).PerformClick();
						});
						Ui.Call(main, "btnEditPresets_Click", null, EventArgs.Empty);
						return done;
					};
					mainCategories.SelectedIndex = 1;
					// The first two runs cancel, so only the third, accepted with index 2 chosen
					// in the editor, comes before the MP3 check.
					Assert.True(edit(false));
					mainCategories.SelectedIndex = 0;
					Assert.False(edit(false));
					mainCategories.SelectedIndex = 1;
					Assert.True(edit(true));
					Assert.Contains("MP3", mainCategories.Items.Cast<string>());
				}
			});
		}

		/// <summary>
		/// Chooses a player type in the extender's player settings, opened with its Player button,
		/// and clears the list's selection, as a click on its blank space does.
		/// </summary>
		private static void ChoosePlayer(Main main, string button, string typeCombo, int type, string ok)
		{
			// Armed before the button click, which blocks in the dialog's modal loop until the OK
			// button is pressed.
			Ui.OnModal(dialog =>
			{
				Ui.Field<ComboBox>(dialog, typeCombo).SelectedIndex = type;
				dialog.Controls.OfType<ListView>().Single().SelectedIndices.Clear();
				Ui.Field<Button>(dialog, ok).PerformClick();
			});
			((Button)main.Controls[button]).PerformClick();
		}

		[Fact]
		public void VideoToFlashWritesTheVideoPlayerPagesOfTypesFiveAndSix()
		{
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain(false, "AlnoZa.VideoToFlashAppExt.AppExtender"))
				{
					string folder = Ui.Field<TextBox>(main, "txtOutputFolder").Text;
					ComboBox categories = Ui.Field<ComboBox>(main, "cmbPresetCategory");
					// IndexOf gives -1 when the category is missing, which leaves the combo
					// unselected.
					categories.SelectedIndex = categories.Items.IndexOf("716x396");
					// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
					// the handler is called by reflection to apply the category as a user's pick
					// would.
					Ui.Call(main, "cmbPresetCategory_SelectionChangeCommitted", categories, EventArgs.Empty);
					Assert.True(main.Controls["showPlayerSettings"].Enabled);
					// Index 4 is the fifth player type and index 5 below is the sixth, which gives
					// the five and six of the test name.
					ChoosePlayer(main, "showPlayerSettings", "playerTypesCmbx", 4, "ButtonOK");
					((CheckBox)main.Controls["showHTML"]).Checked = true;
					main.AddFileToList(video);
					Ui.Convert(main);
					Assert.True(File.Exists(Path.Combine(folder, "video", "one.flv")));
					Assert.Contains("data-src=\"video/one.flv\"", File.ReadAllText(Path.Combine(folder, "index.html")));
					Assert.Contains("data-src=\"video/one.flv\"", File.ReadAllText(Path.Combine(folder, "videoTemplate1.html")));

					ChoosePlayer(main, "showPlayerSettings", "playerTypesCmbx", 5, "ButtonOK");
					Ui.Convert(main);
					Assert.Contains("var configure = {", File.ReadAllText(Path.Combine(folder, "videoTemplate2.html")));
				}
			});
		}

		[Fact]
		public void AudioToFlashWritesThePlayerPageOrForThemesFromTwoOnTheStandInPage()
		{
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain(false, "AlnoZa.AudioToFlashAppExt.AppExtender"))
				{
					// The folder name gets an ampersand, and the assertion expects the full path
					// written literally, ampersand included, in Player.html's src.
					string folder = Ui.Field<TextBox>(main, "txtOutputFolder").Text + "&Co";
					Ui.Field<TextBox>(main, "txtOutputFolder").Text = folder;
					string mp3 = Path.Combine(folder, "one.mp3");
					Ui.Field<ComboBox>(main, "cmbPresetCategory").SelectedIndex = 1;
					((CheckBox)main.Controls["checkShowExample"]).Checked = true;
					main.AddFileToList(video);
					Ui.Convert(main);
					Assert.Contains("src=\"" + mp3 + "\"", File.ReadAllText(Path.Combine(folder, "Player.html")));

					ChoosePlayer(main, "btnPlayerSettings", "PlayerType", 1, "OkButton");
					// The output is removed first, since an existing file would push the next
					// output to a numbered name and the expected src is the plain one.mp3.
					File.Delete(mp3);
					Ui.Convert(main);
					Assert.Contains("src=\"one.mp3\"", File.ReadAllText(Path.Combine(folder, "one.html")));
				}
			});
		}
	}
}
