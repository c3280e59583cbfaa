using System;

namespace AlnoZa.Utils
{
	/// <summary>
	/// The family's program ids, registry root and site addresses. The addresses come from the
	/// program's settings file (BrareniaMain.Init).
	/// </summary>
	public static class Programs
	{
		public enum ID { Unknown, FreeDVDVideoConverter, ADAVC, FreeVideoToApp }

		public enum ToolID { AlnoZaEngine }

		public static readonly string BRARENIA_REG_ROOT = @"Software\AlnoZa";
		public static readonly string LINKS_REG_KEY = BRARENIA_REG_ROOT + @"\Links";
		public static readonly string LogsSubDirName = "Logs";

		public static string UpdateDirectoryUrl = "";
		public static string CompanyRootUrl = "";

		public static string GetProgramPageUrlSubstring(ID id)
		{
			return id.ToString().ToLowerInvariant() + ".htm";
		}

		public static string GetRegKey(ID id)
		{
			return BRARENIA_REG_ROOT + @"\" + id;
		}

		/// <summary>
		/// Unknown for a name that is no program id.
		/// </summary>
		public static ID GetProgramID(string name)
		{
			ID id;
			return Enum.TryParse(name, out id) && Enum.IsDefined(typeof(ID), id) ? id : ID.Unknown;
		}
	}

	/// <summary>
	/// Site addresses used in generated pages; set from the settings file.
	/// </summary>
	public static class BrareniaUrls
	{
		public static string CompanyRootUrl = "";
		public static string CompanyRootUrlLangTemplate = "";
		public static string GuidesUrlPart = "";
	}
}
