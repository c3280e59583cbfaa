using System;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Utils;

namespace AlnoZa.AppFxApi
{
	/// <summary>
	/// A plug-in the main window loads by class name from its settings. It gets the window at Init
	/// and is called with DoAction at load, culture change, refresh, category change, each
	/// processed file, the end of a conversion and exit.
	/// </summary>
	public interface IAppExtender
	{
		void Init(ILogWriter log, Form mainForm, ILocalizedFormList locMgr, IPropsCache props, IPropMan propman, string regKey);
		object DoAction(Defs.ACT action, Form form, object obj1, object obj2);
		object Get(string name);
		object Get(Defs.PN name);
	}

	public class Defs
	{
		public enum ACT
		{
			Init_OnAppLoad, Close_OnAppExit, Convert_OnFileProcessed, Convert_OnFinished, Core_OnChangeCulture,
			Core_RefreshControls, Action_WebsileVisit, ActFormLoad, ActLocalize, ActSetTagsEnableState,
			ActPresetSelected, ActCheckPresetCategory
		}

		public enum PN
		{
			MODEL_UNKNOWN, GEN_HTML_USE_WILDCARD_PATH, PnChangingPresetsEnabled, CanDecideWhetherToGenerateHtml,
			OutputFolder, IsHtmlDocType
		}

		public static ACT StringToAction(string action)
		{
			return (ACT)Enum.Parse(typeof(ACT), action);
		}
	}

	/// <summary>
	/// The actions the main window sends to its app extender.
	/// </summary>
	public static class Actions
	{
		public const Defs.ACT Init_OnAppLoad = Defs.ACT.Init_OnAppLoad;
		public const Defs.ACT Close_OnAppExit = Defs.ACT.Close_OnAppExit;
		public const Defs.ACT Convert_OnFileProcessed = Defs.ACT.Convert_OnFileProcessed;
		public const Defs.ACT Convert_OnFinished = Defs.ACT.Convert_OnFinished;
		public const Defs.ACT Core_OnChangeCulture = Defs.ACT.Core_OnChangeCulture;
		public const Defs.ACT Core_RefreshControls = Defs.ACT.Core_RefreshControls;
		public const Defs.ACT Action_WebsileVisit = Defs.ACT.Action_WebsileVisit;
	}

	public interface IPropMan
	{
		bool ContainsKey(string key);
		string this[string key] { get; }
	}

	public interface ILocalizedFormList
	{
		void Add(ILocalizable form);
	}

	public interface IThemeLoader
	{
		bool IsBorderless { get; }
	}

	public interface IPropsSaveToHelper
	{
		void AddStorableValue(string name, object defaultValue);
		void SaveTo(RegistryPropsWriter writer);
	}

	public class ItemProcessedEventArgs : EventArgs
	{
		public ItemProcessedEventArgs(int index, object state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; private set; }

		public object State { get; private set; }
	}

	public enum ConversionError { Unknown, OpenFailed, ConversionFailed, Cancelled }

	public interface ITaskbarManager
	{
		void SetProgressState(UIProgressState state);
		void SetProgressValue(int completed, int total);
	}
}

namespace AlnoZa
{
	public interface ILoggable
	{
		void SetLogger(AlnoZa.Utils.ILogWriter log);
	}
}

// Namespaces imported by kept files that hold nothing of their own here.
namespace AlnoZa.ProcessApi { }
namespace AlnoZa.EnceladusUtils { }
namespace AlnoZa.Logger { }
namespace AlnoZa.BRARENIAVideoDownloader { }
