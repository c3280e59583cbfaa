/*
 * Main window of a desktop media converter. Users build a list of files, pick a preset inside a
 * category, choose an output folder and start a batch conversion through an IAVConverter looked up
 * from propman. Helpers such as the converter, tag writer, progress form and the option, tag,
 * name-format and preset-editor dialogs are created on first use by the Get… methods and then
 * kept. AddFileToList gives a row a ConversionItem in its Tag, and PrepareItems gives that item an
 * output path just before Convert. Converter events then update the title, the optional app
 * extender and the progress form. Settings go through PropsProvider objects read from and written
 * to appRegKey, and the nested MainLayoutAdjuster places controls relative to sizes it records in
 * its first Init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.AVConverterApi;
using AlnoZa.DialogForms;
using AlnoZa.PresetEditor;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;
using AlnoZa.VideoUtils;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using AlnoZa.Controls;

namespace FreeVideoToApp
{
	/// <summary>
	/// Description of Main.
	/// </summary>
	public sealed class Main : BrareniaMain
	{
		/// <summary>
		/// Holds every preset and category. LoadPresets replaces it, and so does the preset editor
		/// after an accepted edit; the category and preset combos are always rebuilt from it.
		/// </summary>
		private PresetCollection presetCollection;
		/// <summary>
		/// Created once by GetAVConverter; its progress, completed and item events are subscribed
		/// only at that creation.
		/// </summary>
		private IAVConverter avConverter;
		private IMp3TagWriter mp3TagWriter;
		/// <summary>
		/// Optional. When propman has no such object, this stays null and every DoAction call below
		/// is skipped.
		/// </summary>
		private IAppExtender appExtender;

		private bool changesMade = true;
		private bool conversionSuccessfull = false;
		/// <summary>
		/// Three states: null means not yet checked; otherwise a boxed bool cached by
		/// IsITunesInstalled, so the check runs at most once.
		/// </summary>
		private object iTunesInstalled = null;

		private readonly string avExternalConverterClass = Tags.AVExternalConverter.Object;

		private readonly string presetEditorClass = Tags.PresetEditor.Object;

		/// <summary>
		/// Resource manager for this form's own resources; it is handed to the converter together
		/// with presetResourceManager.
		/// </summary>
		private ResourceManager commonDataResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Main));
		/// <summary>
		/// Used to translate category names; a missing or empty translation falls back to the raw
		/// category name.
		/// </summary>
		private ResourceManager presetResourceManager = new ResourceManager("AlnoZa.Resources.CommonData", typeof(CommonData).Assembly);

		/// <summary>
		/// PN param name  
		/// </summary>
		public static readonly string iTunesPlaylistEnabled_PN = Controller.ui_EN + "038";

		/// <summary>
		/// PN param name
		/// </summary>            
		public static readonly string LastOutputFolder_PN = "025";
		/// <summary>
		/// Keys under which the last preset and category indexes are stored in
		/// fsOptionsPropsProvider, each registered with a default of 0.
		/// </summary>
		public static readonly string LastPresetIndex_PN = "043";
		public static readonly string LastCategoryIndex_PN = "063";

		/// <summary>
		/// Index of the single selected row, or -1 when the list is empty or more or fewer than one
		/// row is selected.
		/// </summary>
		int currentRow = -1;

		private ToolTip tooltip;

		#region Forms

		FormProgress formProgress = null;
		OptionsForm optionsForm = null;
		NameFormatForm nameFormat = null;
		TagsForm m_TagsForm = null;
		IPresetEditor presetEditor = null;

		#endregion

		#region Props providers

		PropsProvider fsOptionsPropsProvider = null;
		PropsProvider fsLastPresetIndexPropsProvider = null;
		PropsProvider appExtenderPropsProvider = null;
		PropsProvider presetEditorPropsProvider = null;
		PropsProvider tagsPropsProvider = null;

		#endregion

		/// <summary>
		/// Delay before the form closes itself, in milliseconds despite the name; StartShutdown
		/// sets it and timerCloseApp_Tick compares it with timerIntervalsSum.
		/// </summary>
		int closeAfterSec = 1000;
		int timerIntervalsSum = 0;

		/// <summary>
		/// Set on the first failed preset load so that LoadPresets retries only once instead of
		/// recursing forever.
		/// </summary>
		private bool setupContentInvalid;
		private bool allowStatusShoot;
		private Font font;
		private Color fontColor;
		private Color backColor;

		/// <summary>
		/// Carries why one file could not be added, so the add loops can report duplicates and
		/// other failures differently while adding the remaining files.
		/// </summary>
		public class FileAdditionException : ApplicationException
		{
			public ErrorTypeEnum ErrorType = ErrorTypeEnum.Unknown;

			public FileAdditionException(string aMessage, ErrorTypeEnum errorType) : base(aMessage)
			{
				this.ErrorType = errorType;
			}

			public enum ErrorTypeEnum { Unknown, AlreadyExist }

		}

		/// <summary>
		/// Lets StartShutdown re-enter itself through Invoke when it is called off the form's
		/// thread.
		/// </summary>
		private delegate void StartShutdownDelegate(int ms);

		/// <summary>
		/// Created before InitializeComponent but initialised only in the Load handler; callers
		/// check painter.Initialized before using the layout methods that need it.
		/// </summary>
		private MainLayoutAdjuster painter;

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Main() : base()
		{
			changesMade = true;
			currentRow = -1;

			painter = new MainLayoutAdjuster();

			// Set before InitializeComponent, then Init(true) runs once the controls exist,
			// because Init reads txtOutputFolder and the combos.
			suppressWndProc = true;

			InitializeComponent();

			cmbPreset.AdjustFont();
			Init(true);
		}

		#endregion

		/// <summary>
		/// Runs the base initialisation, then sets the icon, title and last output folder.
		/// presetCollection must be set by this point, or initialisation stops with InitException.
		/// The output folder comes from the registry and defaults to appPersonalProfileDir.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Init(bool configurationRequired)
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < 49; i++)
			{
				sb.AppendFormat("{0}", Programs.GetProgramPageUrlSubstring((Programs.ID)i));
			}

			base.Init(configurationRequired);

			this.Icon = Properties.Resources.FormIcon;

			this.Text = controller.PropMan[BrareniaMain.appTitle_PN];

			txtOutputFolder.Text = registry.GetValue(LastOutputFolder_PN, appPersonalProfileDir);

			if (presetCollection == null)
			{
				throw new InitException("No presets configured.");
			}

			if (log != null) InitManhattanUsers();

			log.Debug("App title:");
		}

		/// <summary>
		/// Looks up the optional app extender and prepares the two settings providers.
		/// fsOptionsPropsProvider keeps the last category and preset indexes, each defaulting to 0.
		/// fsLastPresetIndexPropsProvider, despite its name, keeps the Options dialog values: save
		/// playlist (default 1), shutdown after conversion (default 0) and the current theme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitManhattanUsers()
		{
			appExtender = propman.GetCodeObject(Tags.AppExtender.Object) as IAppExtender;

			// Sets button images and the open-file filter; it must run before any file is added,
			// because the drag-drop handler filters by openFileDialog.Filter.
			this.Ani();

			if (appExtender != null)
			{
				appExtenderPropsProvider = new PropsProvider(new RegistryPropsReader(appRegKey));
				appExtender.Init(log, this, locMgr, appExtenderPropsProvider, propman, appRegKey);
			}

			fsOptionsPropsProvider = new PropsProvider(new RegistryPropsReader(appRegKey));
			((IPropsSaveToHelper)fsOptionsPropsProvider).AddStorableValue(LastPresetIndex_PN, 0);
			((IPropsSaveToHelper)fsOptionsPropsProvider).AddStorableValue(LastCategoryIndex_PN, 0);

			fsLastPresetIndexPropsProvider = new PropsProvider(new RegistryPropsReader(appRegKey));
			((IPropsSaveToHelper)fsLastPresetIndexPropsProvider).AddStorableValue(OptionsForm.SaveiTunesPlaylist_PN, 1);
			((IPropsSaveToHelper)fsLastPresetIndexPropsProvider).AddStorableValue(OptionsForm.ConvertShutdown_PN, 0);
			((IPropsSaveToHelper)fsLastPresetIndexPropsProvider).AddStorableValue(OptionsFormBase.CurrentTheme_PN, BrareniaOptionsForm.defaultThemeId);
		}

		/// <summary>
		/// On first show, applies the saved culture, sizes the two list columns, records the layout
		/// and loads a theme, then fills the category and preset combos.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeVidToPod_Load(object sender, EventArgs e)
		{
			log.Debug("FreeVidToPod_Load(). Start");
			if (log == null)
			{
				MessageBox.Show("Unable to initialize logger");
				return;
			}

			this.locMgr.ApplyCultureForAll(null);

			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Init_OnAppLoad, this, !(NativeMethods.IsThemeActive() == 0), themeLoader);
			}

			// The duration column gets 1.3 times the measured width of the sample text, and the
			// name column takes the rest minus 4 px. For example, a 50 px sample gives 65 px, and
			// a 400 px list leaves 331 px for names.
			this.listView.Columns[1].Width = (int)((int)this.listView.CreateGraphics().MeasureString(Strings.DefVolStr, this.listView.Font).Width * 1.3);
			this.listView.Columns[0].Width = this.listView.Width - this.listView.Columns[1].Width - 4;

			// The painter records initial control sizes only once; the font and colours captured
			// here come from label2 before any theme changes them.
			if (!this.painter.Initialized)
			{
				painter.Init(this);
				font = this.label2.Font;
				backColor = this.BackColor;
				fontColor = this.label2.ForeColor;

				if (painter.Initialized)
				{
					painter.Adjust(themeLoader.IsBorderless, true);
				}
			}

			currentTheme = registry.GetValue(BrareniaMain.currentTheme_RN, BrareniaMain.defaultThemeId);

			// Uses the saved theme when it is listed and loads. Otherwise it falls back to the
			// default theme. If neither loads, the form keeps its designer look.
			if (availableThemes.Contains(currentTheme) && themeLoader.Load(currentTheme))
			{
				SetTheme(true);
			}
			else if (availableThemes.Contains(BrareniaMain.defaultThemeId) && themeLoader.Load(BrareniaMain.defaultThemeId))
			{
				SetTheme(true);
			}

			InitPresetCategory();
			log.Debug("FreeVidToPod_Load(). Configuration completed successfully");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeVidToPod_Activated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Notifies the extender, then saves the output folder through the same path as leaving the
		/// text box, and stores the selected category and preset indexes before writing the
		/// culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeVidToPod_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Close_OnAppExit, null, null, null);
			}

			if (conversionSuccessfull)
			{
				Functions.LaunchToolbarOffer();
			}

			// Calls the Leave handler directly so that a folder typed but never left is still
			// validated, created and saved.
			txtOutputFolder_Leave(txtOutputFolder, new EventArgs());

			if (fsOptionsPropsProvider != null)
			{
				fsOptionsPropsProvider.Set(LastCategoryIndex_PN, this.cmbPresetCategory.SelectedIndex);
				fsOptionsPropsProvider.Set(LastPresetIndex_PN, this.cmbPreset.SelectedIndex);
				((IPropsSaveToHelper)fsOptionsPropsProvider).SaveTo(new RegistryPropsWriter(appRegKey));
			}

			locMgr.WriteCurrentCulture();
		}

		#region Events handlers

		/// <summary>
		/// Lazily creates the converter from propman and throws ModuleMissingException when none is
		/// registered. The temp directory is set from the output folder only at this first
		/// creation, and the three event handlers are attached exactly once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private IAVConverter GetAVConverter()
		{
			if (avConverter == null)
			{
				avConverter = propman.GetCodeObject(avExternalConverterClass) as IAVConverter;

				if (avConverter == null)
				{
					throw new ModuleMissingException("No suitable converter found");
				}

				avConverter.SetLogger(log);

				avConverter.SetTempDir(txtOutputFolder.Text);
				avConverter.SetResourceManagers(commonDataResourceManager, presetResourceManager);

				avConverter.progressChangedEvent += new EventHandler<ProgressChangedEventArgs>(convertProcess_ProgressChanged);
				avConverter.completedEvent += new EventHandler<RunWorkerCompletedEventArgs>(convertProcess_RunWorkerCompleted);
				avConverter.itemProcessedEvent += new EventHandler<ItemProcessedEventArgs>(converter_ItemProcessed);
			}

			return avConverter;
		}

		/// <summary>
		/// Creating the progress form also registers it as the converter's progress target, so the
		/// first call forces GetAVConverter and can throw when no converter exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private FormProgress GetFormProgress()
		{
			if (formProgress == null)
			{
				formProgress = new FormProgress(StopProgressHandler_CancelConvert, this);

				formProgress.ShowProgressInCaption = false;

				formProgress.Icon = this.Icon;

				locMgr.Add(formProgress);

				GetAVConverter().SetIProgress(formProgress);
			}

			return formProgress;
		}

		/// <summary>
		/// Looks up the same code object as the converter, typed as a tag writer. It stays null
		/// when that object does not implement IMp3TagWriter, and while it is null every call
		/// repeats the lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private IMp3TagWriter GetMp3TagWriter()
		{
			if (mp3TagWriter == null)
			{
				mp3TagWriter = propman.GetCodeObject(avExternalConverterClass) as IMp3TagWriter;
			}

			return mp3TagWriter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IPresetEditor GetPresetEditor()
		{
			// The editor is one object for the window's life, so it is hooked up once.
			if (presetEditor == null)
			{
				// When no editor object is registered, presetEditor stays null, the method returns
				// null, and each later call tries again and builds a new props provider and
				// tooltip.
				presetEditor = propman.GetCodeObject(presetEditorClass) as IPresetEditor;
				if (presetEditor != null)
				{
					this.systemThemeChangedEvent += new SystemThemeChangedHandler((presetEditor as ILocalizable).OnSystemThemeChanged);
					locMgr.Add(presetEditor as ILocalizable);
					presetEditor.SetIcon(this.Icon);
				}

				presetEditorPropsProvider = new PropsProvider(new RegistryPropsReader(appRegKey));

				tooltip = new ToolTip(this.components);
			}

			return presetEditor;
		}

		/// <summary>
		/// Creates the options dialog once and routes its culture, theme and update-check events
		/// back to this form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private OptionsForm GetOptionsForm()
		{
			if (optionsForm == null)
			{
				optionsForm = new OptionsForm(this);
				optionsForm.Icon = this.Icon;

				optionsForm.CultureChanged += new LocaleUtils.CurrentCultureChangedHandler(optionsForm_CultureChanged);
				optionsForm.AppThemeChanged += new OptionsFormBase.AppThemeChangedHandler(OptionsForm_AppThemeChanged);
				optionsForm.CheckUpdatesClicked += new EventHandler<EventArgs>(OptionsForm_CheckUpdatesClicked);

				locMgr.Add(optionsForm);
			}

			return optionsForm;
		}

		/// <summary>
		/// The form is built once, but a new tagsPropsProvider is created on every call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TagsForm GetTagsForm()
		{
			if (m_TagsForm == null)
			{
				m_TagsForm = new TagsForm(log);
				m_TagsForm.Icon = this.Icon;
				locMgr.Add(m_TagsForm);
			}

			tagsPropsProvider = new PropsProvider(new RegistryPropsReader(appRegKey));

			return m_TagsForm;
		}

		/// <summary>
		/// Created once with a fixed first argument and appRegKey; callers set Extension before
		/// asking it for a name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private NameFormatForm GetnameFormatForm()
		{
			if (nameFormat == null)
			{
				nameFormat = new NameFormatForm("_iPod", appRegKey, false);
				nameFormat.Icon = this.Icon;
				locMgr.Add(nameFormat);
			}
			return nameFormat;
		}

		/// <summary>
		/// After the base class handles the change, the preset combo, layout and theme are
		/// reapplied without rebuilding theme backgrounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnSystemThemeChanged(bool visualStylesEnabled)
		{
			base.OnSystemThemeChanged(visualStylesEnabled);

			cmbPreset.AdjustTheme();

			UpdateThemeLayout(true);
			allowStatusShoot = !this.visualStylesEnabled;

			SetTheme(false);
		}

		/// <summary>
		/// The converter must send the percentage as a boxed double in UserState, or the cast
		/// throws. It is formatted into the caption together with the app title.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void convertProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(CommonData.ConversionProgress, (double)e.UserState, GetAppTitleWithVersion());
			this.Text = sb.ToString();
		}

		/// <summary>
		/// Passes each finished item's output file name to the extender; the event state must be a
		/// ConversionItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void converter_ItemProcessed(object sender, ItemProcessedEventArgs e)
		{
			log.Debug("converter_ItemProcessed()");
			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Convert_OnFileProcessed, null, (e.State as ConversionItem).OutFileName, null);
			}
		}

		/// <summary>
		/// Restores the title, then handles a cancel by hiding the progress form. On completion it
		/// counts failures, plays a sound, informs the extender, and either starts the
		/// shutdown-and-close sequence or shows a final status line in the progress form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void convertProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			log.Debug("convertProcess_RunWorkerCompleted()");

			this.Text = GetAppTitleWithVersion();

			if (e.Cancelled)
			{
				GetFormProgress().HideAndClear();
				conversionSuccessfull = false;
			}
			else
			{
				conversionSuccessfull = true;

				int failed = 0;
				// Each non-null entry in ErrorInfos counts as one failed file.
				foreach (BasicErrorInfo errorInfo in GetAVConverter().ErrorInfos)
				{
					if (errorInfo != null) failed++;
				}
				Functions.FinishSound finishSound;
				StringBuilder sb = new StringBuilder();
				if (failed > 0)
				{
					finishSound = Functions.FinishSound.Stopped;

					sb.AppendFormat(CommonData.AnErrorOccurred,
						failed.ToString(), CommonData.FileIsFailed);

					log.Error(sb.ToString());
				}
				else
				{
					finishSound = Functions.FinishSound.Success;
					sb.Append(CommonData.ConversionCompleteSuccessful);
					log.Info(sb.ToString());
				}

				Functions.PlayFinishSound(finishSound);

				if (appExtender != null)
				{
					log.Info("Shooting TA with params:");
					appExtender.DoAction(Actions.Close_OnAppExit, null,
						new Point(GetCurPreset().VideoWidth, GetCurPreset().VideoHeight), null);
					log.Info("Params finished.");
					appExtender.DoAction(Actions.Convert_OnFinished, this, txtOutputFolder.Text, null);
				}

				// Value 1 of the shutdown option saves the current options, hides the progress
				// form and closes the window after a short delay instead of showing results.
				if (fsLastPresetIndexPropsProvider.Get(OptionsForm.ConvertShutdown_PN, 0) == 1)
				{
					SaveOptionsBeforeClose();
					GetFormProgress().HideAndClear();

					log.Info("Initializing shutdown procedure");
					Functions.Shoot(false, true);
					StartShutdown(50);
				}
				else
				{
					// The result line depends on the failure count compared with the list size.
					// With 5 files, 0 failures shows success, 2 failures shows the partial notice,
					// and 5 failures shows conversion failed.
					if (failed == 0)
					{
						GetFormProgress().AddProcessString(new ProcessingString(ProcessingString.StringKind.Success));
					}
					else if (failed < listView.Items.Count)
					{
						GetFormProgress().AddProcessString(CommonData.SomeFilesWereNotProcessed, FormProgress.CommonIcons.Info, GetFormProgress().GetColor(ProgressColorKind.Current));
					}
					else
					{
						GetFormProgress().AddProcessString(CommonData.ConversionFailed, FormProgress.CommonIcons.Error, GetFormProgress().GetColor(ProgressColorKind.Error));
					}
					GetFormProgress().DisplayMode = ProgressDisplayMode.Completed;
				}
			}
		}

		/// <summary>
		/// If called from another thread, it re-enters through Invoke so that the timer is enabled
		/// on the form's own thread. The counter is reset so the delay starts now.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartShutdown(int ms)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new StartShutdownDelegate(this.StartShutdown), new object[] { ms });
				return;
			}

			timerIntervalsSum = 0;

			closeAfterSec = ms;

			this.timerCloseApp.Enabled = true;
		}

		/// <summary>
		/// Rebuilds the category combo with translated names in presetCollection.Categories order.
		/// It keeps the current index when it is still valid, otherwise uses the saved one,
		/// otherwise the default category. For example, a saved index of 7 with 5 categories falls
		/// back to DefaultCategory, whose index is -1 when its display text is not found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitCategoryPreset()
		{
			int idx = cmbPresetCategory.SelectedIndex;
			cmbPresetCategory.Items.Clear();

			string trCategory;
			foreach (string category in presetCollection.Categories)
			{
				trCategory = presetResourceManager.GetString(category);
				cmbPresetCategory.Items.Add(string.IsNullOrEmpty(trCategory) ? category : trCategory);
			}

			if (idx == -1)
			{
				idx = fsOptionsPropsProvider.Get<int>(LastCategoryIndex_PN, cmbPresetCategory.SelectedIndex);
			}

			if (idx < cmbPresetCategory.Items.Count && idx != -1)
			{
				cmbPresetCategory.SelectedIndex = idx;
			}
			else
			{
				cmbPresetCategory.SelectedIndex = GetCategoryIndexByCategory(presetCollection.DefaultCategory);
			}
		}

		/// <summary>
		/// Refills the preset combo with the presets whose Category equals the raw category name at
		/// that index. This relies on the combo items being in Categories order. An index past the
		/// end becomes 0, and -1 does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CategoryComboChanged(int selectedIndex)
		{
			if (selectedIndex >= presetCollection.Categories.Count)
			{
				selectedIndex = 0;
			}
			if (selectedIndex == -1) return;

			int oldSelectedIndex = cmbPreset.SelectedIndex;

			IList<Preset> allPresets = presetCollection.Presets;
			IList<Preset> selectedPresets = new List<Preset>();
			string category = presetCollection.Categories[selectedIndex];
			foreach (Preset p in allPresets)
			{
				if (p.Category == category)
				{
					selectedPresets.Add(p);
				}
			}

			cmbPreset.SetItems(GuiLib.CreateCustomItemsList(selectedPresets));

			// Keeps the previous preset position when the new list is long enough; otherwise it
			// tries the saved index and then the first preset.
			if (oldSelectedIndex < cmbPreset.Items.Count && oldSelectedIndex != -1)
			{
				cmbPreset.SelectedIndex = oldSelectedIndex;
			}
			else if (cmbPreset.Items.Count > 0)
			{
				int idx = fsOptionsPropsProvider.Get<int>(LastPresetIndex_PN, 0);
				if (idx != -1 && cmbPreset.Items.Count > idx)
				{
					cmbPreset.SelectedIndex = idx;
				}
				else
				{
					cmbPreset.SelectedIndex = 0;
				}
			}

			cmbPreset.Refresh();
		}

		/// <summary>
		/// Matches on display text, so the category is translated first, the same way the combo
		/// items are built; -1 means it was not found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetCategoryIndexByCategory(string category)
		{
			string trCategory = presetResourceManager.GetString(category);
			if (!string.IsNullOrEmpty(trCategory))
			{
				category = trCategory;
			}

			int result = cmbPresetCategory.Items.IndexOf(category);

			return result;
		}

		/// <summary>
		/// Loads four button images from embedded resources; any failure is swallowed and the
		/// buttons stay without images. Tag controls are hidden when no converter object is
		/// registered. An empty input filter from GetInputFileFilter falls back to the all-video
		/// filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Ani()
		{
			try
			{
				btnMoveCutCurUp.Image = new Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Images.add.png"));
				btnMoveCutCurDown.Image = new Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Images.remove.png"));
				btnEditPresets.Image = new Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Images.clear.png"));
				btnOpenFolder.Image = new Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Images.selectall.png"));
			}
			catch (Exception) { }

			if (!propman.ContainsCodeObject(avExternalConverterClass))
			{
				btnTags.Visible = false;
				tagsToolStripMenuItem.Visible = toolStripSeparator2.Visible = false;
			}

			openFileDialog.Filter = GetInputFileFilter();

			if (string.IsNullOrEmpty(openFileDialog.Filter))
			{
				openFileDialog.Filter = VideoDefs.AllVideoFormatsFileDialogFilter;
			}
		}

		/// <summary>
		/// Fills the category combo and only then attaches SelectedIndexChanged, which the designer
		/// does not wire. InitCategoryPreset then rebuilds the list, and its selection fires the
		/// handler, which fills the preset combo and stores the category index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitPresetCategory()
		{
			allowStatusShoot = NativeMethods.IsThemeActive() == 0;

			cmbPresetCategory.Items.Clear();

			foreach (string s in presetCollection.Categories)
			{
				string translated = presetResourceManager.GetString(s);
				cmbPresetCategory.Items.Add(string.IsNullOrEmpty(translated) ? s : translated);
			}

			cmbPresetCategory.SelectedIndexChanged += new EventHandler(cmbPresetCategory_SelectedIndexChanged);

			InitCategoryPreset();
		}

		/// <summary>
		/// The inline-help labels stay visible unless the loaded theme's DisplayInlineHelp property
		/// is a false value; with no theme or an empty property they are shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateThemeLayout(bool adjustBackground)
		{
			if (adjustBackground)
			{
				painter.Adjust(themeLoader.IsBorderless, adjustBackground);
			}

			string displayInlineHelp = null;

			if (themeLoader.Loaded)
			{
				displayInlineHelp = themeLoader.GetProperty("DisplayInlineHelp");
			}

			this.label1.Visible = string.IsNullOrEmpty(displayInlineHelp) || !FormattingFunctions.IsFalseValue(displayInlineHelp);
			this.label6.Visible = label1.Visible;
			if (adjustBackground)
			{
				painter.listView1_Resize();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptionsForm_CheckUpdatesClicked(object sender, EventArgs e)
		{
			CheckForUpdates(false);
		}

		/// <summary>
		/// Copies the shipped preset file into the roaming folder if it is not already there, then
		/// loads it. If the load throws the first time, the file is renamed with an _invalid suffix
		/// (for example p.xml to p_invalid.xml, plus an index when that name is taken), and the
		/// method calls itself once to copy and load a fresh file. A second failure returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool LoadPresets()
		{
			presetCollection = new PresetCollection();
			string fileName = GetProfileXmlFileName();

			string presetPath = appRoamingDir + Path.DirectorySeparatorChar + fileName;

			string srcPath = propman[BrareniaMain.appPresetsDirVarName] + fileName;

			string indexedFileName;

			if (!File.Exists(presetPath))
			{
				try
				{
					File.Copy(srcPath, presetPath);
				}
				catch
				{
					log.Error("Cannot copy " + srcPath + " to " + presetPath);
					return false;
				}
			}

			try
			{
				presetCollection.Load(presetPath);
			}
			catch (Exception)
			{
				if (!setupContentInvalid)
				{
					setupContentInvalid = true;

					indexedFileName = Path.GetDirectoryName(presetPath) + Path.DirectorySeparatorChar +
						Path.GetFileNameWithoutExtension(presetPath) + "_invalid" + Path.GetExtension(presetPath);
					indexedFileName = FileUtils.AppendIndexToFileName(indexedFileName);

					File.Move(presetPath, indexedFileName);
					return LoadPresets();
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Wired into FormProgress as its stop callback, so cancelling from the progress window
		/// cancels the converter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopProgressHandler_CancelConvert()
		{
			GetAVConverter().Cancel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void optionsForm_CultureChanged(string culture)
		{
			log.Trace("optionsForm_CultureChanged." + culture);
			locMgr.ApplyCultureForAll(culture);
			locMgr.WriteCurrentCulture();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptionsForm_AppThemeChanged(string themeId)
		{
			log.Trace("OptionsForm_AppThemeChanged. " + themeId);
			themeLoader.Load(themeId);
			SetTheme(true);
		}

		/// <summary>
		/// Hides the output-folder label and box and suspends layout while texts change;
		/// AfterSetCulture must follow to show them and resume layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void BeforeSetCulture()
		{
			this.SuspendLayout();
			this.label2.Visible = false;
			this.txtOutputFolder.Visible = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AfterSetCulture()
		{
			this.txtOutputFolder.Visible = true;
			this.label2.Visible = true;
			this.ResumeLayout();
		}

		/// <summary>
		/// Reapplies culture-dependent text and layout. The preset combo is widened when the only
		/// category is named "Default".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetCulture(string culture)
		{
			log.Trace("Starting SetCulture(). Culture = '" + culture);
			this.Text = GetAppTitleWithVersion();

			if (painter.Initialized)
			{
				painter.AdjustPresetCombo(presetCollection.Categories.Count == 1 && presetCollection.Categories[0] == "Default");
			}

			GetFormProgress().SetCaptionBase(CommonData.ConversionProgress, true);

			// The handler is detached while the categories are rebuilt, because clearing the items
			// resets the selection; otherwise it would refilter presets and store an index
			// mid-rebuild.
			cmbPresetCategory.SelectedIndexChanged -= cmbPresetCategory_SelectedIndexChanged;
			InitCategoryPreset();
			cmbPresetCategory.SelectedIndexChanged += new EventHandler(cmbPresetCategory_SelectedIndexChanged);

			if (painter.Initialized)
			{
				painter.AdjustOutputFolder(themeLoader.IsBorderless);
			}

			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Core_OnChangeCulture, this, null, null);
			}

			// Replays a selection change so that button states are refreshed for the new culture.
			if (listView.Items.Count > 0)
			{
				listView1_SelectedIndexChanged(listView, new EventArgs());
			}
		}

		/// <summary>
		/// Does nothing until a theme is loaded. Borderless themes remove the 3D borders from the
		/// list and the output box before the base class draws the theme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetTheme(bool createBackgrounds)
		{
			if (!themeLoader.Loaded)
			{
				return;
			}

			listView.BorderStyle = themeLoader.IsBorderless ? BorderStyle.None : BorderStyle.Fixed3D;
			txtOutputFolder.BorderStyle = themeLoader.IsBorderless ? BorderStyle.None : BorderStyle.Fixed3D;

			if (painter.Initialized)
			{
				painter.Adjust(themeLoader.IsBorderless, true);
			}

			base.SetTheme(createBackgrounds);

			UpdateThemeLayout(true);
		}

		#endregion

		#region BUTTONS HANDLERS
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Tag = true marks the folder as changed, so the Leave handler creates it and stores
			// it.
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				txtOutputFolder.Text = folderBrowserDialog.SelectedPath;
				txtOutputFolder.Tag = true;
			}
		}

		/// <summary>
		/// Makes sure the folder exists before it is opened. If creation fails, a folder under the
		/// personal profile directory is created instead, but the text box still holds the original
		/// path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonOpenFolder_Click(object sender, EventArgs e)
		{
			CreateOutputFolderIfNotExists(txtOutputFolder.Text);

			FileUtils.OpenDirectory(txtOutputFolder.Text);
		}

		/// <summary>
		/// Configures the converter for the current preset and starts converting the given items. A
		/// tag writer is attached only for MP3 output. The playlist flag needs all of these: the
		/// player check succeeds, the saved option equals 1, the app property is true, and the
		/// output is MP3 or .mp4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConvert_Click(IList<ConversionItem> items)
		{
			log.Debug("Convert");

			Preset p = GetCurPreset();

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("\tName:{0}\n \t{1}", p.Name, p.Description);
			log.Info(sb.ToString());

			GetAVConverter().SetPreset(p);

			bool isMp3 = GetCurPreset().Extension.ToLower() == AudioDefs.AudioFormat.GetFormatExt(AudioDefs.AudioFormat.ID.MP3);

			if (GetMp3TagWriter() != null && isMp3)
			{
				GetAVConverter().SetTagsWriter(GetMp3TagWriter());
			}
			else
			{
				GetAVConverter().SetTagsWriter(null);
			}

			bool fileListIniEnabled = false;

			try
			{
				// Any failure reading the player check or the option leaves the flag false.
				fileListIniEnabled =
					IsITunesInstalled() &&
					fsLastPresetIndexPropsProvider.GetInt(OptionsForm.SaveiTunesPlaylist_PN) == 1;
			}
			catch
			{
			}

			bool iTunesPlaylistEnabled = false;
			try
			{
				iTunesPlaylistEnabled = FormattingFunctions.IsTrueValue(propman[iTunesPlaylistEnabled_PN]);
			}
			catch { }

			fileListIniEnabled = fileListIniEnabled && iTunesPlaylistEnabled;

			fileListIniEnabled = fileListIniEnabled && (isMp3 || (GetCurPreset().Extension.ToLower() == ".mp4"));

			GetAVConverter().Convert(items, fileListIniEnabled);

			log.Debug("CONVERTED");
		}

		/// <summary>
		/// Stores the preset index and, only if the folder exists, the output folder, directly in
		/// the registry before the shutdown close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveOptionsBeforeClose()
		{
			registry.SetValue(LastPresetIndex_PN, cmbPreset.SelectedIndex);

			if (Directory.Exists(txtOutputFolder.Text))
			{
				registry.SetValue(LastOutputFolder_PN, txtOutputFolder.Text);
			}
		}
		#endregion

		/// <summary>
		/// Needs a selected item: with SelectedIndex -1 the indexer throws. The item's Object must
		/// be a Preset, otherwise the result is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Preset GetCurPreset()
		{
			return (cmbPreset.Items[cmbPreset.SelectedIndex] as CustomListItem<CustomListItemRow>).Object as Preset;
		}

		/// <summary>
		/// Builds the output path for one list row: the name-format dialog turns the source's base
		/// name into a safe file name inside the output folder. An index is appended when that file
		/// exists or its base name was already used in this batch, and the preset extension is then
		/// forced. The ConversionItem in the row's Tag is updated in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ConversionItem GetOutFileName(int i, string oldExt, bool isSelected, List<string> addedNames)
		{
			ConversionItem item;

			if (isSelected)
			{
				item = (ConversionItem)this.listView.SelectedItems[i].Tag;
			}
			else
			{
				item = (ConversionItem)this.listView.Items[i].Tag;
			}

			GetnameFormatForm().Extension = oldExt;
			item.OutFileName = Path.Combine(txtOutputFolder.Text, FileUtils.MakeSafeName(GetnameFormatForm().GetName(Path.GetFileNameWithoutExtension(item.FileName), true)));
			if (File.Exists(item.OutFileName) || addedNames.Contains(Path.GetFileNameWithoutExtension(item.OutFileName)))
			{
				item.OutFileName = FileUtils.AppendIndexToFileName(item.OutFileName, addedNames);
			}

			if (Path.GetExtension(item.OutFileName).ToLower() != oldExt.ToLower())
			{
				item.OutFileName = Path.ChangeExtension(item.OutFileName, oldExt);
			}
			return item;
		}

		/// <summary>
		/// Writes items back by position, so items must come from PrepareItems(true) with the
		/// selection unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveToSelectedFiles(IList<ConversionItem> items)
		{

			for (int i = 0; i < listView.SelectedItems.Count; i++)
			{
				listView.SelectedItems[i].Tag = items[i];
			}
		}

		/// <summary>
		/// Gives each row, either all rows or only the selected ones, a unique output path.
		/// addedNames collects base names as it goes, so two sources such as a.avi and b\a.avi do
		/// not map to the same output in one run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private IList<ConversionItem> PrepareItems(bool selected)
		{
			IList<ConversionItem> itemsResult = new List<ConversionItem>();
			Preset currentPreset = GetCurPreset();
			List<string> addedNames = new List<string>();

			if (selected)
			{
				for (int i = 0; i < this.listView.SelectedItems.Count; i++)
				{
					itemsResult.Add(GetOutFileName(i, currentPreset.Extension, selected, addedNames));
					addedNames.Add(Path.GetFileNameWithoutExtension(itemsResult[i].OutFileName));
				}
			}
			else
			{
				for (int i = 0; i < this.listView.Items.Count; i++)
				{
					itemsResult.Add(GetOutFileName(i, currentPreset.Extension, selected, addedNames));
					addedNames.Add(Path.GetFileNameWithoutExtension(itemsResult[i].OutFileName));
				}
			}

			return itemsResult;
		}

		/// <summary>
		/// Converts every row in the list, not only the selection, then shows the progress form.
		/// The display mode set before PrepareItems is replaced afterwards by one based on the item
		/// count: detailed for more than one item, simple otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void convertListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			log.Debug("convertListToolStripMenuItem_Click()");
			CreateOutputFolderIfNotExists(txtOutputFolder.Text);

			if (listView.SelectedItems.Count > 1)
			{
				GetFormProgress().DisplayMode = ProgressDisplayMode.ProgressDetailed;
			}
			else
			{
				GetFormProgress().DisplayMode = ProgressDisplayMode.ProgressSimple;
			}

			IList<ConversionItem> items = PrepareItems(false);
			StringBuilder sb = new StringBuilder();
			log.Debug("Operating with Files: ");
			foreach (ConversionItem item in items)
			{
				sb.Remove(0, sb.Length);
				sb.AppendFormat("\t{0}", item.OutFileName);

				TrackSet ts = item.TrackSet as TrackSet;
				if (ts != null)
				{
					// The audio-track count is logged only when it is unusual, either none or
					// several.
					if (ts.Tracks.Count > 1 || ts.Tracks.Count == 0)
					{
						sb.AppendFormat("; ATracks:{0}", ts.Tracks.Count);
					}
				}
				log.Debug(sb.ToString());
			}

			GetFormProgress().DisplayMode = items.Count > 1 ? ProgressDisplayMode.ProgressDetailed : ProgressDisplayMode.ProgressSimple;

			btnConvert_Click(items);

			GetFormProgress().ShowProgressForm(txtOutputFolder.Text);
		}

		/// <summary>
		/// Adds the chosen files one at a time, gathers duplicates and failures into one message,
		/// then selects and scrolls to the last row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAddFiles_Click(object sender, EventArgs e)
		{
			openFileDialog.RestoreDirectory = true;

			openFileDialog.Multiselect = true;

			StringBuilder notOpenedFiles = new StringBuilder();

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.UseWaitCursor = true;
				this.Refresh();

				Cursor.Current = Cursors.WaitCursor;

				// The list is hidden while many rows are added. For example, 8 existing rows plus
				// 3 new ones makes 11, which is over 10, so it is hidden until the loop ends.
				if ((openFileDialog.FileNames.Length > 10) || (openFileDialog.FileNames.Length + listView.Items.Count > 10))
				{
					listView.Visible = false;
				}

				foreach (string fileName in openFileDialog.FileNames)
				{
					try
					{
						AddFileToList(fileName);
					}
					catch (FileAdditionException ex)
					{
						notOpenedFiles.AppendFormat("{0}", Path.GetFileName(fileName));
						switch (ex.ErrorType)
						{
							case (FileAdditionException.ErrorTypeEnum.AlreadyExist):
								{
									notOpenedFiles.Append("\t - this file is already in the Files List; it was not added again.\r\n");
									break;
								}
							default:
								{
									this.log.Error("There was impossible to add File to List. Message of error: " + ex.Message);
									break;
								}
						}
					}
				}
			}

			listView.Visible = true;

			if (listView.Items.Count > 0)
			{
				listView.SelectedItems.Clear();
				listView.Items[listView.Items.Count - 1].Selected = true;
				listView.Select();
				listView.Items[listView.Items.Count - 1].Focused = true;
				listView.EnsureVisible(listView.Items.Count - 1);

				painter.listView1_Resize();
			}

			Cursor.Current = Cursors.Default;

			this.UseWaitCursor = false;

			if (notOpenedFiles.Length > 0)
			{
				MessageBox.Show(CommonData.FilesNotOpened + "\r\n\r\n" + notOpenedFiles.ToString(), "Error!");
			}
		}

		/// <summary>
		/// Rejects a path already in the list (case-insensitive) with AlreadyExist. It then probes
		/// duration, video track, audio tracks and tags, and stores a ConversionItem in the new
		/// row's Tag. Any other error, including the unknown-duration case, is rethrown as an
		/// Unknown FileAdditionException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddFileToList(string fileName)
		{
			foreach (ListViewItem item2 in listView.Items)
			{
				if (string.Compare(item2.Text, fileName, true) == 0)
				{
					throw new FileAdditionException("", FileAdditionException.ErrorTypeEnum.AlreadyExist);
				}
			}

			try
			{
				double fileLength = (GetAVConverter() as IVideoHelper).GetDuration(fileName);

				ConversionInfo cInfo = new ConversionInfo();

				cInfo.SelectedVideoTrackId = (GetAVConverter() as IVideoHelper).GetVideoTrackId(fileName);

				if (fileLength == -1)
				{
					throw new FileAdditionException("Could not get duration of file " + fileName +
						"\r\nPlease rename the file and try again.",
						FileAdditionException.ErrorTypeEnum.Unknown);
				}

				ListViewItem newItem = listView.Items.Add(fileName);

				// Duration in seconds becomes ticks (×10^7). For example, 75.5 s gives
				// "00:01:15.5000000", and the first 8 characters, "00:01:15", are shown.
				newItem.SubItems.Add((new TimeSpan((long)(fileLength * Math.Pow(10, 7)))).ToString().Substring(0, 8));

				GetnameFormatForm().Extension = GetExtensionFromPreset();

				ITrackSet iTS = (GetAVConverter() as IVideoHelper).GetAudioTracks(fileName);

				TrackSet ts = iTS as TrackSet;

				// With at least one audio track, the first track is preselected; with none, the
				// selection list is emptied, so no track is sent to the converter.
				if (ts.Tracks.Count > 0)
				{
					cInfo.SelectedAudioTrackIds[0] = 0;
				}
				else
				{
					cInfo.SelectedAudioTrackIds.Clear();
				}

				if (GetMp3TagWriter() != null)
				{
					BasicInfo bi = (GetMp3TagWriter() as IMp3TagReader).Read(fileName);
					if (bi != null)
					{
						cInfo.TagAlbum = bi.TagAlbum;
						cInfo.TagArtist = bi.TagArtist;
						cInfo.TagArtWork = bi.TagArtWork;
						cInfo.TagComment = bi.TagComment;
						cInfo.TagGenre = bi.TagGenre;
						cInfo.TagTitle = bi.TagTitle;
						cInfo.TagTrack = bi.TagTrack;
						cInfo.TagYear = bi.TagYear;
					}
				}

				newItem.Tag = new ConversionItem(fileName, Path.GetFileNameWithoutExtension(fileName), cInfo, fileLength, ts);

				currentRow = newItem.Index;
			}
			catch (Exception e)
			{
				throw new FileAdditionException(e.Message, FileAdditionException.ErrorTypeEnum.Unknown);
			}
		}

		/// <summary>
		/// Recomputes currentRow and then the button states; it is called after every list change
		/// and after selection settles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshCurrentRow()
		{
			currentRow = -1;
			int count = listView.Items.Count;

			if (count != 0 && listView.SelectedItems.Count == 1)
			{
				currentRow = listView.SelectedItems[0].Index;
			}

			RefreshControls();
		}

		/// <summary>
		/// Sets button enable states from the list. Move down is disabled if any selected row is
		/// the last row, and move up if any is the first. For example, with rows 0–4 and rows 0 and
		/// 2 selected, up is disabled and down stays enabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshControls()
		{
			btnRemoveSelected.Enabled = listView.SelectedIndices.Count > 0;

			// The tags button follows the remove button only when the controller's AllowRemoteHelp
			// property is a true value.
			if (FormattingFunctions.IsTrueValue(controller.PropMan[StringsOnl.AllowRemoteHelp]))
			{
				btnTags.Enabled = btnRemoveSelected.Enabled;
			}

			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Core_RefreshControls, null, null, null);
			}

			btnConvert.Enabled = listView.Items.Count > 0;

			this.btnMoveCutCurDown.Enabled = listView.SelectedIndices.Count != 0 && listView.Items.Count > 1;
			foreach (int idx in listView.SelectedIndices)
			{
				if (idx == listView.Items.Count - 1)
				{
					this.btnMoveCutCurDown.Enabled = false;
				}
			}

			this.btnMoveCutCurUp.Enabled = listView.SelectedIndices.Count != 0 && listView.Items.Count > 1;
			foreach (int idx in listView.SelectedIndices)
			{
				if (idx == 0)
				{
					this.btnMoveCutCurUp.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Removes selected rows by taking SelectedItems[0] count times, because the collection
		/// shrinks with each removal. It then selects the row that took the first removed row's
		/// place, clamped to the end. For example, removing rows 3 and 4 of 5 selects the new last
		/// row, 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnRemoveSelected_Click(object sender, EventArgs e)
		{
			listView.BeginUpdate();
			int count = listView.SelectedItems.Count;
			if (count < 1)
			{
				listView.EndUpdate();
				return;
			}

			int index = listView.SelectedItems[0].Index;
			for (int i = 0; i < count; i++)
			{
				listView.SelectedItems[0].Remove();
			}

			if (listView.Focused && listView.FocusedItem != null)
			{
				listView.FocusedItem.Selected = true;
				listView.FocusedItem.EnsureVisible();
			}
			else if (listView.Items.Count != 0)
			{
				if (index >= listView.Items.Count)
				{
					index = listView.Items.Count - 1;
				}
				listView.Items[index].Focused = true;
				listView.Items[index].Selected = true;
			}

			listView.Select();
			listView.EndUpdate();

			painter.listView1_Resize();
			RefreshCurrentRow();
		}

		/// <summary>
		/// Restarting the selectionChanged timer on every change means RefreshCurrentRow runs once,
		/// one timer interval after the selection stops changing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectionChanged.Stop();
			selectionChanged.Start();
			listView.Refresh(false);
		}

		/// <summary>
		/// false is cached before the check, so an exception leaves the answer false and it is not
		/// retried.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsITunesInstalled()
		{
			if (iTunesInstalled == null)
			{
				iTunesInstalled = false;
				try
				{
					iTunesInstalled = iTunesHelper.IsITtunesInstalled;
				}
				catch
				{
				}
			}
			return (bool)iTunesInstalled;
		}

		/// <summary>
		/// Loads the provider with the current player state, theme list, theme and culture, shows
		/// the dialog, and writes the values to the registry only on OK. The player state is
		/// reported only when the playlist property is set and is neither "0" nor "false".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOptions_Click(object sender, EventArgs e)
		{
			log.Debug("btnOptions_Click()");
			string playlistEnabled = propman[iTunesPlaylistEnabled_PN];
			if (!string.IsNullOrEmpty(playlistEnabled) && playlistEnabled != "0" && playlistEnabled != "false")
			{
				fsLastPresetIndexPropsProvider.Set(OptionsForm.ITunesInstalled_PN, IsITunesInstalled());
			}
			else
			{
				fsLastPresetIndexPropsProvider.Set(OptionsForm.ITunesInstalled_PN, false);
			}

			fsLastPresetIndexPropsProvider.Set(OptionsFormBase.AvailableThemes_PN, availableThemes);
			fsLastPresetIndexPropsProvider.Set(OptionsFormBase.CurrentTheme_PN, themeLoader != null ? themeLoader.Name : "");
			fsLastPresetIndexPropsProvider.Set(OptionsFormBase.CurrentCulture_PN, locMgr.CurrentCulture);

			if (GetOptionsForm().ShowModal(fsLastPresetIndexPropsProvider) == DialogResult.OK)
			{
				((IPropsSaveToHelper)fsLastPresetIndexPropsProvider).SaveTo(new RegistryPropsWriter(appRegKey));
			}
		}

		/// <summary>
		/// Returns an empty string when the selected item is not a Preset; with no selection
		/// GetCurPreset throws first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetExtensionFromPreset()
		{
			Preset preset = GetCurPreset();
			if (preset != null)
			{
				return preset.Extension;
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnNameFormat_Click(object sender, EventArgs e)
		{
			GetnameFormatForm().Extension = GetExtensionFromPreset();
			GetnameFormatForm().ShowDialog(this);
		}

		/// <summary>
		/// PrepareItems(true) also recomputes the selected rows' output names before the tags
		/// dialog edits them; the items are written back only when the dialog returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnTags_Click(object sender, EventArgs e)
		{
			IList<ConversionItem> items = PrepareItems(true);
			if (GetTagsForm().ShowModal(this, items))
			{
				SaveToSelectedFiles(items);
			}
		}

		/// <summary>
		/// Builds the audio-track submenu for a single selected row, with one entry per track, and
		/// checks the entry at the position stored in SelectedAudioTrackIds[0].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			removeSelectedToolStripMenuItem.Enabled = listView.SelectedItems.Count == 1;
			tagsToolStripMenuItem.Enabled = removeSelectedToolStripMenuItem.Enabled && btnTags.Enabled;
			saveListToolStripMenuItem.Enabled = listView.Items.Count > 0;
			clearListToolStripMenuItem.Enabled = saveListToolStripMenuItem.Enabled;
			audioTracksToolStripMenuItem.DropDownItems.Clear();

			if (listView.SelectedItems.Count == 1)
			{
				ConversionItem item = (ConversionItem)listView.SelectedItems[0].Tag;
				TrackSet ts = item.TrackSet as TrackSet;
				ToolStripItem menuItem;
				foreach (TrackSet.BasicTrackInfo track in ts.Tracks)
				{
					menuItem = audioTracksToolStripMenuItem.DropDownItems.Add(track.Name, null, new EventHandler(audioTrackMenuItem_Click));
					menuItem.Tag = track.InternalIndex;
				}

				ConversionInfo info = (ConversionInfo)item.Info;
				if (info.SelectedAudioTrackIds.Count > 0)
				{
					ToolStripMenuItem selectedItem = audioTracksToolStripMenuItem.DropDownItems[info.SelectedAudioTrackIds[0]] as ToolStripMenuItem;
					selectedItem.Checked = true;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ConversionItem GetSelectedConversionItem()
		{
			if (listView.SelectedItems.Count == 1)
			{
				return (ConversionItem)listView.SelectedItems[0].Tag;
			}
			return null;
		}

		/// <summary>
		/// Records the clicked entry's position in the submenu, not its Tag, as the selected track.
		/// A row with no tracks has no entries, so the assignment to element 0 cannot run for an
		/// empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void audioTrackMenuItem_Click(object sender, EventArgs e)
		{
			ConversionItem item = GetSelectedConversionItem();
			if (item != null)
			{
				int selectedIndex = 0;
				for (int i = 0; i < audioTracksToolStripMenuItem.DropDownItems.Count; i++)
				{
					if (audioTracksToolStripMenuItem.DropDownItems[i] == sender)
					{
						selectedIndex = i;
					}
				}

				ConversionInfo info = (ConversionInfo)item.Info;
				for (int i = 0; i < audioTracksToolStripMenuItem.DropDownItems.Count; i++)
				{
					(audioTracksToolStripMenuItem.DropDownItems[i] as ToolStripMenuItem).Checked = false;
				}

				info.SelectedAudioTrackIds[0] = selectedIndex;
				(sender as ToolStripMenuItem).Checked = true;
			}
		}

		/// <summary>
		/// Also used by the load-list handler to empty the list before reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearAllBtnClick(object sender, EventArgs e)
		{
			listView.Items.Clear();

			painter.listView1_Resize();

			RefreshCurrentRow();
		}

		/// <summary>
		/// Writes one path per line with CRLF endings, in list order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveListToMenuItemClick(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				int cnt = listView.Items.Count;
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < cnt; i++)
				{
					sb.AppendFormat("{0}\r\n", listView.Items[i].Text);
				}

				TextWriter tw = new StreamWriter(saveFileDialog.FileName);
				tw.Write(sb.ToString());
				tw.Close();
			}
		}

		/// <summary>
		/// Replaces the list with the paths read from the file. Reading stops at end of file or at
		/// the first empty line, and entries that fail are reported together at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadListFromMenuItemClick(object sender, EventArgs e)
		{
			if (openDialogDragDropList.ShowDialog(this) == DialogResult.OK)
			{
				ClearAllBtnClick(sender, e);
				StringBuilder sb = new StringBuilder();
				string line;
				TextReader tr = new StreamReader(openDialogDragDropList.FileName);
				while (!string.IsNullOrEmpty(line = tr.ReadLine()))
				{
					try
					{
						AddFileToList(line);
					}
					catch (FileAdditionException ex)
					{
						sb.AppendFormat("{0}", Path.GetFileName(line));
						switch (ex.ErrorType)
						{
							case (FileAdditionException.ErrorTypeEnum.AlreadyExist):
								{
									sb.Append("\t - this file is already in the Files List; it was not added again.\r\n");
									break;
								}
							default:
								{
									this.log.Error("There was impossible to add File to List. Message of error: " + ex.Message);
									break;
								}
						}
					}
				}
				tr.Close();
				RefreshControls();
				if (sb.Length > 0)
				{
					MessageBox.Show(CommonData.FilesNotOpened + "\r\n\r\n" + sb.ToString(), "Error!");
				}
			}
		}

		/// <summary>
		/// Creates the folder if needed. On failure it tries appPersonalProfileDir once, and the
		/// recursion ends there because that folder then returns false itself. It returns true when
		/// either folder exists afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CreateOutputFolderIfNotExists(string folder)
		{
			if (!Directory.Exists(folder))
			{
				try
				{
					Directory.CreateDirectory(folder);
				}
				catch
				{
					if (folder == appPersonalProfileDir)
					{
						return false;
					}
					else
					{
						return CreateOutputFolderIfNotExists(appPersonalProfileDir);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// An empty or relative path is replaced with the profile directory. When the box is marked
		/// changed (Tag true), the folder is created and stored; if creation fails, focus returns
		/// to the box and the change mark stays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtOutputFolder_Leave(object sender, EventArgs e)
		{
			if (txtOutputFolder.Text == "" || !Path.IsPathRooted(txtOutputFolder.Text))
			{
				txtOutputFolder.Text = appPersonalProfileDir;
				(sender as Control).Tag = true;
			}

			if ((sender as Control).Tag != null && (bool)(sender as Control).Tag)
			{
				if (!CreateOutputFolderIfNotExists(txtOutputFolder.Text))
				{
					(sender as Control).Focus();
					return;
				}
				(sender as Control).Tag = false;
				registry.SetValueSafe(LastOutputFolder_PN, txtOutputFolder.Text);
			}
		}

		/// <summary>
		/// Any key except Tab marks the folder as edited; Tab is excluded because it is how focus
		/// leaves the box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtOutputFolder_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
			{
				(sender as Control).Tag = true;
			}
		}

		/// <summary>
		/// Refills the preset combo and stores the category index at once, so the index is saved
		/// even if the form does not close normally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmbPresetCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			CategoryComboChanged((sender as ComboBox).SelectedIndex);
			fsOptionsPropsProvider.Set(LastCategoryIndex_PN, (sender as ComboBox).SelectedIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmbPresetCategory_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (appExtender != null)
			{
				appExtender.DoAction(Actions.Action_WebsileVisit, null, null, null);
			}
		}

		/// <summary>
		/// Adds only dropped files whose lowercase extension occurs somewhere in the open dialog's
		/// filter text. A file with no extension gives an empty string, which Contains always
		/// matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeVidToPod_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			StringBuilder notOpenedFiles = new StringBuilder();

			foreach (string file in files)
			{
				if (openFileDialog.Filter.Contains(Path.GetExtension(file).ToLower()))
				{
					// As with Add files, a file that cannot be added is named in one message after
					// the drop, and the other files are still added.
					try
					{
						AddFileToList(file);
					}
					catch (FileAdditionException ex)
					{
						notOpenedFiles.AppendLine(Path.GetFileName(file));
						this.log.Error("There was impossible to add File to List. Message of error: " + ex.Message);
					}
				}
			}
			if (listView.Items.Count > 0)
			{
				listView.EnsureVisible(listView.Items.Count - 1);
			}
			painter.listView1_Resize();
			RefreshControls();
			if (notOpenedFiles.Length > 0)
			{
				MessageBox.Show(CommonData.FilesNotOpened + "\r\n\r\n" + notOpenedFiles.ToString(), "Error!");
			}
		}

		/// <summary>
		/// Every drag is accepted as a copy; filtering happens in the drop handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeVidToPod_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCutCurUp_Click(object sender, EventArgs e)
		{
			listView.BeginUpdate();
			// Nothing moves when the first selected row is already at the top.
			if ((listView.SelectedIndices.Count != 0) && (listView.SelectedIndices[0] < 1))
			{
				listView.Focus();
				listView.EndUpdate();
				return;
			}
			// SelectedIndices come in ascending order, so a block of selected rows moves up one
			// step without rows overtaking each other. Each row is swapped with the one above by
			// moving that one below it.
			foreach (int idx in listView.SelectedIndices)
			{
				ListViewItem toto = listView.Items[idx - 1];
				listView.Items.RemoveAt(idx - 1);
				listView.Items.Insert(idx, toto);
				listView.Focus();
				listView.Items[idx].Selected = false;
				listView.Items[idx - 1].Focused = true;
				listView.Items[idx - 1].Selected = true;
				listView.Items[idx - 1].EnsureVisible();
			}
			listView.EndUpdate();
			RefreshCurrentRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCutCurDown_Click(object sender, EventArgs e)
		{
			listView.BeginUpdate();
			int cnt = listView.SelectedIndices.Count;
			// Nothing moves when the last selected row is already at the bottom. Otherwise rows
			// are handled from the bottom up, so a lower selected row moves before the one above
			// it can land in its place.
			if ((listView.SelectedIndices.Count != 0) && (listView.SelectedIndices[cnt - 1] > listView.Items.Count - 2))
			{
				listView.Focus();
				listView.EndUpdate();
				return;
			}
			int idx;
			for (int i = cnt - 1; i >= 0; i--)
			{
				idx = listView.SelectedIndices[i];
				ListViewItem toto = listView.Items[idx + 1];
				listView.Items.RemoveAt(idx + 1);
				listView.Items.Insert(idx, toto);
				listView.Focus();
				listView.Items[idx].Selected = false;
				listView.Items[idx + 1].Focused = true;
				listView.Items[idx + 1].Selected = true;
				listView.Items[idx + 1].EnsureVisible();
			}
			listView.EndUpdate();
			RefreshCurrentRow();
		}

		/// <summary>
		/// Passes the converter's format, codec and extension lists (and the extender, once) to the
		/// editor and opens it on the selected preset or a new one. On OK the returned collection
		/// replaces the current one, is saved, and both combos are rebuilt with the old positions
		/// restored where still valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnEditPresets_Click(object sender, EventArgs e)
		{
			IPresetEditor presetEditor = GetPresetEditor();
			if (presetEditor == null)
			{
				return;
			}
			int category = cmbPresetCategory.SelectedIndex;
			int preset = cmbPreset.SelectedIndex;
			presetEditorPropsProvider.Set(presetEditor.FormatList_PN, GetAVConverter().GetSupportedVideoFormatsDict());
			presetEditorPropsProvider.Set(presetEditor.CodecList_PN, GetAVConverter().GetSupportedVideoCodecsDict());

			if (appExtender != null && !presetEditorPropsProvider.ContainsKey(presetEditor.AppExtender_PN))
			{
				presetEditorPropsProvider.Set(presetEditor.AppExtender_PN, appExtender);
			}

			presetEditorPropsProvider.Set(presetEditor.VideoExtensioList_PN, GetAVConverter().GetVideoExtensions());
			presetEditor.Init(presetCollection);

			Preset editPreset = (cmbPreset.SelectedItem != null) ?
									(cmbPreset.SelectedItem as CustomListItem<CustomListItemRow>).Object as Preset :
									new Preset();

			if (presetEditor.ShowModal(this, presetEditorPropsProvider, editPreset))
			{
				presetCollection = presetEditor.GetPresetCollection();

				presetCollection.Save();

				CategoryComboChanged(cmbPresetCategory.SelectedIndex);
				cmbPresetCategory.Items.Clear();
				foreach (string s in presetCollection.Categories)
				{
					cmbPresetCategory.Items.Add(s);
				}

				// A category index past the new end falls back to the first category.
				if (category >= cmbPresetCategory.Items.Count)
				{
					category = 0;
				}

				InitCategoryPreset();

				cmbPresetCategory.SelectedIndex = category;

				if (preset < cmbPreset.Items.Count && preset > 0)
				{
					cmbPreset.SelectedIndex = preset;
				}
				else
				{
					cmbPreset.SelectedIndex = cmbPreset.Items.Count > 0 ? 0 : -1;
				}
				cmbPreset.Refresh();
				cmbPresetCategory.Refresh();
			}
		}

		/// <summary>
		/// Adds each tick's interval until the sum passes closeAfterSec. With the default 100 ms
		/// interval and StartShutdown(50), the first tick makes the sum 100, which is over 50, so
		/// the form closes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void timerCloseApp_Tick(object sender, EventArgs e)
		{
			timerIntervalsSum += (sender as System.Windows.Forms.Timer).Interval;
			if (timerIntervalsSum > closeAfterSec)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Starts the local program found by GetAppPath with the culture name as its argument if it
		/// exists. Otherwise it opens a web address built from the root, an optional locale segment
		/// ending in '/', and the program page part.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CmbHelp_Click(object sender, EventArgs e)
		{
			Process process = new Process();

			process.StartInfo.FileName = Functions.GetAppPath(appAsmName);

			if (File.Exists(process.StartInfo.FileName))
			{
				process.StartInfo.Arguments = Thread.CurrentThread.CurrentCulture.Name;
				process.Start();
				return;
			}

			StringBuilder sb = new StringBuilder(Programs.CompanyRootUrl);
			string l = LocaleUtils.GetLocaleSpecificUrlSubstring(Thread.CurrentThread.CurrentCulture.Name);
			if (!string.IsNullOrEmpty(l))
			{
				sb.AppendFormat("{0}/", l);
			}
			sb.Append(Programs.GetProgramPageUrlSubstring(Programs.ID.FreeDVDVideoConverter));

			Process.Start(sb.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listView.Items)
			{
				item.Selected = true;
			}
		}

		/// <summary>
		/// One-shot: the timer stops itself, so RefreshCurrentRow runs once per burst of selection
		/// changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectionChanged_Timer_Tick(object sender, EventArgs e)
		{
			selectionChanged.Stop();
			RefreshCurrentRow();
		}

		/// <summary>
		/// A click that clears the selection selects the last row again, so a non-empty list always
		/// keeps a selection after a click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView1_MouseUp(object sender, MouseEventArgs e)
		{
			if (listView.SelectedIndices.Count == 0 && listView.Items.Count > 0)
			{
				listView.SelectedIndices.Add(listView.Items.Count - 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds and wires the controls. The category combo's SelectedIndexChanged is not attached
		/// here; InitPresetCategory attaches it after the first fill.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.saveListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.audioTracksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openDialogDragDropList = new System.Windows.Forms.OpenFileDialog();
			this.timerCloseApp = new System.Windows.Forms.Timer(this.components);
			this.buttonsToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnEditPresets = new System.Windows.Forms.Button();
			this.btnMoveCutCurUp = new System.Windows.Forms.Button();
			this.btnMoveCutCurDown = new System.Windows.Forms.Button();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOpenFolder = new System.Windows.Forms.Button();
			this.selectionChanged = new System.Windows.Forms.Timer(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.cmbPresetCategory = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOptions = new System.Windows.Forms.Button();
			this.btnRemoveSelected = new System.Windows.Forms.Button();
			this.btnAddFiles = new System.Windows.Forms.Button();
			this.btnConvert = new System.Windows.Forms.Button();
			this.txtOutputFolder = new System.Windows.Forms.TextBox();
			this.btnTags = new System.Windows.Forms.Button();
			this.btnNameFormat = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbPreset = new AlnoZa.Controls.DoubleCombo();
			this.listView = new AlnoZa.Controls.SkinListView();
			this.columnFileName = new System.Windows.Forms.ColumnHeader();
			this.columnDuration = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			this.openFileDialog.Multiselect = true;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addFilesToolStripMenuItem,
				this.toolStripSeparator1,
				this.selectAllToolStripMenuItem,
				this.removeSelectedToolStripMenuItem,
				this.clearListToolStripMenuItem,
				this.toolStripSeparator2,
				this.tagsToolStripMenuItem,
				this.toolStripSeparator3,
				this.saveListToolStripMenuItem,
				this.loadListToolStripMenuItem,
				this.toolStripSeparator4,
				this.audioTracksToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// addFilesToolStripMenuItem
			// 
			this.addFilesToolStripMenuItem.Name = "addFilesToolStripMenuItem";
			resources.ApplyResources(this.addFilesToolStripMenuItem, "addFilesToolStripMenuItem");
			this.addFilesToolStripMenuItem.Click += new System.EventHandler(this.btnAddFiles_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// removeSelectedToolStripMenuItem
			// 
			this.removeSelectedToolStripMenuItem.Name = "removeSelectedToolStripMenuItem";
			resources.ApplyResources(this.removeSelectedToolStripMenuItem, "removeSelectedToolStripMenuItem");
			this.removeSelectedToolStripMenuItem.Click += new System.EventHandler(this.btnRemoveSelected_Click);
			// 
			// clearListToolStripMenuItem
			// 
			this.clearListToolStripMenuItem.Name = "clearListToolStripMenuItem";
			resources.ApplyResources(this.clearListToolStripMenuItem, "clearListToolStripMenuItem");
			this.clearListToolStripMenuItem.Click += new System.EventHandler(this.ClearAllBtnClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tagsToolStripMenuItem
			// 
			this.tagsToolStripMenuItem.Name = "tagsToolStripMenuItem";
			resources.ApplyResources(this.tagsToolStripMenuItem, "tagsToolStripMenuItem");
			this.tagsToolStripMenuItem.Click += new System.EventHandler(this.btnTags_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// saveListToolStripMenuItem
			// 
			this.saveListToolStripMenuItem.Name = "saveListToolStripMenuItem";
			resources.ApplyResources(this.saveListToolStripMenuItem, "saveListToolStripMenuItem");
			this.saveListToolStripMenuItem.Click += new System.EventHandler(this.SaveListToMenuItemClick);
			// 
			// loadListToolStripMenuItem
			// 
			this.loadListToolStripMenuItem.Name = "loadListToolStripMenuItem";
			resources.ApplyResources(this.loadListToolStripMenuItem, "loadListToolStripMenuItem");
			this.loadListToolStripMenuItem.Click += new System.EventHandler(this.LoadListFromMenuItemClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// audioTracksToolStripMenuItem
			// 
			this.audioTracksToolStripMenuItem.Name = "audioTracksToolStripMenuItem";
			resources.ApplyResources(this.audioTracksToolStripMenuItem, "audioTracksToolStripMenuItem");
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "txt";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// openDialogDragDropList
			// 
			resources.ApplyResources(this.openDialogDragDropList, "openDialogDragDropList");
			// 
			// timerCloseApp
			// 
			this.timerCloseApp.Tick += new System.EventHandler(this.timerCloseApp_Tick);
			// 
			// btnEditPresets
			// 
			resources.ApplyResources(this.btnEditPresets, "btnEditPresets");
			this.btnEditPresets.Name = "btnEditPresets";
			this.buttonsToolTip.SetToolTip(this.btnEditPresets, resources.GetString("btnEditPresets.ToolTip"));
			this.btnEditPresets.UseVisualStyleBackColor = true;
			this.btnEditPresets.Click += new System.EventHandler(this.btnEditPresets_Click);
			// 
			// btnMoveCutCurUp
			// 
			resources.ApplyResources(this.btnMoveCutCurUp, "btnMoveCutCurUp");
			this.btnMoveCutCurUp.Name = "btnMoveCutCurUp";
			this.buttonsToolTip.SetToolTip(this.btnMoveCutCurUp, resources.GetString("btnMoveCutCurUp.ToolTip"));
			this.btnMoveCutCurUp.UseVisualStyleBackColor = true;
			this.btnMoveCutCurUp.Click += new System.EventHandler(this.btnCutCurUp_Click);
			// 
			// btnMoveCutCurDown
			// 
			resources.ApplyResources(this.btnMoveCutCurDown, "btnMoveCutCurDown");
			this.btnMoveCutCurDown.Name = "btnMoveCutCurDown";
			this.buttonsToolTip.SetToolTip(this.btnMoveCutCurDown, resources.GetString("btnMoveCutCurDown.ToolTip"));
			this.btnMoveCutCurDown.UseVisualStyleBackColor = true;
			this.btnMoveCutCurDown.Click += new System.EventHandler(this.btnCutCurDown_Click);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.buttonsToolTip.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOpenFolder
			// 
			resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
			this.btnOpenFolder.Name = "btnOpenFolder";
			this.buttonsToolTip.SetToolTip(this.btnOpenFolder, resources.GetString("btnOpenFolder.ToolTip"));
			this.btnOpenFolder.UseVisualStyleBackColor = true;
			this.btnOpenFolder.Click += new System.EventHandler(this.buttonOpenFolder_Click);
			// 
			// selectionChanged
			// 
			this.selectionChanged.Tick += new System.EventHandler(this.selectionChanged_Timer_Tick);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cmbPresetCategory
			// 
			this.cmbPresetCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbPresetCategory, "cmbPresetCategory");
			this.cmbPresetCategory.FormattingEnabled = true;
			this.cmbPresetCategory.Name = "cmbPresetCategory";
			this.cmbPresetCategory.Tag = "";
			this.cmbPresetCategory.SelectionChangeCommitted += new System.EventHandler(this.cmbPresetCategory_SelectionChangeCommitted);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnOptions
			// 
			resources.ApplyResources(this.btnOptions, "btnOptions");
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.UseVisualStyleBackColor = true;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// btnRemoveSelected
			// 
			resources.ApplyResources(this.btnRemoveSelected, "btnRemoveSelected");
			this.btnRemoveSelected.Name = "btnRemoveSelected";
			this.btnRemoveSelected.UseVisualStyleBackColor = true;
			this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
			// 
			// btnAddFiles
			// 
			this.btnAddFiles.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btnAddFiles, "btnAddFiles");
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.UseVisualStyleBackColor = true;
			this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
			// 
			// btnConvert
			// 
			resources.ApplyResources(this.btnConvert, "btnConvert");
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.UseVisualStyleBackColor = true;
			this.btnConvert.Click += new System.EventHandler(this.convertListToolStripMenuItem_Click);
			// 
			// txtOutputFolder
			// 
			this.txtOutputFolder.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.txtOutputFolder, "txtOutputFolder");
			this.txtOutputFolder.Name = "txtOutputFolder";
			this.txtOutputFolder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtOutputFolder_KeyUp);
			this.txtOutputFolder.Leave += new System.EventHandler(this.txtOutputFolder_Leave);
			// 
			// btnTags
			// 
			resources.ApplyResources(this.btnTags, "btnTags");
			this.btnTags.Name = "btnTags";
			this.btnTags.UseVisualStyleBackColor = true;
			this.btnTags.Click += new System.EventHandler(this.btnTags_Click);
			// 
			// btnNameFormat
			// 
			resources.ApplyResources(this.btnNameFormat, "btnNameFormat");
			this.btnNameFormat.Name = "btnNameFormat";
			this.btnNameFormat.UseVisualStyleBackColor = true;
			this.btnNameFormat.Click += new System.EventHandler(this.btnNameFormat_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// cmbPreset
			// 
			this.cmbPreset.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cmbPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPreset.DynamicItemHeight = true;
			resources.ApplyResources(this.cmbPreset, "cmbPreset");
			this.cmbPreset.FormattingEnabled = true;
			this.cmbPreset.Line1Font = new System.Drawing.Font("Tahoma", 8.45F, System.Drawing.FontStyle.Bold);
			this.cmbPreset.Line2Font = new System.Drawing.Font("Tahoma", 8.6F);
			this.cmbPreset.Name = "cmbPreset";
			this.cmbPreset.PreciseHeight = 0;
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnFileName,
				this.columnDuration});
			this.listView.ContextMenuStrip = this.contextMenuStrip;
			this.listView.DrawBackgroundImage = true;
			this.listView.FullRowSelect = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView.HideSelection = false;
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.FreeVidToPod_DragDrop);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.FreeVidToPod_DragEnter);
			this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			// 
			// columnFileName
			// 
			resources.ApplyResources(this.columnFileName, "columnFileName");
			// 
			// Main
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label6);
			this.Controls.Add(this.btnEditPresets);
			this.Controls.Add(this.cmbPreset);
			this.Controls.Add(this.btnMoveCutCurUp);
			this.Controls.Add(this.btnMoveCutCurDown);
			this.Controls.Add(this.cmbPresetCategory);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOptions);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.btnRemoveSelected);
			this.Controls.Add(this.btnAddFiles);
			this.Controls.Add(this.btnConvert);
			this.Controls.Add(this.txtOutputFolder);
			this.Controls.Add(this.btnTags);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOpenFolder);
			this.Controls.Add(this.btnNameFormat);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Main";
			this.Activated += new System.EventHandler(this.FreeVidToPod_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FreeVidToPod_FormClosing);
			this.Load += new System.EventHandler(this.FreeVidToPod_Load);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtOutputFolder;
		private System.Windows.Forms.Button btnConvert;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Button btnAddFiles;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private AlnoZa.Controls.SkinListView listView;
		private System.Windows.Forms.ColumnHeader columnFileName;
		private System.Windows.Forms.ColumnHeader columnDuration;
		private System.Windows.Forms.Button btnRemoveSelected;
		private System.Windows.Forms.Button btnOptions;
		private System.Windows.Forms.Button btnNameFormat;
		private System.Windows.Forms.Button btnTags;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeSelectedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tagsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem saveListToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripMenuItem loadListToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openDialogDragDropList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem audioTracksToolStripMenuItem;
		private System.Windows.Forms.ComboBox cmbPresetCategory;
		private AlnoZa.Controls.DoubleCombo cmbPreset;
		private System.Windows.Forms.Button btnEditPresets;
		private System.Windows.Forms.Button btnMoveCutCurUp;
		private System.Windows.Forms.Button btnMoveCutCurDown;
		/// <summary>
		/// Close delay timer, started by StartShutdown; its interval is not set here, so the
		/// WinForms default of 100 ms applies.
		/// </summary>
		private System.Windows.Forms.Timer timerCloseApp;
		private System.Windows.Forms.Button btnOpenFolder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolTip buttonsToolTip;
		/// <summary>
		/// Debounce timer for list selection changes, restarted by listView1_SelectedIndexChanged.
		/// </summary>
		private System.Windows.Forms.Timer selectionChanged;

		/// <summary>
		/// Positions the main form's controls relative to sizes and locations recorded in Init.
		/// Later adjustments always start from these recorded values, so repeated calls do not
		/// accumulate offsets.
		/// </summary>
		private class MainLayoutAdjuster : LayoutAdjusterBase
		{
			private Main mainForm;
			private int presetComboInitialX;
			private bool lastBorderless;

			/// <summary>
			/// Must run after the form is laid out. The list column is keyed by its ToString text,
			/// and the other controls by their Name.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Init(Form owner)
			{
				base.Init(owner);
				mainForm = form as Main;
				initialDimensions[mainForm.txtOutputFolder.Name] = mainForm.txtOutputFolder.Width;
				initialDimensions[mainForm.listView.Columns[0].ToString()] = mainForm.listView.Columns[0].Width;
				initialLocations[mainForm.txtOutputFolder.Name] = mainForm.txtOutputFolder.Location;
				initialDimensions[mainForm.cmbPreset.Name] = mainForm.cmbPreset.Width;
			}

			/// <summary>
			/// A borderless theme moves the output box 5 px right and makes it 5 px narrower; a
			/// bordered one moves it 4 px up and makes it 4 px wider. For example, an initial x of
			/// 100 and width of 300 become x 105 and width 295 when borderless.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AdjustOutputFolder(bool borderless)
			{
				if (borderless)
				{
					mainForm.txtOutputFolder.Location = new Point(initialLocations[mainForm.txtOutputFolder.Name].X + 5, initialLocations[mainForm.txtOutputFolder.Name].Y);
					mainForm.txtOutputFolder.Width = initialDimensions[mainForm.txtOutputFolder.Name] - 5;
				}
				else
				{
					mainForm.txtOutputFolder.Location = new Point(initialLocations[mainForm.txtOutputFolder.Name].X, initialLocations[mainForm.txtOutputFolder.Name].Y - 4);
					mainForm.txtOutputFolder.Width = initialDimensions[mainForm.txtOutputFolder.Name] + 4;
				}
				AdjustEditPresetsButton(mainForm.dpiX);
			}

			/// <summary>
			/// Redraws the list background only when the border mode matches the previous call,
			/// then records the mode. A first call with borderless true only records it, because
			/// lastBorderless starts false. The bordered clip starts 2 px further left.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void AdjustListBackground(bool borderless)
			{
				if (borderless == lastBorderless)
				{
					if (borderless)
					{
						mainForm.listView.SetBackground(GraphicsUtils.GetBitmapClip((Bitmap)mainForm.BackgroundImage, mainForm.listView.Location.X, mainForm.listView.Location.Y, mainForm.listView.Width, mainForm.listView.Height));
					}
					else
					{
						mainForm.listView.SetBackground(GraphicsUtils.GetBitmapClip((Bitmap)mainForm.BackgroundImage, mainForm.listView.Location.X - 2, mainForm.listView.Location.Y, mainForm.listView.Width, mainForm.listView.Height));
						if (mainForm.BackgroundImage == null)
						{
							mainForm.listView.Refresh();
						}
					}
				}
				lastBorderless = borderless;
			}

			/// <summary>
			/// Above 96 DPI the edit button is stretched to end 1 px below the category combo. For
			/// example, a combo at top 50 with height 21 and a button at top 48 gives a height of
			/// 24.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void AdjustEditPresetsButton(float dpiX)
			{
				if (dpiX > 96f)
				{
					mainForm.btnEditPresets.Height = mainForm.cmbPresetCategory.Top + mainForm.cmbPresetCategory.Height - mainForm.btnEditPresets.Top + 1;
				}
			}

			/// <summary>
			/// Reads the current horizontal DPI, sizes the edit button, stores the DPI on the form
			/// for AdjustOutputFolder, optionally redraws the list background, and then places the
			/// output box.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Adjust(bool borderless, bool adjustBackground)
			{
				if (adjustBackground)
				{
					mainForm.cmbPreset.OnSystemThemeChanged(mainForm.visualStylesEnabled);
				}
				float dpiX;
				using (Graphics graphics = mainForm.CreateGraphics()) dpiX = graphics.DpiX;
				AdjustEditPresetsButton(dpiX);
				mainForm.dpiX = dpiX;
				if (adjustBackground)
				{
					AdjustListBackground(borderless);
				}
				AdjustOutputFolder(borderless);
			}

			/// <summary>
			/// When the rows are taller than the list, the name column is narrowed by 22 px and the
			/// background image is turned off. For example, 10 rows of 17 px make 170 px, which
			/// overflows a 150 px list. Otherwise the recorded width and the background come back.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void listView1_Resize()
			{
				if (mainForm.listView.Items.Count > 0)
				{
					if (mainForm.listView.Items[0].Bounds.Height * mainForm.listView.Items.Count > mainForm.listView.Height)
					{
						mainForm.listView.DrawBackgroundImage = false;
						mainForm.listView.Columns[0].Width = initialDimensions[mainForm.listView.Columns[0].ToString()] - 22;
						return;
					}
				}
				mainForm.listView.DrawBackgroundImage = true;
				mainForm.listView.Columns[0].Width = initialDimensions[mainForm.listView.Columns[0].ToString()];
			}

			/// <summary>
			/// The first call records the combo's x. Each call moves the combo back to that x while
			/// keeping its right edge: a combo at 120 with an initial x of 200 shifts by 80 and
			/// loses 80 px of width. With a single category, the category combo and its label are
			/// hidden, and the preset combo starts at the category combo's x and is widened by the
			/// difference.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AdjustPresetCombo(bool singleCategory)
			{
				if (presetComboInitialX == 0)
				{
					presetComboInitialX = mainForm.cmbPreset.Location.X;
				}
				int shift = presetComboInitialX - mainForm.cmbPreset.Location.X;
				mainForm.cmbPreset.Location = new Point(presetComboInitialX, mainForm.cmbPreset.Location.Y);
				mainForm.cmbPreset.Size = new Size(mainForm.cmbPreset.Size.Width - shift, mainForm.cmbPreset.Size.Height);
				if (initialDimensions[mainForm.cmbPreset.Name] == 0)
				{
					initialDimensions[mainForm.cmbPreset.Name] = mainForm.cmbPreset.Width;
				}
				if (singleCategory)
				{
					mainForm.cmbPresetCategory.Visible = mainForm.label3.Visible = false;
					mainForm.cmbPreset.Width = initialDimensions[mainForm.cmbPreset.Name] + (mainForm.cmbPreset.Location.X - mainForm.cmbPresetCategory.Location.X);
					mainForm.cmbPreset.Location = new Point(mainForm.cmbPresetCategory.Location.X, mainForm.cmbPreset.Location.Y);
				}
			}
		}
	}
}
