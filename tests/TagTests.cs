/*
 * Checks tags in both directions. Values typed in the tags dialog end up in the MP3 a conversion
 * writes, and tags already in an MP3 are read into the row's info when it is added. TagLib reads
 * the written file back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class TagTests
	{
		[Fact]
		public void TagsFromTheTagsFormAreWrittenIntoTheMp3Output()
		{
			string video = Media.Video("three.mp4", 3, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string folder = Ui.Field<TextBox>(main, "txtOutputFolder").Text;
					// Category 1 gives an MP3 output, expected as three.mp3 in the output folder.
					Ui.Field<ComboBox>(main, "cmbPresetCategory").SelectedIndex = 1;
					main.AddFileToList(video);
					Ui.Field<ListView>(main, "listView").Items[0].Selected = true;
					Ui.OnModal(dialog =>
					{
						// The boxes are filled by their order among the dialog's controls: title,
						// artist, album, year, then track.
						TextBox[] fields = dialog.Controls.OfType<TextBox>().ToArray();
						fields[0].Text = "A Title";
						fields[1].Text = "An Artist";
						fields[2].Text = "An Album";
						fields[3].Text = "2024";
						fields[4].Text = "7";
						// The dialog's one check box is set, and the output is then expected to
						// hold exactly one front cover picture.
						dialog.Controls.OfType<CheckBox>().Single().Checked = true;
						dialog.AcceptButton.PerformClick();
					});
					Ui.Call(main, "btnTags_Click", null, EventArgs.Empty);
					Ui.Convert(main);

					using (TagLib.File mp3 = TagLib.File.Create(Path.Combine(folder, "three.mp3")))
					{
						TagLib.Id3v2.Tag tag = (TagLib.Id3v2.Tag)mp3.GetTag(TagLib.TagTypes.Id3v2);
						Assert.Equal(3, tag.Version);
						Assert.Equal("A Title", tag.Title);
						Assert.Equal("An Artist", tag.FirstPerformer);
						Assert.Equal("An Album", tag.Album);
						Assert.Equal(2024u, tag.Year);
						Assert.Equal(7u, tag.Track);
						Assert.Equal(TagLib.PictureType.FrontCover, tag.Pictures.Single().Type);
					}
				}
			});
		}

		[Fact]
		public void ATaggedMp3AddedToTheListBringsItsTags()
		{
			// ffmpeg writes ID3v2.3 tags, and the date 1999 comes back as the year text and the
			// track as the number 4.
			string mp3 = Media.Make("tagged.mp3", "-f lavfi -i sine=duration=2 -id3v2_version 3 -metadata title=Song -metadata artist=Singer -metadata album=Record -metadata date=1999 -metadata track=4 -c:a libmp3lame");
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					main.AddFileToList(mp3);
					ConversionInfo info = (ConversionInfo)((ConversionItem)Ui.Field<ListView>(main, "listView").Items[0].Tag).Info;
					Assert.Equal(new[] { "Song", "Singer", "Record", "1999" }, new[] { info.TagTitle, info.TagArtist, info.TagAlbum, info.TagYear });
					Assert.Equal(4, info.TagTrack);
				}
			});
		}
	}
}
