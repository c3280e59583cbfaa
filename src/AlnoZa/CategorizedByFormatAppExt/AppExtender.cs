/*
 * Adds category-selection behaviour to a host dialog. Init must run first: it stores the log,
 * which DoAction uses before its try block, plus the main form, the property manager and the
 * resource id for the category label. On the first ActFormLoad, the code finds the categories
 * combo box and the done button by control name and hooks the combo's selection change. Each
 * selection change checks whether the preset last passed in by ActPresetSelected has a taggable
 * extension, then re-runs the tag-enable action to set the done button. Get reports that check and
 * one fixed setting to the host.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using AlnoZa.AppFxApi;
using AlnoZa.Utils;
using AlnoZa.Presets;
using AlnoZa.Resources;


namespace AlnoZa.CategorizedByFormatAppExt
{
	public class AppExtender : IAppExtender
	{
		/// <summary>
		/// Static, so every instance shares the log that was passed to the most recent Init.
		/// </summary>
		private static ILogWriter   m_log;
		Form                        m_form;

		bool m_bFirstTime = true;

		// factory's specific members
		ComboBox    m_cmbCategories;
		Button      m_btnDone;
		bool        m_flgTagsAreAvailable = false;
		string      m_categoryTextId = "";

		// Presets
		IPropMan    m_propMan;

		//
		// Categorized-by-format Format GUI has one preset property
		//
		Preset      m_preset;

		// if true it means that tag is supported.
		public static readonly string TaggableFormatIsSelected_PN = "TaggableFormatIsSelected";

#region IAppExtender Members

		public void Init(
			ILogWriter        log,
			Form              mainForm,
			ILocalizedFormList locMgr,
			IPropsCache       propsCacheAndProvider,
			IPropMan          propman,
			string            regKey)
		{
			m_log = log;

			// for formats extension
			m_form = mainForm;

			m_propMan = propman;

			// Without this property, m_categoryTextId keeps its initial value and the label lookup
			// uses that instead.
			if (m_propMan.ContainsKey("PRESET_FORMAT_CFGEXT_CATEGORY"))
				SetCategoryText((string)m_propMan["PRESET_FORMAT_CFGEXT_CATEGORY"]);
		}

		protected void SetCategoryText(string id)
		{
			m_categoryTextId = id;
		}

		private void OnLoad(object sender, object args)
		{
			// Control lookup and handler wiring happen once, so later loads don't attach duplicate
			// handlers, while the label text below is refreshed on every load.
			if (m_bFirstTime)
			{
				m_bFirstTime = false;

				m_cmbCategories = m_form.Controls["m_cmbCategories"] as ComboBox;
				m_cmbCategories.SelectedIndexChanged += new EventHandler(m_cmbCategories_SelectedIndexChanged);

				m_btnDone = m_form.Controls["m_btnDone"] as Button;
			}

			ResourceManager rm = new ResourceManager("AlnoZa.CategorizedByFormatAppExt.Locals.AppExtenderDialog",
					typeof(CommonData).Assembly);

			foreach (Control c in m_form.Controls)
			{
				if (c.Name == "m_lblPleaseSelectCategory")
				{
					c.Text = rm.GetString(m_categoryTextId);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object DoAction(string action, Form form, object obj1, object obj2)
		{
			return DoAction(Defs.StringToAction(action), form, obj1, obj2);
		}

		public object DoAction(Defs.ACT action, Form form, object obj1, object obj2)
		{
			if (m_log.IsTraceEnabled)
				m_log.Trace("Enter DoAction(" + action + ").");

			try
			{
				switch (action)
				{
					case Defs.ACT.ActFormLoad:
						// A null form is treated as the categories form; other forms are ignored.
						if (form == null || form.Name == "CategoriesForm")
							OnLoad(obj1, obj2);
						break;

					case Defs.ACT.ActLocalize:
					{
						ResourceManager rm = new ResourceManager("AlnoZa.CategorizedByFormatAppExt.Locals.AppExtenderDialog",
								typeof(CommonData).Assembly);

						foreach (Control c in form.Controls)
						{
							if (c.Name == "m_lblPleaseSelectCategory")
							{
								c.Text = rm.GetString(m_categoryTextId);
							}
						}
						break;
					}

					case Defs.ACT.ActSetTagsEnableState:
						// Done is enabled only when the selected preset is taggable and the tags
						// checkbox itself is enabled.
						m_btnDone.Enabled = m_flgTagsAreAvailable && m_form.Controls["m_chkTags"].Enabled;
						break;

					case Defs.ACT.ActPresetSelected:
						m_preset = obj1 as Preset;
						break;

					case Defs.ACT.ActCheckPresetCategory:
					{
						Preset preset = obj1 as Preset;
						// Returns true only when the category equals obj2; either way the category
						// is overwritten.
						if (preset.Category == (string)obj2)
						{
							// The extension is uppercased and its first character is dropped, e.g.
							// ".mp4" becomes ".MP4" and then "MP4".
							preset.Category = preset.Extension.ToUpper().Remove(0, 1);
							return true;
						}
						preset.Category = preset.Extension.ToUpper().Remove(0, 1);
						break;
					}
				}
			}
			catch (Exception exc)
			{
				// Exceptions from any handler are logged and swallowed, so the caller just gets
				// null.
				if (m_log.IsErrorEnabled)
				{
					m_log.Error("DoAction() exception: " + exc.Message);
				}
			}

			if (m_log.IsTraceEnabled)
				m_log.Trace("Leave DoAction().");

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		bool IsTaggableFormat()
		{
			// Uses substring matching, e.g. "*.MKV" becomes "mkv", which is true if it contains
			// any entry of TaggableFormats.
			bool tags = false;
			// if format is empty, its the generic categorized by format
			if (m_preset != null)
				foreach (string formatName in VideoDefs.TaggableFormats)
					tags |= m_preset.Extension.Replace("*.", "").ToLower().Contains(formatName);
			else
				tags = false;
			return tags;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void m_cmbCategories_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_cmbCategories.SelectedItem == null)
			{
				return;
			}

			m_flgTagsAreAvailable = IsTaggableFormat();

			// Goes through the string overload, which converts the name back with
			// Defs.StringToAction.
			DoAction(Defs.ACT.ActSetTagsEnableState.ToString(), null, null, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Get(string name)
		{
			if (name == TaggableFormatIsSelected_PN)
				return IsTaggableFormat();

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Get(Defs.PN name)
		{
			switch (name)
			{
				case Defs.PN.PnChangingPresetsEnabled:
					return true;
			}

			return null;
		}

		#endregion
	}
}
