using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.DialogForms
{
	/// <summary>
	/// Lays out the program's dialogs: fixed, centred on the owner, OK and Cancel at the bottom
	/// right.
	/// </summary>
	internal static class DialogLayout
	{
		public static void Init(Form dialog, int width, int height, Button ok, Button cancel)
		{
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.MaximizeBox = dialog.MinimizeBox = false;
			dialog.ShowInTaskbar = false;
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ClientSize = new Size(width, height);
			if (ok == null)
			{
				return;
			}
			ok.SetBounds(width - 174, height - 38, 78, 28);
			cancel.SetBounds(width - 90, height - 38, 78, 28);
			ok.DialogResult = DialogResult.OK;
			cancel.DialogResult = DialogResult.Cancel;
			dialog.AcceptButton = ok;
			dialog.CancelButton = cancel;
			dialog.Controls.Add(ok);
			dialog.Controls.Add(cancel);
		}
	}
}
