using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// Keeps the program's localizable forms and switches them all to one culture, which it
	/// remembers in the registry.
	/// </summary>
	public class LocalizationManager : ILocalizedFormList
	{
		private const string CurrentCulture_RN = "Culture";

		private readonly Regedit registry;
		private readonly List<ILocalizable> forms = new List<ILocalizable>();

		public LocalizationManager(Regedit registry)
		{
			this.registry = registry;
		}

		public string CurrentCulture
		{
			get { return Thread.CurrentThread.CurrentUICulture.Name; }
		}

		public void Add(ILocalizable form)
		{
			if (form != null && !forms.Contains(form))
			{
				forms.Add(form);
			}
		}

		/// <summary>
		/// null means the stored culture, or the current UI culture when none is stored.
		/// </summary>
		public void ApplyCultureForAll(string culture)
		{
			if (culture == null)
			{
				culture = registry.GetValue(CurrentCulture_RN, CurrentCulture);
			}
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
			}
			catch (CultureNotFoundException)
			{
			}

			// A copy, because SetCulture may register more forms.
			foreach (ILocalizable form in forms.ToArray())
			{
				form.BeforeSetCulture();
				LocalizableForm localizableForm = form as LocalizableForm;
				if (localizableForm != null)
				{
					localizableForm.ApplyTextResources();
				}
				form.SetCulture(CurrentCulture);
				form.AfterSetCulture();
			}
		}

		public void WriteCurrentCulture()
		{
			registry.SetValueSafe(CurrentCulture_RN, CurrentCulture);
		}
	}
}
