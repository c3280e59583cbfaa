using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.DialogForms
{
	/// <summary>
	/// Options dialog of the family: language, theme and the update check. ShowModal reads the
	/// values from the props and, on OK, writes them back and raises CultureChanged and
	/// AppThemeChanged for a changed language or theme.
	/// </summary>
	public class OptionsFormBase : LocalizableForm
	{
		/// <summary>
		/// The property names are the keys under which the options are read from and written to the
		/// PropsProvider.
		/// </summary>
		public static readonly string CurrentTheme_PN = "CurrentTheme";
		public static readonly string AvailableThemes_PN = "AvailableThemes";
		public static readonly string CurrentCulture_PN = "CurrentCulture";

		public delegate void AppThemeChangedHandler(string theme);

		public event LocaleUtils.CurrentCultureChangedHandler CultureChanged;
		public event AppThemeChangedHandler AppThemeChanged;
		public event EventHandler<EventArgs> CheckUpdatesClicked;

		protected readonly Label lblLanguage = new Label();
		protected readonly ComboBox cmbLanguage = new ComboBox();
		protected readonly Label lblTheme = new Label();
		protected readonly ComboBox cmbTheme = new ComboBox();
		protected readonly Button btnCheckUpdates = new Button();
		protected readonly Button btnOK = new Button();
		protected readonly Button btnCancel = new Button();
		/// <summary>
		/// This list runs parallel to cmbLanguage's items: item i is cultures[i], and ShowModal
		/// relies on that. Both must be filled in the same order.
		/// </summary>
		private readonly List<string> cultures = new List<string>();

		public OptionsFormBase()
		{
			DialogLayout.Init(this, 360, 200, btnOK, btnCancel);
			lblLanguage.SetBounds(12, 15, 100, 20);
			cmbLanguage.SetBounds(120, 12, 228, 21);
			lblTheme.SetBounds(12, 45, 100, 20);
			cmbTheme.SetBounds(120, 42, 228, 21);
			cmbLanguage.DropDownStyle = cmbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
			btnCheckUpdates.SetBounds(12, 160, 130, 28);
			btnCheckUpdates.Click += (s, e) => { if (CheckUpdatesClicked != null) CheckUpdatesClicked(this, EventArgs.Empty); };
			Controls.AddRange(new Control[] { lblLanguage, cmbLanguage, lblTheme, cmbTheme, btnCheckUpdates });

			// The neutral language, and each culture whose resources ship beside the program.
			cultures.Add("en");
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string satellite = typeof(OptionsFormBase).Assembly.GetName().Name + ".resources.dll";
			// Each folder follows the satellite layout that ResourceManager probes,
			// "<culture>\<assembly>.resources.dll". Every folder name must be a culture name,
			// because ShowModal builds a CultureInfo from it.
			foreach (string dir in Directory.GetDirectories(folder))
			{
				if (File.Exists(Path.Combine(dir, satellite))) cultures.Add(Path.GetFileName(dir));
			}
			// This sets the texts from the current UI culture; the argument is not read.
			SetCulture(null);
		}

		public override void SetCulture(string culture)
		{
			Text = CommonData.Options;
			lblLanguage.Text = CommonData.Language;
			lblTheme.Text = CommonData.Theme;
			btnCheckUpdates.Text = CommonData.CheckForUpdates;
			btnOK.Text = CommonData.OK;
			btnCancel.Text = CommonData.Cancel;
		}

		public DialogResult ShowModal(PropsProvider props)
		{
			string culture = props.Get<string>(CurrentCulture_PN, "");
			cmbLanguage.Items.Clear();
			foreach (string name in cultures)
			{
				cmbLanguage.Items.Add(new CultureInfo(name).NativeName);
				// This is a prefix match, so a stored "de-DE" selects "de". The last matching
				// entry wins, and an empty stored culture selects nothing.
				if (culture.StartsWith(name, StringComparison.OrdinalIgnoreCase)) cmbLanguage.SelectedIndex = cmbLanguage.Items.Count - 1;
			}

			string theme = props.Get<string>(CurrentTheme_PN, "");
			cmbTheme.Items.Clear();
			foreach (string name in props.Get<List<string>>(AvailableThemes_PN, new List<string>()))
			{
				cmbTheme.Items.Add(name);
			}
			cmbTheme.SelectedItem = theme;
			// This runs after the base fields are filled and before the dialog shows, so
			// subclasses fill their own controls here.
			LoadOptions(props);

			DialogResult result = ShowDialog(Owner);
			if (result == DialogResult.OK)
			{
				// Subclass options are saved before the theme and culture are written, so they are
				// already stored when the change handlers run.
				SaveOptions(props);
				// If no theme is selected, for instance because the stored theme is not among the
				// available ones, the stored theme is kept.
				if (cmbTheme.SelectedItem != null && (string)cmbTheme.SelectedItem != theme)
				{
					props.Set(CurrentTheme_PN, cmbTheme.SelectedItem);
					if (AppThemeChanged != null) AppThemeChanged((string)cmbTheme.SelectedItem);
				}
				// If no language is selected, the stored culture is kept, and the test below
				// treats it as unchanged.
				string newCulture = cmbLanguage.SelectedIndex < 0 ? culture : cultures[cmbLanguage.SelectedIndex];
				// This is a prefix test. With "de-DE" stored, choosing "de" counts as no change,
				// so the stored specific culture is kept and CultureChanged is not raised.
				if (!culture.StartsWith(newCulture, StringComparison.OrdinalIgnoreCase))
				{
					props.Set(CurrentCulture_PN, newCulture);
					if (CultureChanged != null) CultureChanged(newCulture);
				}
			}
			return result;
		}

		protected virtual void LoadOptions(PropsProvider props)
		{
		}

		protected virtual void SaveOptions(PropsProvider props)
		{
		}
	}

	public class BrareniaOptionsForm : OptionsFormBase
	{
		/// <summary>
		/// The value is copied once, when the type is initialized; a later change to
		/// BrareniaMain.defaultThemeId is not seen here.
		/// </summary>
		public static string defaultThemeId = BrareniaMain.defaultThemeId;
	}

	/// <summary>
	/// Options of this program: besides language, theme and updates, the iTunes playlist of the
	/// converted files (only while iTunes is installed) and closing the program after a conversion.
	/// </summary>
	public class OptionsForm : BrareniaOptionsForm
	{
		public static readonly string SaveiTunesPlaylist_PN = "SaveiTunesPlaylist";
		public static readonly string ConvertShutdown_PN = "ConvertShutdown";
		public static readonly string ITunesInstalled_PN = "ITunesInstalled";

		private readonly CheckBox chkiTunesPlaylist = new CheckBox();
		private readonly CheckBox chkShutdown = new CheckBox();

		public OptionsForm(Form owner)
		{
			Owner = owner;
			chkiTunesPlaylist.SetBounds(12, 80, 336, 22);
			chkShutdown.SetBounds(12, 110, 336, 22);
			Controls.AddRange(new Control[] { chkiTunesPlaylist, chkShutdown });
		}

		public override void SetCulture(string culture)
		{
			base.SetCulture(culture);
			chkiTunesPlaylist.Text = CommonData.CreateITunesPlaylist;
			chkShutdown.Text = CommonData.CloseAfterConversion;
		}

		protected override void LoadOptions(PropsProvider props)
		{
			// Without iTunes the box is disabled, but its value is still loaded and saved back.
			chkiTunesPlaylist.Enabled = props.Get<bool>(ITunesInstalled_PN, false);
			// Both options are stored as 1 or 0. The playlist defaults to on, and closing after a
			// conversion defaults to off.
			chkiTunesPlaylist.Checked = props.Get<int>(SaveiTunesPlaylist_PN, 1) == 1;
			chkShutdown.Checked = props.Get<int>(ConvertShutdown_PN, 0) == 1;
		}

		protected override void SaveOptions(PropsProvider props)
		{
			props.Set(SaveiTunesPlaylist_PN, chkiTunesPlaylist.Checked ? 1 : 0);
			props.Set(ConvertShutdown_PN, chkShutdown.Checked ? 1 : 0);
		}
	}
}
