using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using AlnoZa.AppFxApi;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// The program's settings, and the code objects it creates from the class names they hold.
	/// </summary>
	public class PropMan : IPropMan
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private readonly Dictionary<string, object> codeObjects = new Dictionary<string, object>();

		/// <summary>
		/// null for a key that is not set.
		/// </summary>
		public string this[string key]
		{
			get
			{
				string value;
				return values.TryGetValue(key, out value) ? value : null;
			}
			internal set
			{
				values[key] = value;
				codeObjects.Remove(key);
			}
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public bool ContainsCodeObject(string key)
		{
			return !string.IsNullOrEmpty(this[key]);
		}

		/// <summary>
		/// The object of the class named under key, created once per key; null when the name is
		/// empty or names no class that can be created.
		/// </summary>
		public object GetCodeObject(string key)
		{
			object obj;
			if (codeObjects.TryGetValue(key, out obj))
			{
				return obj;
			}
			Type type = ContainsCodeObject(key) ? Type.GetType(this[key]) : null;
			try
			{
				obj = type == null ? null : Activator.CreateInstance(type);
			}
			catch (Exception)
			{
				obj = null;
			}
			codeObjects[key] = obj;
			return obj;
		}
	}

	/// <summary>
	/// Loads a settings file of the form &lt;settings&gt;&lt;add key="..." value="..."/&gt;...&lt;/settings&gt;.
	/// "{AppDir}" in a value stands for the program's folder with a trailing separator.
	/// </summary>
	public class XmlPropsLoader : IPropsLoader
	{
		public void Load(IPropMan propMan, string path)
		{
			string appDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlElement add in doc.SelectNodes("/settings/add"))
			{
				((PropMan)propMan)[add.GetAttribute("key")] = add.GetAttribute("value").Replace("{AppDir}", appDir);
			}
		}
	}

	/// <summary>
	/// Gives the parts of the program the settings.
	/// </summary>
	public class Controller
	{
		/// <summary>
		/// Prefix of the user-interface settings keys.
		/// </summary>
		public static string ui_EN = "ui_";

		public Controller(PropMan propMan)
		{
			PropMan = propMan;
		}

		public PropMan PropMan { get; private set; }
	}
}
