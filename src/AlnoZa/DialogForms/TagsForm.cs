using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.DialogForms
{
	/// <summary>
	/// Edits the tags of the selected items: the fields show the first item's values; on OK a
	/// field the user changed is given to every item (all fields when there is one item).
	/// </summary>
	public class TagsForm : LocalizableForm
	{
		private readonly ILogWriter log;
		/// <summary>
		/// The fields run Title, Artist, Album, Year, Track, Genre, Comment. Values, SetCulture and
		/// the assignments in ShowModal all use this order.
		/// </summary>
		private readonly Label[] labels = new Label[7];
		private readonly TextBox[] fields = new TextBox[7];
		private readonly CheckBox chkArtwork = new CheckBox();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public TagsForm(ILogWriter log)
		{
			this.log = log;
			DialogLayout.Init(this, 360, 280, btnOK, btnCancel);
			for (int i = 0; i < fields.Length; i++)
			{
				labels[i] = new Label();
				labels[i].SetBounds(12, 15 + i * 28, 90, 20);
				fields[i] = new TextBox();
				fields[i].SetBounds(110, 12 + i * 28, 238, 20);
				Controls.Add(labels[i]);
				Controls.Add(fields[i]);
			}
			chkArtwork.SetBounds(110, 208, 238, 22);
			Controls.Add(chkArtwork);
			SetCulture(null);
		}

		public override void SetCulture(string culture)
		{
			Text = CommonData.Tags;
			string[] names = { CommonData.TagTitle, CommonData.TagArtist, CommonData.TagAlbum, CommonData.TagYear, CommonData.TagTrack, CommonData.TagGenre, CommonData.TagComment };
			for (int i = 0; i < labels.Length; i++) labels[i].Text = names[i];
			chkArtwork.Text = CommonData.TagArtwork;
			btnOK.Text = CommonData.OK;
			btnCancel.Text = CommonData.Cancel;
		}

		/// <summary>
		/// True when the user confirmed the tags, which are then in each item's ConversionInfo.
		/// </summary>
		public bool ShowModal(Form owner, IList<ConversionItem> items)
		{
			if (items.Count == 0)
			{
				return false;
			}
			string[] shown = Values((ConversionInfo)items[0].Info);
			for (int i = 0; i < fields.Length; i++) fields[i].Text = shown[i];
			chkArtwork.Checked = ((ConversionInfo)items[0].Info).TagArtWork;
			// This is the checkbox state as shown, so a change can be detected when there are
			// several items.
			bool artwork = chkArtwork.Checked;

			if (ShowDialog(owner) != DialogResult.OK)
			{
				return false;
			}
			foreach (ConversionItem item in items)
			{
				ConversionInfo info = (ConversionInfo)item.Info;
				string[] values = Values(info);
				for (int i = 0; i < fields.Length; i++)
				{
					// With several items, only the fields changed from the first item's values are
					// applied. For example, editing just Album gives every item that album while
					// each keeps its own title.
					if (items.Count == 1 || fields[i].Text != shown[i]) values[i] = fields[i].Text;
				}
				info.TagTitle = values[0];
				info.TagArtist = values[1];
				info.TagAlbum = values[2];
				info.TagYear = values[3];
				int track;
				// Text that is not a number, including an empty field, stores track 0, which
				// Values shows as empty.
				info.TagTrack = int.TryParse(values[4], out track) ? track : 0;
				info.TagGenre = values[5];
				info.TagComment = values[6];
				if (items.Count == 1 || chkArtwork.Checked != artwork) info.TagArtWork = chkArtwork.Checked;
			}
			log.Debug("TagsForm: tags set for " + items.Count + " file(s)");
			return true;
		}

		private static string[] Values(ConversionInfo info)
		{
			// Nulls show as "" and track 0 shows as empty. An untouched field then compares equal
			// to what was shown and is not counted as a change.
			return new[] { info.TagTitle ?? "", info.TagArtist ?? "", info.TagAlbum ?? "", info.TagYear ?? "", info.TagTrack == 0 ? "" : info.TagTrack.ToString(), info.TagGenre ?? "", info.TagComment ?? "" };
		}
	}
}
