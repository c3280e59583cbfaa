/*
 * End-to-end tests of the conversion window. Each test builds a Main form inside Ui.Run, adds
 * media files to its list, runs a conversion with Ui.Convert, and checks the files written to the
 * form's output folder. They also check the converter's per-file errors, its completion event and
 * the last result line.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.AVConverterApi;
using AlnoZa.Controls;
using AlnoZa.Resources;
using AlnoZa.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class ConvertTests
	{
		/// <summary>
		/// The folder is read from the form before converting, so each test checks its outputs in
		/// whatever folder the form starts with.
		/// </summary>
		private static string OutputFolder(Main main)
		{
			return Ui.Field<TextBox>(main, "txtOutputFolder").Text;
		}

		[Fact]
		public void TheSelectedPresetGivesOutputOfItsFormatAndSize()
		{
			string video = Media.Video("three.mp4", 3, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string folder = OutputFolder(main);
					main.AddFileToList(video);
					string[] lines = Ui.Convert(main);
					Assert.Equal(CommonData.ConversionCompleteSuccessful, lines.Last());
					string probe = Probe.Read(Path.Combine(folder, "three.mp4"));
					// With no preset chosen, the output must be H.264 video at 640x360 with AAC
					// audio, keeping the input's base name with an .mp4 extension.
					Assert.Contains("codec_name=h264|width=640|height=360", probe);
					Assert.Contains("codec_name=aac", probe);
				}
			});
		}

		[Fact]
		public void EachRunOfASessionListsItsFile()
		{
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					main.AddFileToList(video);
					// The same list is converted three times, and each run's result lines must
					// name the file exactly once, so lines from earlier runs must not carry over.
					for (int run = 0; run < 3; run++)
					{
						// the second summary is closed with its close box
						Assert.Single(Ui.Convert(main, null, run == 1), line => line == video);
					}
					// nothing of the runs keeps working once they are done
					TimeSpan cpu = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
					// After the runs, CPU time used over one second of pumping must stay within
					// 500 ms, which a busy loop or timer left by a finished run would exceed.
					Ui.Pump(1000);
					Assert.InRange((System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime - cpu).TotalMilliseconds, 0, 500);
				}
			});
		}

		[Fact]
		public void AFailingFileIsCountedAndTheNextStillConverts()
		{
			string broken = Path.Combine(Media.Dir, "broken.mp4");
			File.Copy(Media.Video("three.mp4", 3, 1), broken, true);
			string video = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string folder = OutputFolder(main);
					main.AddFileToList(broken);
					main.AddFileToList(video);
					// The file is overwritten only after it is in the list, so adding it succeeds
					// and the failure comes during conversion.
					File.WriteAllText(broken, "garbage now");
					string[] lines = Ui.Convert(main);
					IAVConverter converter = Ui.Field<IAVConverter>(main, "avConverter");
					// ErrorInfos follows list order: the broken first item has an error entry and
					// the second has none.
					Assert.NotNull(converter.ErrorInfos[0]);
					Assert.Null(converter.ErrorInfos[1]);
					Assert.True(File.Exists(Path.Combine(folder, "one.mp4")));
					Assert.Equal(CommonData.SomeFilesWereNotProcessed, lines.Last());
				}
			});
		}

		[Fact]
		public void StopCancelsTheRunAndItEndsCancelled()
		{
			// A 60-second 640x480 clip with a tone, so the first conversion is still going when
			// Stop is clicked two seconds in.
			string longVideo = Media.Make("long.mp4", "-f lavfi -i testsrc=size=640x480:rate=25:duration=60 -f lavfi -i sine=duration=60 -c:v libx264 -preset ultrafast -c:a aac");
			string second = Media.Video("one.mp4", 1, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string folder = OutputFolder(main);
					main.AddFileToList(longVideo);
					main.AddFileToList(second);
					RunWorkerCompletedEventArgs completed = null;
					DateTime started = DateTime.Now;
					Ui.Field<IAVConverter>(main, "avConverter").completedEvent += (s, e) => completed = e;
					Ui.Convert(main, progress =>
					{
						// Once two seconds have passed since the start, the Stop button of the
						// window passed in is clicked; this can happen on more than one call.
						if (DateTime.Now > started.AddSeconds(2)) Ui.Field<Button>(progress, "btnStop").PerformClick();
					});
					Assert.True(completed.Cancelled);
					// Stopping during the first file also skips the second, so one.mp4 is never
					// written.
					Assert.False(File.Exists(Path.Combine(folder, "one.mp4")));
				}
			});
		}

		[Fact]
		public void ATrimmedItemConvertsOnlyItsInterval()
		{
			// The input is .mkv, yet the output is checked as five.mp4, so the output extension
			// follows the preset rather than the input.
			string video = Media.Video("five.mkv", 5, 1);
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					string folder = OutputFolder(main);
					main.AddFileToList(video);
					// The first list item's Tag holds the ConversionItem whose Info carries the
					// trim settings. Trimming from second 1 to second 3 should give about 2
					// seconds, and the 1.9 to 2.2 range allows for frame and packet rounding.
					ConversionInfo info = (ConversionInfo)((ConversionItem)Ui.Field<ListView>(main, "listView").Items[0].Tag).Info;
					info.Trim = true;
					info.trim_StartPos = 1;
					info.trim_EndPos = 3;
					Ui.Convert(main);
					Assert.InRange(Probe.Duration(Path.Combine(folder, "five.mp4")), 1.9, 2.2);
				}
			});
		}
	}
}
