/*
 * Builds a fixed-layout dialog of labelled fields for one preset and edits presets of a copy of
 * the collection, which Init makes and GetPresetCollection returns. Init must run before
 * ShowModal. ShowModal reads the format, codec and extension lists and the extender from the
 * props, fills both format lists, shows the edited preset and runs the dialog. Show copies a
 * preset into the fields and Keep copies the fields back into that same preset object. New keeps
 * the shown preset, then clones it and shows the clone. On OK, any preset category missing from
 * the copy's categories is added to them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using Defs = AlnoZa.AppFxApi.Defs;
using AlnoZa.DialogForms;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.PresetEditor
{
	/// <summary>
	/// Edits a preset of a copy of the collection, or adds new ones (New copies the preset shown),
	/// and hands the copy back on OK. The app extender it is given is told of the form's load, its
	/// language, the preset shown and each preset's category, and says whether the format takes
	/// tags; the controls it reads are m_cmbCategories, m_btnDone, m_chkTags and
	/// m_lblPleaseSelectCategory of the form named "CategoriesForm".
	/// </summary>
	public class PresetEditorForm : LocalizableForm, IPresetEditor
	{
		/// <summary>
		/// Index 2 of the labels array, so it captions the category field. Its Name, like those of
		/// the next three controls, is set explicitly; the other controls have no Name.
		/// </summary>
		private readonly Label m_lblPleaseSelectCategory = new Label { Name = "m_lblPleaseSelectCategory" };
		private readonly ComboBox m_cmbCategories = new ComboBox { Name = "m_cmbCategories" };
		/// <summary>
		/// With AutoCheck off a click does not toggle the box; the form itself sets Checked only in
		/// ShowTaggable, from the extender's answer.
		/// </summary>
		private readonly CheckBox m_chkTags = new CheckBox { Name = "m_chkTags", AutoCheck = false };
		private readonly Button m_btnDone = new Button { Name = "m_btnDone" };
		private readonly Button btnCancel = new Button();
		private readonly Button btnNew = new Button();
		private readonly TextBox txtName = new TextBox(), txtDescription = new TextBox(), txtExtension = new TextBox();
		private readonly ComboBox cmbVideoFormat = new ComboBox(), cmbAudioFormat = new ComboBox();
		private readonly Label lblCodec = new Label();
		/// <summary>
		/// The maxima bound what Show can load, since NumericUpDown.Value outside Minimum (0 by
		/// default) to Maximum throws ArgumentOutOfRangeException. For example, a preset with a
		/// width of 8000 or a negative bitrate makes Show throw.
		/// </summary>
		private readonly NumericUpDown numWidth = Number(4096), numHeight = Number(4096), numFrameRate = Number(120), numVideoBitrate = Number(50000000),
			numAudioBitrate = Number(640000), numSampleRate = Number(192000), numChannels = Number(8);
		/// <summary>
		/// One label per field, at the same index as the constructor's fields array and
		/// SetCulture's names array; all three hold 14 entries.
		/// </summary>
		private readonly Label[] labels = new Label[14];
		/// <summary>
		/// Used only to find the edited preset's position; all showing and changing happens on
		/// collection.
		/// </summary>
		private PresetCollection original;
		private PresetCollection collection;
		private Preset preset;
		/// <summary>
		/// Keyed by video format id; the codec text and the container name for that format.
		/// </summary>
		private IDictionary<int, string> codecs;
		private IDictionary<int, string> extensions;
		/// <summary>
		/// Null when the props have none; every use goes through Action or ShowTaggable, which
		/// check for null.
		/// </summary>
		private IAppExtender extender;

		public PresetEditorForm()
		{
			Name = "CategoriesForm";
			DialogLayout.Init(this, 420, 476, m_btnDone, btnCancel);
			numFrameRate.DecimalPlaces = 3;
			cmbVideoFormat.DropDownStyle = cmbAudioFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			// The order here fixes each row, and must match SetCulture's names; index 2 is the
			// category row.
			Control[] fields = { txtName, txtDescription, m_cmbCategories, txtExtension, cmbVideoFormat, lblCodec, numWidth, numHeight, numFrameRate,
				numVideoBitrate, cmbAudioFormat, numAudioBitrate, numSampleRate, numChannels };
			for (int i = 0; i < fields.Length; i++)
			{
				labels[i] = i == 2 ? m_lblPleaseSelectCategory : new Label();
				// Row i sits at y = 12 + 28·i, with its label 3 pixels lower; the last row (i =
				// 13) is at 376 and ends at 396.
				labels[i].SetBounds(12, 15 + i * 28, 130, 20);
				fields[i].SetBounds(150, 12 + i * 28, 258, 20);
				Controls.Add(labels[i]);
				Controls.Add(fields[i]);
			}
			// Placed just below the last row, which ends at 396.
			m_chkTags.SetBounds(12, 404, 396, 22);
			btnNew.SetBounds(12, 436, 100, 28);
			Controls.AddRange(new Control[] { m_chkTags, btnNew });
			// Also fires when Show selects a format, which is why Show sets the extension after
			// the format.
			cmbVideoFormat.SelectedIndexChanged += (s, e) => VideoFormatChanged();
			btnNew.Click += (s, e) => AddNewPreset();
			// The argument is not read. Here extender is still null, so no ActLocalize is sent.
			SetCulture(null);
		}

		public string FormatList_PN { get { return "PresetEditor.FormatList"; } }

		public string CodecList_PN { get { return "PresetEditor.CodecList"; } }

		public string AppExtender_PN { get { return "PresetEditor.AppExtender"; } }

		public string VideoExtensioList_PN { get { return "PresetEditor.VideoExtensionList"; } }

		/// <summary>
		/// Each call replaces the copy, so edits not taken with GetPresetCollection before another
		/// Init are dropped.
		/// </summary>
		public void Init(PresetCollection presets)
		{
			original = presets;
			collection = presets.Copy();
		}

		/// <summary>
		/// Returns the edited copy itself, not a new copy.
		/// </summary>
		public PresetCollection GetPresetCollection()
		{
			return collection;
		}

		public void SetIcon(Icon icon)
		{
			Icon = icon;
		}

		public bool ShowModal(Form owner, PropsProvider props, Preset edited)
		{
			codecs = props.Get<IDictionary<int, string>>(CodecList_PN, new Dictionary<int, string>());
			extensions = props.Get<IDictionary<int, string>>(VideoExtensioList_PN, new Dictionary<int, string>());
			extender = props.Get<IAppExtender>(AppExtender_PN, null);

			cmbVideoFormat.Items.Clear();
			// The -1 entry comes first: a preset with VideoFormat -1 selects it, and Selected maps
			// it back to -1.
			cmbVideoFormat.Items.Add(new CustomListItem<CustomListItemRow>(-1, new[] { new CustomListItemRow(CommonData.None) }));
			foreach (KeyValuePair<int, string> format in props.Get<IDictionary<int, string>>(FormatList_PN, new Dictionary<int, string>()))
			{
				cmbVideoFormat.Items.Add(new CustomListItem<CustomListItemRow>(format.Key, new[] { new CustomListItemRow(format.Value) }));
			}
			cmbAudioFormat.Items.Clear();
			// Ids are cast to int so they compare with Preset.AudioFormat; NONE shows the None
			// text, every other id its enum name.
			foreach (AudioDefs.AudioFormat.ID format in Enum.GetValues(typeof(AudioDefs.AudioFormat.ID)))
			{
				cmbAudioFormat.Items.Add(new CustomListItem<CustomListItemRow>((int)format, new[] { new CustomListItemRow(format == AudioDefs.AudioFormat.ID.NONE ? CommonData.None : format.ToString()) }));
			}

			// IndexOf compares by reference, since Preset does not override Equals. The copy holds
			// clones at the same positions, so the index picks the edited preset's clone. A preset
			// not in the original is cloned and appended; for example, with 5 presets it lands at
			// index 5.
			int index = original.Presets.IndexOf(edited);
			if (index < 0)
			{
				index = collection.Presets.Count;
				collection.Presets.Add(edited.Clone());
			}
			// Load is reported before any field is filled, and the tags state is asked for only
			// once Show has filled them.
			Action(Defs.ACT.ActFormLoad, null, null);
			Show(collection.Presets[index]);
			Action(Defs.ACT.ActSetTagsEnableState, null, null);

			if (ShowDialog(owner) != DialogResult.OK)
			{
				return false;
			}
			// Only the shown preset is written here; presets left with New were written by its
			// Keep.
			Keep();
			foreach (Preset p in collection.Presets)
			{
				// The extender hears of every preset's category before it joins the list, in
				// preset order; an empty category text is added too.
				Action(Defs.ACT.ActCheckPresetCategory, p, p.Category);
				if (!collection.Categories.Contains(p.Category)) collection.Categories.Add(p.Category);
			}
			return true;
		}

		public override void SetCulture(string culture)
		{
			Text = CommonData.EditPresets;
			string[] names = { CommonData.PresetName, CommonData.PresetDescription, CommonData.PresetCategory, CommonData.PresetExtension, CommonData.VideoFormat,
				CommonData.VideoCodec, CommonData.VideoWidth, CommonData.VideoHeight, CommonData.VideoFrameRate, CommonData.VideoBitrate, CommonData.AudioFormat,
				CommonData.AudioBitrate, CommonData.AudioSampleRate, CommonData.AudioChannels };
			for (int i = 0; i < names.Length; i++) labels[i].Text = names[i];
			m_chkTags.Text = CommonData.TaggableFormat;
			btnNew.Text = CommonData.NewPreset;
			m_btnDone.Text = CommonData.OK;
			btnCancel.Text = CommonData.Cancel;
			// Sent last, after the form's own texts are set.
			Action(Defs.ACT.ActLocalize, null, null);
		}

		private void Show(Preset shown)
		{
			preset = shown;
			// before the category text, whose change has the extender check the preset's format
			Action(Defs.ACT.ActPresetSelected, preset, null);
			// Rebuilt on every Show from the collection only, so a category typed for another
			// preset in this session is listed only after OK adds it.
			m_cmbCategories.Items.Clear();
			foreach (string category in collection.Categories) m_cmbCategories.Items.Add(category);
			txtName.Text = preset.Name;
			txtDescription.Text = preset.Description;
			// The category combo keeps the default DropDown style, so a text not in the list stays
			// as typed text.
			m_cmbCategories.Text = preset.Category;
			// Must come before the extension: the format change fills txtExtension from the list,
			// and the next line then restores the preset's own extension.
			Select(cmbVideoFormat, preset.VideoFormat);
			txtExtension.Text = preset.Extension;
			numWidth.Value = preset.VideoWidth;
			numHeight.Value = preset.VideoHeight;
			numFrameRate.Value = (decimal)preset.VideoFrameRate;
			numVideoBitrate.Value = preset.VideoBitrate;
			Select(cmbAudioFormat, preset.AudioFormat);
			numAudioBitrate.Value = preset.AudioBitrate;
			numSampleRate.Value = preset.AudioSampleRate;
			numChannels.Value = preset.AudioChannels;
			// Runs after the extender heard ActPresetSelected and the category change, so its
			// answer fits this preset.
			ShowTaggable();
		}

		/// <summary>
		/// Puts the fields into the preset shown.
		/// </summary>
		private void Keep()
		{
			preset.Name = txtName.Text;
			preset.Description = txtDescription.Text;
			preset.Category = m_cmbCategories.Text;
			preset.Extension = txtExtension.Text;
			// A format id missing from the list leaves Select at -1, so -1 is written back here.
			preset.VideoFormat = Selected(cmbVideoFormat);
			preset.VideoWidth = (int)numWidth.Value;
			preset.VideoHeight = (int)numHeight.Value;
			preset.VideoFrameRate = (double)numFrameRate.Value;
			preset.VideoBitrate = (int)numVideoBitrate.Value;
			preset.AudioFormat = Selected(cmbAudioFormat);
			preset.AudioBitrate = (int)numAudioBitrate.Value;
			preset.AudioSampleRate = (int)numSampleRate.Value;
			preset.AudioChannels = (int)numChannels.Value;
		}

		private void AddNewPreset()
		{
			// Keeping first stops the shown preset's edits from being lost when the clone replaces
			// it. The clone copies every field, including the category, and only the name changes.
			Keep();
			Preset added = preset.Clone();
			added.Name = CommonData.NewPreset;
			collection.Presets.Add(added);
			Show(added);
		}

		private void VideoFormatChanged()
		{
			int format = Selected(cmbVideoFormat);
			string codec, container;
			// Empty text when the format has no codec entry, including -1.
			lblCodec.Text = codecs != null && codecs.TryGetValue(format, out codec) ? codec : "";
			// The extension changes only when the format has a non-empty container: "MP4" gives
			// ".mp4". Otherwise the typed extension stays.
			if (extensions != null && extensions.TryGetValue(format, out container) && container != "")
			{
				txtExtension.Text = "." + container.ToLowerInvariant();
			}
		}

		private void ShowTaggable()
		{
			m_chkTags.Visible = extender != null;
			// true.Equals(object) is false for null or any non-bool answer, so only a boxed true
			// checks the box.
			m_chkTags.Checked = extender != null && true.Equals(extender.Get("TaggableFormatIsSelected"));
		}

		private void Action(Defs.ACT action, object obj1, object obj2)
		{
			// The form passes itself, so the extender can reach its controls.
			if (extender != null) extender.DoAction(action, this, obj1, obj2);
		}

		private static NumericUpDown Number(int maximum)
		{
			return new NumericUpDown { Maximum = maximum };
		}

		private static void Select(ComboBox combo, int value)
		{
			// Cleared first and searched without breaking early, so with no match the selection
			// stays -1, and with duplicate ids the last match wins.
			combo.SelectedIndex = -1;
			for (int i = 0; i < combo.Items.Count; i++)
			{
				if ((int)((CustomListItem<CustomListItemRow>)combo.Items[i]).Object == value) combo.SelectedIndex = i;
			}
		}

		private static int Selected(ComboBox combo)
		{
			return combo.SelectedItem == null ? -1 : (int)((CustomListItem<CustomListItemRow>)combo.SelectedItem).Object;
		}
	}
}
