// Stand-in for Unity's Application, Screen, Input, KeyCode and SystemLanguage: the language comes
// from the LANG variable (ja* is Japanese, anything else English), the screen is 720 x 1280 unless
// SetResolution says otherwise, and a key is down while the host presses it.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
	}

	public enum KeyCode
	{
		Escape = 27,
		Home = 278,
		Menu = 319,
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string strLang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return strLang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string temporaryCachePath
		{
			get
			{
				string strPath = Path.Combine(EngineHost.strDataPath, "cache");
				Directory.CreateDirectory(strPath);
				return strPath;
			}
		}

		// Destroys the scene's objects that DontDestroyOnLoad does not keep.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in EngineHost.listScene.ToArray())
			{
				if (!go.bKeep)
				{
					Object.Destroy(go);
				}
			}
			EngineHost.Print("LoadLevel " + name);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return EngineHost.setKeyDown.Contains(key);
		}
	}
}
