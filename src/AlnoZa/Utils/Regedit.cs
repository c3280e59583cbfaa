/*
 * Wraps one registry key under the current-user or local-machine root and keeps the handle it
 * opened for later calls. Reads go through Key(false), which reuses any open handle, and turn a
 * missing key or value into null, a default or an empty list. Writes go through Key(true), which
 * reopens the key each time and creates it when the instance allows creation. The static readers
 * build a throwaway instance that never creates the key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace AlnoZa.Utils
{
	/// <summary>
	/// Registry key wrapper. A missing key reads as defaults and empty lists and never throws.
	/// </summary>
	public class Regedit
	{
		public enum HKEY { LOCAL_MACHINE, CURRENT_USER }

		private readonly HKEY hkey;
		private readonly string key;
		private readonly bool create;
		/// <summary>
		/// The last handle Open produced; null until an open succeeds, and set back to null when
		/// opening fails.
		/// </summary>
		private RegistryKey opened;

		public Regedit(HKEY hkey, string key, bool create)
		{
			this.hkey = hkey;
			this.key = key;
			this.create = create;
		}

		public Regedit(string key) : this(HKEY.CURRENT_USER, key, true)
		{
		}

		public bool Open(bool writable)
		{
			try
			{
				RegistryKey root = hkey == HKEY.LOCAL_MACHINE ? Registry.LocalMachine : Registry.CurrentUser;
				// With writable and create both set, CreateSubKey makes the key if needed;
				// otherwise OpenSubKey yields null for a missing key, so reads never create it.
				opened = writable && create ? root.CreateSubKey(key) : root.OpenSubKey(key, writable);
			}
			catch (Exception)
			{
				opened = null;
			}
			return opened != null;
		}

		private RegistryKey Key(bool writable)
		{
			// A read reuses any open handle, writable or not; a write always reopens, so a
			// read-only handle is never written to.
			if (opened == null || writable)
			{
				Open(writable);
			}
			return opened;
		}

		public bool IsValueExists(string name)
		{
			RegistryKey k = Key(false);
			return k != null && k.GetValue(name) != null;
		}

		public string[] GetSubkeyNames()
		{
			RegistryKey k = Key(false);
			return k == null ? new string[0] : k.GetSubKeyNames();
		}

		public List<string> GetValueNames()
		{
			RegistryKey k = Key(false);
			return k == null ? new List<string>() : new List<string>(k.GetValueNames());
		}

		public object GetValue(string name)
		{
			RegistryKey k = Key(false);
			return k == null ? null : k.GetValue(name);
		}

		public long GetValue(string name, long defaultValue)
		{
			try
			{
				object v = GetValue(name);
				// Convert.ToInt64 accepts numeric values and numeric strings; a value such as
				// "abc" throws, and the catch returns defaultValue.
				return v == null ? defaultValue : Convert.ToInt64(v);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public int GetValue(string name, int defaultValue)
		{
			return (int)GetValue(name, (long)defaultValue);
		}

		public string GetValue(string name, string defaultValue)
		{
			object v = GetValue(name);
			return v == null ? defaultValue : v.ToString();
		}

		public void SetValue(string name, long value)
		{
			// When the key cannot be opened for writing, Key returns null and this call throws;
			// SetValueSafe turns that into false.
			Key(true).SetValue(name, value, RegistryValueKind.QWord);
		}

		public void SetValue(string name, int value)
		{
			Key(true).SetValue(name, value, RegistryValueKind.DWord);
		}

		public void SetValue(string name, string value)
		{
			Key(true).SetValue(name, value);
		}

		/// <summary>
		/// Like SetValue, but returns false instead of throwing when the value cannot be written.
		/// </summary>
		public bool SetValueSafe(string name, string value)
		{
			try
			{
				SetValue(name, value);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static string ReadString(bool localMachine, string key, string name, string defaultValue)
		{
			return new Regedit(localMachine ? HKEY.LOCAL_MACHINE : HKEY.CURRENT_USER, key, false).GetValue(name, defaultValue);
		}

		public static long ReadValue(HKEY hkey, string key, string name, long defaultValue)
		{
			return new Regedit(hkey, key, false).GetValue(name, defaultValue);
		}
	}
}
