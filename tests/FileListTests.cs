/*
 * Exercises the main window's file list. Files reach it directly, from a saved list and by drag
 * and drop, and rows are reordered, removed and cleared. The tests also cover the per-file audio
 * track menu and how output names are formed. Source videos come from Media.Video, which makes
 * each file with ffmpeg once and reuses it after that. Each window starts from cleared user data
 * unless Ui.NewMain is told to keep it. Private handlers are invoked by name through Ui.Call, and
 * private fields are read through Ui.Field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class FileListTests
	{
		[Fact]
		public void AddedFilesShowTheirDurationAndDuplicatesAndUnreadableFilesAreRefused()
		{
			string three = Media.Video("three.mp4", 3, 1);
			string five = Media.Video("five.mkv", 5, 1);
			string text = Path.Combine(Media.Dir, "notes.txt");
			File.WriteAllText(text, "not a video");
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					main.AddFileToList(three);
					main.AddFileToList(five);
					ListView list = Ui.Field<ListView>(main, "listView");
					// The second column shows the duration as hh:mm:ss, so the 3 and 5 second
					// clips read 00:00:03 and 00:00:05.
					Assert.Equal(new[] { "00:00:03", "00:00:05" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
					Assert.Equal(five, ((ConversionItem)list.Items[1].Tag).FileName);

					// The path differs from an added one only in the extension's case, and it is
					// still refused as AlreadyExist.
					Main.FileAdditionException duplicate = Assert.Throws<Main.FileAdditionException>(() => main.AddFileToList(Path.ChangeExtension(three, ".MP4")));
					Assert.Equal(Main.FileAdditionException.ErrorTypeEnum.AlreadyExist, duplicate.ErrorType);
					// A text file is refused with Unknown. Neither refusal adds a row, as the
					// count of 2 shows.
					Main.FileAdditionException unreadable = Assert.Throws<Main.FileAdditionException>(() => main.AddFileToList(text));
					Assert.Equal(Main.FileAdditionException.ErrorTypeEnum.Unknown, unreadable.ErrorType);
					Assert.Equal(2, list.Items.Count);
				}
			});
		}

		[Fact]
		public void ASavedListLoadsBackInPlaceOfTheRows()
		{
			string a = Media.Video("three.mp4", 3, 1);
			string b = Media.Video("five.mkv", 5, 1);
			string saved = Path.Combine(Media.Dir, "list.txt");
			// Deleted first so the assertion reads only what this run's save writes.
			File.Delete(saved);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					ListView list = Ui.Field<ListView>(main, "listView");
					main.AddFileToList(a);
					main.AddFileToList(b);
					Ui.AnswerFileDialog(saved);
					Ui.Call(main, "SaveListToMenuItemClick", null, EventArgs.Empty);
					Assert.Equal(new[] { a, b }, File.ReadAllLines(saved));

					Ui.Call(main, "ClearAllBtnClick", null, EventArgs.Empty);
					// A different row is listed before loading, so the assertion shows that
					// loading replaces the rows rather than appending to them.
					main.AddFileToList(Media.Video("one.mp4", 1, 1));
					Ui.AnswerFileDialog(saved);
					Ui.Call(main, "LoadListFromMenuItemClick", null, EventArgs.Empty);
					Assert.Equal(new[] { a, b }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				}
			});
		}

		[Fact]
		public void DroppedMediaFilesAreAddedAndOtherFilesSkipped()
		{
			string video = Media.Video("three.mp4", 3, 1);
			string text = Path.Combine(Media.Dir, "notes.txt");
			File.WriteAllText(text, "not a video");
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					ListView list = Ui.Field<ListView>(main, "listView");
					DataObject data = new DataObject(DataFormats.FileDrop, new[] { video, text });
					// The drop handler is called directly with a file-drop DataObject. No dialog
					// is armed for this drop, and the text file is left out of the rows.
					Ui.Call(main, "FreeVidToPod_DragDrop", list, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.Equal(new[] { video }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

					// a file already listed is reported in a message, and the rest of the drop goes on
					string other = Media.Video("one.mp4", 1, 1);
					string message = null;
					// Only the caption is recorded. Closing the box lets the drop handler go on to
					// the next file.
					Ui.OnModal(box => { message = box.Text; box.Close(); });
					data = new DataObject(DataFormats.FileDrop, new[] { video, other });
					Ui.Call(main, "FreeVidToPod_DragDrop", list, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.Equal(new[] { video, other }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
					Assert.Equal("Error!", message);
				}
			});
		}

		[Fact]
		public void RowsMoveAreRemovedAndClearedWithTheButtonsFollowingTheSelection()
		{
			string a = Media.Video("one.mp4", 1, 1), b = Media.Video("three.mp4", 3, 1), c = Media.Video("five.mkv", 5, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					ListView list = Ui.Field<ListView>(main, "listView");
					Func<string[]> rows = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					Func<string, bool> enabled = name => Ui.Field<Button>(main, name).Enabled;
					main.AddFileToList(a);
					main.AddFileToList(b);
					// with nothing to move, the list still lays out the rows added later
					list.Items[0].Selected = true;
					Ui.Call(main, "btnCutCurUp_Click", null, EventArgs.Empty);
					main.AddFileToList(c);
					// Row 1's bottom meeting row 2's top shows the third row was laid out directly
					// below the others.
					Assert.Equal(list.Items[1].Bounds.Bottom, list.Items[2].Bounds.Top);

					list.SelectedIndices.Clear();
					list.Items[0].Selected = true;
					// The buttons are checked only after a 300 ms pump, which gives the window's
					// messages and timers time to catch up with the new selection.
					Ui.Pump(300);
					Assert.False(enabled("btnMoveCutCurUp"));
					Assert.True(enabled("btnMoveCutCurDown"));
					Assert.True(enabled("btnRemoveSelected"));

					// Row 0 holds a, so moving it down swaps it with b, giving b, a, c.
					Ui.Call(main, "btnCutCurDown_Click", null, EventArgs.Empty);
					Assert.Equal(new[] { b, a, c }, rows());
					Assert.True(enabled("btnMoveCutCurUp"));
					// Each row's second column must sit at the same y as its row after the move.
					Assert.All(list.Items.Cast<ListViewItem>(), row => Assert.Equal(row.Bounds.Y, row.SubItems[1].Bounds.Y));
					list.SelectedIndices.Clear();
					list.Items[2].Selected = true;
					// Row 2 holds a, so moving it up swaps it with c, giving b, c, a.
					Ui.Call(main, "btnCutCurUp_Click", null, EventArgs.Empty);
					Assert.Equal(new[] { b, c, a }, rows());
					Ui.Pump(300);
					Assert.True(enabled("btnMoveCutCurUp"));
					Assert.True(enabled("btnMoveCutCurDown"));

					// Removal drops c, the row at index 2 where the selection was made before the
					// move, leaving b and a.
					Ui.Call(main, "btnRemoveSelected_Click", null, EventArgs.Empty);
					Assert.Equal(new[] { b, a }, rows());
					Ui.Call(main, "selectAllToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Equal(2, list.SelectedItems.Count);
					Ui.Call(main, "ClearAllBtnClick", null, EventArgs.Empty);
					Assert.Empty(rows());
					// With the list empty, Convert and Remove are disabled straight away, with no
					// pump.
					Assert.False(enabled("btnConvert"));
					Assert.False(enabled("btnRemoveSelected"));
				}
			});
		}

		[Fact]
		public void TheAudioTrackMenuOffersEachTrackAndKeepsTheChoice()
		{
			string video = Media.Video("twotracks.mkv", 2, 2);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					ListView list = Ui.Field<ListView>(main, "listView");
					ToolStripMenuItem tracks = Ui.Field<ToolStripMenuItem>(main, "audioTracksToolStripMenuItem");
					main.AddFileToList(video);
					list.Items[0].Selected = true;
					// The Opening handler builds the track entries for the selected row, so it is
					// called again after a choice to rebuild them.
					Ui.Call(main, "contextMenuStrip_Opening", null, new CancelEventArgs());
					Assert.Equal(2, tracks.DropDownItems.Count);
					Assert.True(((ToolStripMenuItem)tracks.DropDownItems[0]).Checked);

					tracks.DropDownItems[1].PerformClick();
					// Clicking the second entry stores track id 1 as the first selected audio
					// track in the row's info.
					Assert.Equal(1, ((ConversionInfo)((ConversionItem)list.Items[0].Tag).Info).SelectedAudioTrackIds[0]);
					Ui.Call(main, "contextMenuStrip_Opening", null, new CancelEventArgs());
					Assert.False(((ToolStripMenuItem)tracks.DropDownItems[0]).Checked);
					Assert.True(((ToolStripMenuItem)tracks.DropDownItems[1]).Checked);
				}
			});
		}

		[Fact]
		public void OutputNamesOverwriteNeitherEarlierOutputsNorFilesInTheFolder()
		{
			string video = Media.Video("one.mp4", 1, 1);
			// Three files with the same name in different folders, so their outputs collide in the
			// one output folder.
			string[] clips = new[] { "a", "b", "c" }.Select(dir => Path.Combine(Media.Dir, dir, "clip.mp4")).ToArray();
			foreach (string clip in clips)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(clip));
				File.Copy(video, clip, true);
			}
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					foreach (string clip in clips) main.AddFileToList(clip);
					// PrepareItems is called with false and the file names of its items' outputs
					// are read back. names runs it again after each change.
					Func<string[]> names = () => ((System.Collections.Generic.IList<ConversionItem>)Ui.Call(main, "PrepareItems", false)).Select(i => Path.GetFileName(i.OutFileName)).ToArray();
					// The first output keeps the plain name and each later one takes the next
					// number: clip.mp4, then clip(1).mp4, then clip(2).mp4.
					Assert.Equal(new[] { "clip.mp4", "clip(1).mp4", "clip(2).mp4" }, names());

					Ui.Field<ComboBox>(main, "cmbPreset").SelectedIndex = 1;
					string folder = Ui.Field<TextBox>(main, "txtOutputFolder").Text;
					Directory.CreateDirectory(folder);
					File.WriteAllText(Path.Combine(folder, "clip.avi"), "");
					// With clip.avi already in the folder, the first item is numbered too, so the
					// three outputs run from clip(1) to clip(3).
					Assert.Equal(new[] { "clip(1).avi", "clip(2).avi", "clip(3).avi" }, names());
				}
			});
		}

		[Fact]
		public void TheNameFormatChosenGivesTheOutputNamesAndIsKept()
		{
			string video = Media.Video("three.mp4", 3, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					main.AddFileToList(video);
					Ui.OnModal(dialog =>
					{
						// The pattern {name}{suffix}-x gives three_iPod-x.mp4 below, so {suffix}
						// yields _iPod under the default preset.
						dialog.Controls.OfType<TextBox>().Single().Text = "{name}{suffix}-x";
						dialog.AcceptButton.PerformClick();
					});
					Ui.Call(main, "btnNameFormat_Click", null, EventArgs.Empty);
					// opened again, the close box keeps the pattern chosen
					Ui.OnModal(dialog =>
					{
						dialog.Controls.OfType<TextBox>().Single().Text = "{name}-y";
						// Closing with the close box instead of OK leaves the earlier pattern in
						// force, as the output name below shows.
						dialog.Close();
					});
					Ui.Call(main, "btnNameFormat_Click", null, EventArgs.Empty);
					var items = (System.Collections.Generic.IList<ConversionItem>)Ui.Call(main, "PrepareItems", false);
					Assert.Equal("three_iPod-x.mp4", Path.GetFileName(items[0].OutFileName));
					Assert.Equal(Ui.Field<TextBox>(main, "txtOutputFolder").Text, Path.GetDirectoryName(items[0].OutFileName));
				}
				// A new window that keeps user data still applies the -x pattern.
				using (Main main = Ui.NewMain(true))
				{
					main.AddFileToList(video);
					var items = (System.Collections.Generic.IList<ConversionItem>)Ui.Call(main, "PrepareItems", false);
					Assert.Equal("three_iPod-x.mp4", Path.GetFileName(items[0].OutFileName));
				}
			});
		}
	}
}
