// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass, for the one chain of Java calls that
// the scripts make: the activity's window manager, its default display, and the display metrics,
// whose density is the device's (EngineHost.fDensity, 2.0 unless set). Any other call fails as an
// unknown Java method would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string strClass;
		readonly Dictionary<string, object> dicField = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			strClass = className;
		}

		public T Get<T>(string fieldName)
		{
			return (T)dicField[fieldName];
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)Resolve(fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)(object)Resolve(methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			if (strClass != "android.view.Display" || methodName != "getMetrics")
			{
				throw new Exception("java.lang.NoSuchMethodError: " + strClass + "." + methodName);
			}
			((AndroidJavaObject)args[0]).dicField["density"] = EngineHost.fDensity;
		}

		AndroidJavaObject Resolve(string strMember)
		{
			switch (strClass + "." + strMember)
			{
				case "com.unity3d.player.UnityPlayer.currentActivity":
					return new AndroidJavaObject("android.app.Activity");
				case "android.app.Activity.getWindowManager":
					return new AndroidJavaObject("android.view.WindowManager");
				case "android.view.WindowManager.getDefaultDisplay":
					return new AndroidJavaObject("android.view.Display");
			}
			throw new Exception("java.lang.NoSuchMethodError: " + strClass + "." + strMember);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
