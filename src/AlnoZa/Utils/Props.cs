/*
 * Keeps program settings as named values of one registry key under HKEY_CURRENT_USER, with an
 * in-memory layer on top. RegistryPropsReader and RegistryPropsWriter each wrap their own Regedit
 * for that key. PropsProvider answers Get from values set in memory first and the registry second,
 * converting to the asked type. Names registered through IPropsSaveToHelper.AddStorableValue
 * supply the defaults of GetInt and GetString, and they are the only names SaveTo writes back.
 */
using System;
using System.Collections.Generic;
using AlnoZa.AppFxApi;

namespace AlnoZa.Utils
{
	public interface IPropsReader
	{
		T Get<T>(string name, T defaultValue);
		string GetString(string name);
	}

	public interface IPropsCache
	{
		void Set(string name, object value);
	}

	/// <summary>
	/// Reads props stored as values of one registry key under HKEY_CURRENT_USER.
	/// </summary>
	public class RegistryPropsReader
	{
		private readonly Regedit regedit;

		public RegistryPropsReader(string regKey)
		{
			regedit = new Regedit(Regedit.HKEY.CURRENT_USER, regKey, false);
		}

		public object Read(string name)
		{
			return regedit.GetValue(name);
		}
	}

	/// <summary>
	/// Writes props as values of one registry key under HKEY_CURRENT_USER.
	/// </summary>
	public class RegistryPropsWriter
	{
		private readonly Regedit regedit;

		public RegistryPropsWriter(string regKey)
		{
			regedit = new Regedit(Regedit.HKEY.CURRENT_USER, regKey, true);
		}

		public void Write(string name, object value)
		{
			// Bools become 1 or 0 and are read back through Get's non-zero test, so true is stored
			// as 1 and read as true.
			if (value is int || value is bool)
			{
				regedit.SetValue(name, Convert.ToInt32(value));
			}
			else if (value is long)
			{
				regedit.SetValue(name, (long)value);
			}
			else if (value != null)
			{
				regedit.SetValue(name, value.ToString());
			}
		}
	}

	/// <summary>
	/// Props set in memory over the values stored in the registry. Get returns the value set,
	/// else the stored value converted to T, else the default; storable values are written back
	/// by SaveTo.
	/// </summary>
	public class PropsProvider : IPropsReader, IPropsCache, IPropsSaveToHelper
	{
		private readonly RegistryPropsReader reader;
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private readonly Dictionary<string, object> storables = new Dictionary<string, object>();

		public PropsProvider(RegistryPropsReader reader)
		{
			this.reader = reader;
		}

		public bool ContainsKey(string name)
		{
			// Checks memory first, then reads the registry; a name set in memory to null still
			// counts as present.
			return values.ContainsKey(name) || (reader != null && reader.Read(name) != null);
		}

		public void Set(string name, object value)
		{
			values[name] = value;
		}

		public T Get<T>(string name, T defaultValue)
		{
			object value;
			// A name set in memory, even to null, hides the registry value; a null found there
			// returns the default.
			if (!values.TryGetValue(name, out value) && reader != null)
			{
				value = reader.Read(name);
			}
			if (value == null)
			{
				return defaultValue;
			}
			if (value is T)
			{
				return (T)value;
			}
			try
			{
				// A non-string value counts as true when non-zero, e.g. a stored 2 reads as true;
				// a string goes through ChangeType, where "1" fails and gives the default.
				if (typeof(T) == typeof(bool) && !(value is string))
				{
					return (T)(object)(Convert.ToInt64(value) != 0);
				}
				return (T)Convert.ChangeType(value, typeof(T));
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public int GetInt(string name)
		{
			// The registered default must be a boxed int, because it is cast before Get runs.
			return Get<int>(name, (int)StorableDefault(name, 0));
		}

		public string GetString(string name)
		{
			return Get<string>(name, (string)StorableDefault(name, null));
		}

		private object StorableDefault(string name, object defaultValue)
		{
			object value;
			return storables.TryGetValue(name, out value) ? value : defaultValue;
		}

		void IPropsSaveToHelper.AddStorableValue(string name, object defaultValue)
		{
			storables[name] = defaultValue;
		}

		void IPropsSaveToHelper.SaveTo(RegistryPropsWriter writer)
		{
			foreach (KeyValuePair<string, object> storable in storables)
			{
				// Each value written is the one set in memory, else the registry's, else the
				// registered default, so unchanged values are written back as they were read.
				writer.Write(storable.Key, Get<object>(storable.Key, storable.Value));
			}
		}
	}
}
