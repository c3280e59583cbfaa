using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.Controls;
using AlnoZa.FensaVo;
using AlnoZa.SimpleLogger;
using AlnoZa.Utils;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// Base of the family's main windows: Init reads the program's settings file
	/// (&lt;assembly&gt;.settings.xml beside the program) and sets up the registry key, the log, the
	/// culture manager, the themes, the folders and the presets.
	/// </summary>
	public partial class BrareniaMain
	{
		public static readonly string appTitle_PN = "AppTitle";
		public static readonly string appPresetsDirVarName = "PresetsDir";
		public static readonly string currentTheme_RN = "CurrentTheme";
		public static readonly string defaultThemeId = "Default";

		protected Controller controller;
		protected PropMan propman;
		protected Regedit registry;
		protected ILogWriter log;
		protected LocalizationManager locMgr;
		protected ThemeLoader themeLoader;
		protected List<string> availableThemes;
		protected string currentTheme;
		protected Programs.ID programId;
		protected string appRegKey;
		protected string appRoamingDir;
		protected string appPersonalProfileDir;
		protected string appAsmName;
		protected float dpiX = 96f;

		public BrareniaMain()
		{
		}

		public virtual void Init(bool configurationRequired)
		{
			Assembly asm = typeof(BrareniaMain).Assembly;
			appAsmName = asm.GetName().Name;

			propman = new PropMan();
			new XmlPropsLoader().Load(propman, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appAsmName + ".settings.xml"));
			controller = new Controller(propman);

			programId = Programs.GetProgramID(appAsmName);
			appRegKey = Programs.GetRegKey(programId);
			registry = new Regedit(Regedit.HKEY.CURRENT_USER, appRegKey, true);

			// Without an entry assembly (a test host) the log file named before is kept.
			Log.Init(null, true);
			log = Log.Instance();

			locMgr = new LocalizationManager(registry);
			locMgr.Add(this);

			themeLoader = new ThemeLoader(propman["ThemesDir"]);
			availableThemes = themeLoader.GetAvailableThemes();

			appRoamingDir = Path.Combine(FileUtils.GetBrareniaFolder(FileUtils.BrareniaFolderType.ftBaseFolder), appAsmName);
			Directory.CreateDirectory(appRoamingDir);
			appPersonalProfileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), appAsmName);

			Programs.UpdateDirectoryUrl = propman["UpdateDirectoryUrl"] ?? "";
			Programs.CompanyRootUrl = BrareniaUrls.CompanyRootUrl = propman["CompanyRootUrl"] ?? "";
			BrareniaUrls.CompanyRootUrlLangTemplate = propman["CompanyRootUrlLangTemplate"] ?? "";
			BrareniaUrls.GuidesUrlPart = propman["GuidesUrlPart"] ?? "";
			iTunesProviderStandIn.PlaylistDir = propman["ITunesPlaylistDir"];
			NetUtils.StoreUrl = propman["StoreUrl"] ?? "";

			if (!LoadPresets() && configurationRequired)
			{
				throw new InitException("The presets cannot be loaded.");
			}
		}

		protected virtual bool LoadPresets()
		{
			return false;
		}

		public string GetProfileXmlFileName()
		{
			return "Presets.xml";
		}

		public string GetAppTitleWithVersion()
		{
			AssemblyFileVersionAttribute version = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(typeof(BrareniaMain).Assembly, typeof(AssemblyFileVersionAttribute));
			return propman[appTitle_PN] + (version == null ? "" : " " + version.Version);
		}

		public string GetInputFileFilter()
		{
			return VideoDefs.AllVideoFormatsFileDialogFilter;
		}

		/// <summary>
		/// Checks in the background; an automatic check tells only of a new version, one the user
		/// asked for also that the version is the latest.
		/// </summary>
		public void CheckForUpdates(bool automatic)
		{
			new CheckingUpdates(this, (int)programId, registry, CheckingUpdates.GetLanguageCode(locMgr.CurrentCulture), !automatic);
		}

		/// <summary>
		/// Applies the loaded theme: the window's colours and background, and each control's image,
		/// colours and background clip by control name.
		/// </summary>
		public virtual void SetTheme(bool createBackgrounds)
		{
			if (!IsThemeLoaded(themeLoader))
			{
				return;
			}
			SetBackColor(this, GetThemeColor(themeLoader, "BackColor", ColorFromKnownColor(KnownColor.Control)));
			SetForeColor(this, GetThemeColor(themeLoader, "ForeColor", ColorFromKnownColor(KnownColor.ControlText)));
			if (createBackgrounds)
			{
				SetBackgroundImage(this, GetThemeImage(themeLoader, "Background"));
			}
			IEnumerator controls = (IEnumerator)GetLayoutEnumerator(GetControls(this));
			while (MoveEnumeratorNext(controls))
			{
				object control = GetEnumeratorCurrent(controls);
				string name = (string)GetControlName(control);
				if (HasThemeImage(themeLoader, name))
				{
					SetBackgroundImage(control, GetThemeImage(themeLoader, name));
				}
				else if (createBackgrounds && control is IBrareniaControl)
				{
					SetControlBackground(control, CropBitmap(GetBackgroundImage(this), GetControlLeft(control), GetControlTop(control), GetControlWidth(control), GetControlHeight(control)));
				}
				if (HasThemeColor(themeLoader, name))
				{
					SetBackColor(control, GetThemeColor(themeLoader, name, (Color)GetBackColor(control)));
				}
			}
			string fontName = (string)GetThemeProperty(themeLoader, "FontName");
			if (!string.IsNullOrEmpty(fontName))
			{
				SetControlFont(this, CreateWindowFont(GetControlFont(this), fontName));
			}
		}

		protected void UpdateProxySettings()
		{
			WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
		}

		protected void StartWaitForSomeActions()
		{
			UseWaitCursor = true;
		}

		protected void FinishWaitForSomeActions()
		{
			UseWaitCursor = false;
		}

		/// <summary>
		/// Stores the values the window keeps between runs: its culture and theme.
		/// </summary>
		protected void WriteProviderValues()
		{
			locMgr.WriteCurrentCulture();
			registry.SetValueSafe(currentTheme_RN, currentTheme);
		}

		/// <summary>
		/// Shows the premium membership panel over the window until its close button is pressed;
		/// its buttons open the store address.
		/// </summary>
		protected void LaunchPremiumMembershipOffer()
		{
			PremiumSubscription offer = new PremiumSubscription { ShowBackground = true };
			// its close button shows while the cursor is over its screen position
			offer.MouseEnter += (s, e) => offer.GlobalLocation = offer.PointToScreen(Point.Empty);
			offer.Location = new Point((ClientSize.Width - offer.Width) / 2, (ClientSize.Height - offer.Height) / 2);
			offer.CloseSubscription += () => { Controls.Remove(offer); offer.Dispose(); };
			Controls.Add(offer);
			offer.BringToFront();
		}
	}
}
