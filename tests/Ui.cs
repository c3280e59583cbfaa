using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AlnoZa.DialogForms;
using Xunit;


[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeVideoToApp.Tests
{
	/// <summary>
	/// Runs test bodies on an STA thread and reaches Main's parts as the program has them.
	/// </summary>
	internal static class Ui
	{
		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		/// <summary>
		/// One UI thread for all tests, as Mono's WinForms posts worker events to the first one.
		/// </summary>
		static Ui()
		{
			Thread thread = new Thread(() =>
			{
				// as Application.Run does, so that worker events come back to this thread
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach (Action action in work.GetConsumingEnumerable()) action();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				work.Add(() =>
				{
					try { body(); }
					catch (Exception e) { error = e; }
					finally { done.Set(); }
				});
				done.Wait();
			}
			if (error != null) throw new Exception("UI thread failed", error);
		}

		/// <summary>
		/// A main window as Program.cs builds it, loaded (shown); unless keepUserData is set, the
		/// user data (settings, presets copy, output folder) of earlier runs is removed first. An
		/// extender class given replaces the one the settings file names while the window starts.
		/// </summary>
		public static Main NewMain(bool keepUserData = false, string extender = null)
		{
			if (!keepUserData) RemoveUserData();
			string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FreeVideoToApp.settings.xml");
			string shipped = File.ReadAllText(settings);
			Main main;
			try
			{
				if (extender != null)
				{
					File.WriteAllText(settings, Regex.Replace(shipped, "(key=\"AppExtender.Object\" value=\")[^\"]*", "${1}" + extender));
				}
				main = new Main();
			}
			finally
			{
				File.WriteAllText(settings, shipped);
			}
			main.Show();
			Application.DoEvents();
			return main;
		}

		private static readonly System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

		public static void RemoveUserData()
		{
			Thread.CurrentThread.CurrentUICulture = culture;
			foreach (string dir in new[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlnoZa", "FreeVideoToApp"),
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FreeVideoToApp") })
			{
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
			}
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\AlnoZa\FreeVideoToApp", false);
			AlnoZa.SimpleLogger.Log.Init(Path.Combine(Path.GetTempPath(), "FreeVideoToApp.Tests.log"));
		}

		/// <summary>
		/// Answers the next dialog (a form not open yet): a timer ticking in its modal loop hands it
		/// to answer.
		/// </summary>
		public static void OnModal(Action<Form> answer)
		{
			Form[] before = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
				if (dialog == null) return;
				timer.Dispose();
				answer(dialog);
			};
			timer.Start();
		}

		/// <summary>
		/// Answers the next file dialog with the path, as if typed and confirmed.
		/// </summary>
		public static void AnswerFileDialog(string path)
		{
			OnModal(dialog =>
			{
				dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			});
		}

		/// <summary>
		/// Lets the window handle its messages and timers for a while.
		/// </summary>
		public static void Pump(int milliseconds)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(10))
			{
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Converts the list with the Convert button's handler; answers the progress window by
		/// calling during (with it, while it converts) and, once it shows the summary, returns its
		/// lines and closes it (with its close box when closeBox is set).
		/// </summary>
		public static string[] Convert(Main main, Action<FormProgress> during = null, bool closeBox = false)
		{
			string[] lines = new string[0];
			DateTime deadline = DateTime.Now.AddMinutes(2);
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				FormProgress progress = Field<FormProgress>(main, "formProgress");
				if (!progress.Visible) return;
				if (progress.DisplayMode == ProgressDisplayMode.Completed || DateTime.Now > deadline)
				{
					lines = Field<ListView>(progress, "lines").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					timer.Stop();
					if (closeBox) progress.Close(); else progress.HideAndClear();
				}
				else if (during != null)
				{
					during(progress);
				}
			};
			timer.Start();
			Call(main, "convertListToolStripMenuItem_Click", null, EventArgs.Empty);
			timer.Dispose();
			Assert.True(DateTime.Now < deadline, "the conversion did not end");
			return lines;
		}

		public static T Field<T>(object obj, string name)
		{
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(obj);
			}
			throw new MissingFieldException(name);
		}

		public static object Call(object obj, string name, params object[] args)
		{
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (m != null) return m.Invoke(obj, args);
			}
			throw new MissingMethodException(name);
		}
	}
}
