/*
 * Dialog that edits the output-name pattern and builds names from it. The constructor loads the
 * saved pattern, and typing in the box updates a live example. Showing the form puts the stored
 * pattern into the box. Closing with OK stores the edited text, but only if it contains {name}.
 * GetName always formats with the stored pattern, never with unsaved text in the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.DialogForms
{
	/// <summary>
	/// Chooses the pattern of output file names: {name} is the source file's name, {suffix} the
	/// suffix the dialog is given and {date} today's date. The pattern is kept in the registry key
	/// it is given.
	/// </summary>
	public class NameFormatForm : LocalizableForm
	{
		private const string NameFormat_RN = "NameFormat";

		private readonly string suffix;
		private readonly Regedit registry;
		private readonly Label lblPattern = new Label();
		private readonly TextBox txtPattern = new TextBox();
		private readonly Label lblExample = new Label();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();
		private string pattern;

		public NameFormatForm(string suffix, string regKey, bool appendSuffix)
		{
			this.suffix = suffix;
			registry = new Regedit(Regedit.HKEY.CURRENT_USER, regKey, true);
			// Without a stored value, the starting pattern is "{name}{suffix}" when appendSuffix
			// is set, otherwise "{name}".
			pattern = registry.GetValue(NameFormat_RN, appendSuffix ? "{name}{suffix}" : "{name}");

			DialogLayout.Init(this, 360, 130, btnOK, btnCancel);
			lblPattern.SetBounds(12, 12, 336, 18);
			txtPattern.SetBounds(12, 32, 336, 20);
			lblExample.SetBounds(12, 60, 336, 18);
			// The example uses the sample base name "video" and appends Extension.
			txtPattern.TextChanged += (s, e) => lblExample.Text = Format(txtPattern.Text, "video", true);
			Controls.AddRange(new Control[] { lblPattern, txtPattern, lblExample });
			SetCulture(null);
		}

		/// <summary>
		/// Extension (with its dot) that GetName adds.
		/// </summary>
		public string Extension { get; set; }

		public string GetName(string baseName, bool addExtension)
		{
			return Format(pattern, baseName, addExtension);
		}

		public override void SetCulture(string culture)
		{
			Text = CommonData.NameFormat;
			lblPattern.Text = CommonData.NameFormatPattern;
			btnOK.Text = CommonData.OK;
			btnCancel.Text = CommonData.Cancel;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Setting the text raises TextChanged, which fills the example line when the form
			// first appears.
			txtPattern.Text = pattern;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// A pattern without {name} is not saved, so the previous one stays in use.
			if (DialogResult == DialogResult.OK && txtPattern.Text.Contains("{name}"))
			{
				pattern = txtPattern.Text;
				registry.SetValueSafe(NameFormat_RN, pattern);
			}
		}

		private string Format(string format, string baseName, bool addExtension)
		{
			// For pattern "{name}{suffix}", base name "clip", suffix "_hd" and Extension ".mp4",
			// the result is "clip_hd.mp4".
			return format.Replace("{name}", baseName).Replace("{suffix}", suffix).Replace("{date}", DateTime.Now.ToString("yyyy-MM-dd")) +
				(addExtension ? Extension : "");
		}
	}
}
