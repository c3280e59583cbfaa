using System;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.AVConverterApi;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.DialogForms
{
	public enum ProgressDisplayMode { ProgressSimple, ProgressDetailed, Completed }

	/// <summary>
	/// Progress window of a conversion: the lines of the files, the progress of the current file
	/// and of all files, and a stop button that calls the cancel delegate. In Completed mode it
	/// offers Close and Open folder.
	/// </summary>
	public class FormProgress : LocalizableForm, IProgressDlg
	{
		public enum CommonIcons { Info, Error }

		private readonly VoidDelegate cancel;
		private readonly ListView lines = new ListView();
		private readonly Label lblFile = new Label();
		private readonly ProgressBar barFile = new ProgressBar();
		private readonly Label lblTotal = new Label();
		private readonly ProgressBar barTotal = new ProgressBar();
		private readonly Button btnStop = new Button();
		private readonly Button btnOpenFolder = new Button();
		private ProgressDisplayMode displayMode;
		private string captionBase = "";
		private bool captionIsFormat;
		private string title = "";
		private string outputFolder;
		private volatile bool ready;

		public FormProgress(VoidDelegate cancel, Form owner)
		{
			this.cancel = cancel;
			Owner = owner;
			DialogLayout.Init(this, 460, 300, null, null);

			lines.SetBounds(12, 12, 436, 150);
			lines.View = View.Details;
			lines.HeaderStyle = ColumnHeaderStyle.None;
			lines.Columns.Add("", 410);
			lines.FullRowSelect = true;
			lblFile.SetBounds(12, 170, 436, 18);
			barFile.SetBounds(12, 190, 436, 18);
			lblTotal.SetBounds(12, 214, 436, 18);
			barTotal.SetBounds(12, 234, 436, 18);
			btnOpenFolder.SetBounds(232, 262, 105, 28);
			btnStop.SetBounds(343, 262, 105, 28);
			btnStop.Click += btnStop_Click;
			btnOpenFolder.Click += (s, e) => FileUtils.OpenDirectory(outputFolder);
			Controls.AddRange(new Control[] { lines, lblFile, barFile, lblTotal, barTotal, btnOpenFolder, btnStop });
			SetCulture(null);
			DisplayMode = ProgressDisplayMode.ProgressSimple;
		}

		public bool ShowProgressInCaption { get; set; }

		public bool Ready
		{
			get { return ready; }
		}

		public ProgressDisplayMode DisplayMode
		{
			get { return displayMode; }
			set
			{
				displayMode = value;
				bool completed = value == ProgressDisplayMode.Completed;
				lines.Visible = value != ProgressDisplayMode.ProgressSimple;
				lblFile.Visible = barFile.Visible = !completed;
				lblTotal.Visible = barTotal.Visible = value == ProgressDisplayMode.ProgressDetailed;
				btnOpenFolder.Visible = completed;
				lines.Height = completed ? 240 : 150;
				btnStop.Text = completed ? CommonData.Close : CommonData.Stop;
			}
		}

		public override void SetCulture(string culture)
		{
			lblFile.Text = CommonData.CurrentFileProgress;
			lblTotal.Text = CommonData.TotalProgress;
			btnOpenFolder.Text = CommonData.OpenFolder;
			btnStop.Text = displayMode == ProgressDisplayMode.Completed ? CommonData.Close : CommonData.Stop;
		}

		/// <summary>
		/// The caption; when isFormat is set, it is a format of {0} = total percent and {1} = the
		/// owner's title, shown while ShowProgressInCaption is set.
		/// </summary>
		public void SetCaptionBase(string captionBase, bool isFormat)
		{
			this.captionBase = captionBase;
			captionIsFormat = isFormat;
			UpdateCaption(0);
		}

		public void ShowProgressForm(string outputFolder)
		{
			this.outputFolder = outputFolder;
			title = Owner != null ? Owner.Text : "";
			UpdateCaption(0);
			if (!Visible)
			{
				ShowDialog(Owner);
			}
		}

		public void HideAndClear()
		{
			if (Modal)
			{
				// ends ShowDialog, which gives the owner back its input
				DialogResult = DialogResult.OK;
			}
			else
			{
				Hide();
			}
			lines.Items.Clear();
			barFile.Value = barTotal.Value = 0;
		}

		public void AddProcessString(string text, CommonIcons icon, Color color)
		{
			AddProcessString(new ProcessingString(text, color));
		}

		public void AddProcessString(ProcessingString line)
		{
			Post(() =>
			{
				string text = line.Text;
				Color color = line.Color;
				if (line.Kind == ProcessingString.StringKind.PROGRESS)
				{
					text = CommonData.Converting;
					color = GetColor(ProgressColorKind.Current);
				}
				else if (line.Kind == ProcessingString.StringKind.Success)
				{
					text = CommonData.ConversionCompleteSuccessful;
					color = GetColor(ProgressColorKind.PROC_DONE);
				}
				ListViewItem item = lines.Items.Add(text);
				item.ForeColor = color;
				item.Tag = line;
				item.EnsureVisible();
			});
		}

		public void RemoveLastProcessString()
		{
			Post(() =>
			{
				if (lines.Items.Count > 0) lines.Items.RemoveAt(lines.Items.Count - 1);
			});
		}

		public void SetProgress(int percent)
		{
			Post(() => barFile.Value = Math.Max(0, Math.Min(100, percent)));
		}

		public void SetTotalProgress(int percent)
		{
			Post(() =>
			{
				barTotal.Value = Math.Max(0, Math.Min(100, percent));
				UpdateCaption(barTotal.Value);
			});
		}

		public Color GetColor(ProgressColorKind kind)
		{
			switch (kind)
			{
				case ProgressColorKind.Error:
				case ProgressColorKind.PROC_ERROR:
					return Color.Red;
				case ProgressColorKind.PROC_DONE:
					return Color.DarkGreen;
				default:
					return SystemColors.ControlText;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ready = true;
		}

		/// <summary>
		/// Mono destroys the handle when ShowDialog ends; lines posted before the next one exists
		/// would be lost, so the worker waits for it again.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			ready = false;
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// The user's close box during a run does what Stop does; a close that goes through clears as
		/// Close does. HideAndClear closes with OK.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK && displayMode != ProgressDisplayMode.Completed)
			{
				e.Cancel = true;
				cancel();
			}
			else if (!e.Cancel)
			{
				lines.Items.Clear();
				barFile.Value = barTotal.Value = 0;
			}
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			if (displayMode == ProgressDisplayMode.Completed)
			{
				HideAndClear();
			}
			else
			{
				cancel();
			}
		}

		private void UpdateCaption(int percent)
		{
			Text = ShowProgressInCaption && captionIsFormat ? string.Format(captionBase, (double)percent, title) : title;
		}

		private void Post(Action action)
		{
			if (IsHandleCreated)
			{
				BeginInvoke(action);
			}
		}
	}
}
