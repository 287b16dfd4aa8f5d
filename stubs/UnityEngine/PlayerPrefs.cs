// Stand-in for Unity's PlayerPrefs: the values live in memory and Save writes them to
// PlayerPrefs.json in the data folder (EngineHost.strDataPath), from which they are read again at the
// first call after EngineHost.Clear, so that saved data lasts between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> dicPref;

		static string strFile
		{
			get { return Path.Combine(EngineHost.strDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, object> Table
		{
			get
			{
				if (dicPref == null)
				{
					dicPref = new Dictionary<string, object>();
					if (File.Exists(strFile))
					{
						// Each key is stored as [type, text].
						foreach (KeyValuePair<string, string[]> kv in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(strFile)))
						{
							switch (kv.Value[0])
							{
								case "int":		dicPref[kv.Key] = int.Parse(kv.Value[1], CultureInfo.InvariantCulture);	break;
								case "float":	dicPref[kv.Key] = float.Parse(kv.Value[1], CultureInfo.InvariantCulture);	break;
								default:		dicPref[kv.Key] = kv.Value[1];	break;
							}
						}
					}
				}
				return dicPref;
			}
		}

		internal static void Reload()
		{
			// This drops unsaved values, because the next read loads the file again. Unity also
			// writes preferences to disk when the application quits, which this stub never does.
			dicPref = null;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Table.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return Table.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Table.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Table[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Table[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Table[key] = value;
		}

		public static void DeleteAll()
		{
			Table.Clear();
		}

		public static void Save()
		{
			Dictionary<string, string[]> dicSave = new Dictionary<string, string[]>();
			foreach (KeyValuePair<string, object> kv in Table)
			{
				string strType = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				dicSave[kv.Key] = new string[] { strType, Convert.ToString(kv.Value, CultureInfo.InvariantCulture) };
			}
			Directory.CreateDirectory(EngineHost.strDataPath);
			File.WriteAllText(strFile, JsonSerializer.Serialize(dicSave));
		}
	}
}
