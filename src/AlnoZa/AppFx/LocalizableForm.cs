using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// A form the culture manager can switch to another culture and tell about system theme
	/// changes.
	/// </summary>
	public interface ILocalizable
	{
		void SetCulture(string culture);
		void BeforeSetCulture();
		void AfterSetCulture();
		void OnSystemThemeChanged(bool visualStylesEnabled);
	}

	public class LocalizableForm : Form, ILocalizable
	{
		private const int WM_THEMECHANGED = 0x031A;

		public delegate void SystemThemeChangedHandler(bool visualStylesEnabled);

		public event SystemThemeChangedHandler systemThemeChangedEvent;

		protected bool visualStylesEnabled = Application.RenderWithVisualStyles;

		/// <summary>
		/// While true (until the form has loaded), theme change messages are not handled.
		/// </summary>
		protected bool suppressWndProc;

		public LocalizableForm()
		{
		}

		public virtual void SetCulture(string culture)
		{
		}

		public virtual void BeforeSetCulture()
		{
		}

		public virtual void AfterSetCulture()
		{
		}

		public virtual void OnSystemThemeChanged(bool visualStylesEnabled)
		{
			this.visualStylesEnabled = visualStylesEnabled;
			if (systemThemeChangedEvent != null)
			{
				systemThemeChangedEvent(visualStylesEnabled);
			}
		}

		/// <summary>
		/// Sets the texts of the form and its controls from the form's resources for the current UI
		/// culture; layout values are left as they are.
		/// </summary>
		internal void ApplyTextResources()
		{
			ComponentResourceManager resources = new ComponentResourceManager(GetType());
			try
			{
				ApplyTextResources(resources, this, "$this");
			}
			catch (System.Resources.MissingManifestResourceException)
			{
			}
		}

		private static void ApplyTextResources(ComponentResourceManager resources, Control control, string name)
		{
			string text = resources.GetString(name + ".Text");
			if (text != null)
			{
				control.Text = text;
			}
			foreach (Control child in control.Controls)
			{
				if (!string.IsNullOrEmpty(child.Name))
				{
					ApplyTextResources(resources, child, child.Name);
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			suppressWndProc = false;
		}

		/// <summary>
		/// Mono's ShowDialog keeps the result of the last showing, which a close box would return.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				DialogResult = DialogResult.None;
			}
			base.OnVisibleChanged(e);
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_THEMECHANGED && !suppressWndProc)
			{
				OnSystemThemeChanged(Application.RenderWithVisualStyles);
			}
		}
	}
}
