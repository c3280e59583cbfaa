/*
 * Checks settings made through the Options dialog: language, theme, playlist writing, the update
 * check and closing after conversion. SetOptions arms a handler that lets the caller change the
 * dialog and then presses OK, and only then calls the handler that opens the dialog. Choose
 * selects a combo item by its text. Persistence tests close the first window and open another with
 * keepUserData, so the saved choice is read back.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Resources;
using AlnoZa.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class OptionsTests
	{
		/// <summary>
		/// Opens the Options dialog with the Options button and answers it with OK after set.
		/// </summary>
		private static void SetOptions(Main main, Action<Form> set)
		{
			Ui.OnModal(dialog =>
			{
				set(dialog);
				dialog.AcceptButton.PerformClick();
			});
			Ui.Call(main, "btnOptions_Click", null, EventArgs.Empty);
		}

		private static void Choose(Form dialog, string comboField, string item)
		{
			ComboBox combo = Ui.Field<ComboBox>(dialog, comboField);
			// IndexOf gives -1 for missing text, which clears the selection rather than failing
			// here.
			combo.SelectedIndex = combo.Items.IndexOf(item);
		}

		[Fact]
		public void TheLanguageChosenChangesTheWindowsTextsAndIsKept()
		{
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					Assert.Equal("Convert", Ui.Field<Button>(main, "btnConvert").Text);
					SetOptions(main, dialog => Choose(dialog, "cmbLanguage", "Deutsch"));
					Assert.Equal("Konvertieren", Ui.Field<Button>(main, "btnConvert").Text);
					// Closed before the next window opens with keepUserData, which then shows the
					// chosen language.
					main.Close();
				}
				using (Main main = Ui.NewMain(true))
				{
					Assert.Equal("Konvertieren", Ui.Field<Button>(main, "btnConvert").Text);
				}
			});
		}

		[Fact]
		public void TheThemeChosenChangesTheWindowAndIsKept()
		{
			Action<Main> assertBlue = main =>
			{
				Assert.Equal(ColorTranslator.FromHtml("#D6E4F5").ToArgb(), main.BackColor.ToArgb());
				Assert.False(Ui.Field<Label>(main, "label1").Visible);
				Assert.Equal(BorderStyle.None, Ui.Field<ListView>(main, "listView").BorderStyle);
			};
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					Assert.True(Ui.Field<Label>(main, "label1").Visible);
					SetOptions(main, dialog => Choose(dialog, "cmbTheme", "Blue"));
					assertBlue(main);
					main.Close();
				}
				using (Main main = Ui.NewMain(true))
				{
					assertBlue(main);
				}
			});
		}

		[Fact]
		public void AConversionWithThePlaylistOptionListsItsOutputsInAPlaylist()
		{
			string a = Media.Video("one.mp4", 1, 1), b = Media.Video("three.mp4", 3, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string playlists = FileUtils.GetBrareniaPath(FileUtils.BrareniaFolderType.ftBaseFolder, "Playlists");
					// Removed first, so Single below finds only the playlist this conversion
					// writes.
					if (Directory.Exists(playlists)) Directory.Delete(playlists, true);
					main.AddFileToList(a);
					main.AddFileToList(b);
					Ui.Convert(main);
					string folder = Ui.Field<TextBox>(main, "txtOutputFolder").Text;
					string playlist = Directory.GetFiles(playlists, "*.m3u").Single();
					// The outputs are listed in list order, each as a full path in the output
					// folder.
					Assert.Equal(new[] { Path.Combine(folder, "one.mp4"), Path.Combine(folder, "three.mp4") }, File.ReadAllLines(playlist));
				}
			});
		}

		[Fact]
		public void TheUpdateCheckTellsANewVersionFromAnEqualOne()
		{
			string dir = Path.Combine(Path.GetTempPath(), "FreeVideoToApp.Tests.update");
			Directory.CreateDirectory(dir);
			// The update location points at a local folder by its file URI, and check writes the
			// version file there.
			Programs.UpdateDirectoryUrl = new Uri(dir).AbsoluteUri;
			string ours = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
			Regedit registry = new Regedit(Regedit.HKEY.CURRENT_USER, @"Software\AlnoZa\FreeVideoToApp.Tests", true);
			// LastTime is set to 0 in the test's own registry key, so no earlier prompt puts the
			// check off.
			registry.SetValue("LastTime", 0L);
			Func<string, string> check = version =>
			{
				File.WriteAllText(Path.Combine(dir, "BRARENIAUpdate.xml"), "<Updates><Version>" + version + "</Version></Updates>");
				string caption = null;
				Ui.OnModal(dialog => { caption = dialog.Text; dialog.Close(); });
				// Up to 100 pumps of 100 ms wait for the dialog the check opens, and caption stays
				// null if none comes.
				new CheckingUpdates(owner, 0, registry, "", true);
				for (int i = 0; i < 100 && caption == null; i++) Ui.Pump(100);
				return caption;
			};
			Ui.Run(() =>
			{
				using (owner = new Form())
				{
					owner.Show();
					// a check that finds no update does not put off the next prompt
					Assert.Equal(CommonData.Information, check(ours));
					// A far higher version gets the Confirm caption instead of Information.
					Assert.Equal(CommonData.Confirm, check("999.0.0.0"));
				}
			});
		}

		/// <summary>
		/// Static, so that check, built before Ui.Run, uses the form the UI thread creates later.
		/// </summary>
		private static Form owner;

		[Fact]
		public void WithCloseAfterConversionTheProgramClosesWhenDone()
		{
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				// Not in a using block, since the window is expected to dispose of itself once the
				// conversion ends.
				Main main = Ui.NewMain();
				SetOptions(main, dialog => Ui.Field<CheckBox>(dialog, "chkShutdown").Checked = true);
				main.AddFileToList(video);
				Ui.Convert(main);
				// Up to 50 pumps of 100 ms give the window five seconds to close.
				for (int i = 0; i < 50 && !main.IsDisposed; i++) Ui.Pump(100);
				Assert.True(main.IsDisposed);
			});
		}
	}
}
