/*
 * Runs the Main form with visual styles; an InitException escaping it is shown in an error box and
 * the process exits with code 1.
 */
using System;
using System.Windows.Forms;
using AlnoZa.AppFxApi;

namespace FreeVideoToApp
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			try
			{
				Application.Run(new global::FreeVideoToApp.Main());
			}
			catch (InitException e)
			{
				MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(1);
			}
		}
	}
}
