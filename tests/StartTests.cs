/*
 * Checks the state at start: the categories and presets shown, compared with the shipped presets
 * file, the log keeping records of earlier runs, and the chosen category and preset surviving
 * restarts.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AlnoZa.Controls;
using AlnoZa.Presets;
using AlnoZa.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowListsTheShippedPresets()
		{
			XElement shipped = XElement.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Presets", "Presets.xml"));
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					ComboBox categories = Ui.Field<ComboBox>(main, "cmbPresetCategory");
					DoubleCombo presets = Ui.Field<DoubleCombo>(main, "cmbPreset");
					// The categories must match the file's category elements in order, and the
					// selected one must match its default attribute.
					Assert.Equal(shipped.Elements("category").Select(c => (string)c.Attribute("name")), categories.Items.Cast<string>());
					Assert.Equal((string)shipped.Attribute("default"), categories.SelectedItem);
					XElement category = shipped.Elements("category").First(c => (string)c.Attribute("name") == (string)categories.SelectedItem);
					// The selected category's presets, read through each item's Object, in the
					// same order as the file lists them.
					Assert.Equal(category.Elements("preset").Select(p => (string)p.Attribute("name")),
						presets.Items.Cast<CustomListItem<CustomListItemRow>>().Select(i => ((Preset)i.Object).Name));
					Assert.Equal(0, presets.SelectedIndex);
					Assert.Equal(-1, presets.FindString("No such preset"));
					// a combo's disposal leaves the default font it started with to the others
					new DoubleCombo().Dispose();
					TextRenderer.MeasureText("x", Control.DefaultFont);
				}
			});
		}

		[Fact]
		public void TheLogKeepsTheRecordsOfEarlierRuns()
		{
			string path = Path.Combine(Path.GetTempPath(), "FreeVideoToApp.Tests.runs.log");
			File.WriteAllText(path, "an earlier run's record\n");
			// Released first, so Init opens this file rather than the log set by earlier tests. It
			// is released again before the file is read.
			AlnoZa.SimpleLogger.Log.Release();
			AlnoZa.SimpleLogger.Log.Init(path);
			AlnoZa.SimpleLogger.Log.Instance().Info("this run");
			AlnoZa.SimpleLogger.Log.Release();
			Assert.StartsWith("an earlier run's record", File.ReadAllText(path));
		}

		[Fact]
		public void ARestartRestoresTheChosenCategoryAndPreset()
		{
			Ui.Run(() =>
			{
				using (Main main = Ui.NewMain())
				{
					// Each window is closed before the next opens with user data kept, so the
					// second sees preset index 1 and the third sees category index 2.
					Ui.Field<DoubleCombo>(main, "cmbPreset").SelectedIndex = 1;
					main.Close();
				}
				using (Main main = Ui.NewMain(true))
				{
					Assert.Equal(1, Ui.Field<DoubleCombo>(main, "cmbPreset").SelectedIndex);
					Ui.Field<ComboBox>(main, "cmbPresetCategory").SelectedIndex = 2;
					main.Close();
				}
				using (Main main = Ui.NewMain(true))
				{
					Assert.Equal(2, Ui.Field<ComboBox>(main, "cmbPresetCategory").SelectedIndex);
				}
			});
		}
	}
}
