// Stand-in for Unity's player loop, not a Unity API: the scene, a simulated clock, and the calls that
// the host (the example or a test) makes to run frames, press keys and clear the scene. Awake, Start,
// Update and OnGUI are sent by name, coroutines and Invokes wait on the simulated clock, and an
// exception inside any of them is printed while the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// 1/32 s is exact in binary, so delays of whole or half seconds end on a frame.
		public const double dFrameTime = 1.0 / 32;
		const double dEpsilon = 1e-6;

		// The device's display density behind the Android calls.
		public static float fDensity = 2.0f;

		internal static readonly List<GameObject> listScene = new List<GameObject>();
		internal static readonly HashSet<KeyCode> setKeyDown = new HashSet<KeyCode>();
		static readonly List<Waiting> listRoutine = new List<Waiting>();
		static readonly List<Waiting> listTimer = new List<Waiting>();
		static readonly Dictionary<string, MethodInfo> dicMethod = new Dictionary<string, MethodInfo>();

		class Waiting
		{
			public MonoBehaviour gcOwner;
			public string strMethod;
			public IEnumerator routine;
			public Action act;
			public int iFrameSet;
			public double dWake;
		}

		public static double dTime { get; private set; }
		public static int iFrame { get; private set; }

		// The data folder that PlayerPrefs and temporaryCachePath use: UNITY_DATA_PATH, else a folder
		// under the system temp folder.
		public static string strDataPath
		{
			get
			{
				string str = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				return string.IsNullOrEmpty(str) ? Path.Combine(Path.GetTempPath(), "unity-stub-data") : str;
			}
		}

		// Empties the scene and restarts the clock; PlayerPrefs is read again from its file.
		public static void Clear()
		{
			foreach (GameObject go in listScene.ToArray())
			{
				Object.Destroy(go);
			}
			listRoutine.Clear();
			listTimer.Clear();
			setKeyDown.Clear();
			dTime = 0;
			iFrame = 0;
			fDensity = 2.0f;
			Screen.SetResolution(720, 1280, true);
			GUI.strLastLabel = null;
			PlayerPrefs.Reload();
		}

		public static void Run(float fSeconds)
		{
			double dEnd = dTime + fSeconds;
			while (dTime + dFrameTime <= dEnd + dEpsilon)
			{
				Frame();
			}
		}

		// The key is held down for one frame.
		public static void PressKey(KeyCode key)
		{
			setKeyDown.Add(key);
			Frame();
			setKeyDown.Clear();
		}

		public static void Frame()
		{
			iFrame++;
			dTime += dFrameTime;
			foreach (Waiting wait in listTimer.ToArray())
			{
				if (wait.gcOwner != null && wait.gcOwner.bDestroyed)
				{
					listTimer.Remove(wait);
				}
				else if (IsDue(wait))
				{
					listTimer.Remove(wait);
					if (wait.act != null)
					{
						wait.act();
					}
					else
					{
						Call(wait.gcOwner, wait.strMethod, null);
					}
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.bStarted && !mb.bDestroyed)
				{
					mb.bStarted = true;
					Call(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.bStarted && !mb.bDestroyed)
				{
					Call(mb, "Update", null);
				}
			}
			foreach (Waiting wait in listRoutine.ToArray())
			{
				if (wait.gcOwner.bDestroyed || !wait.gcOwner.gameObject.bActive)
				{
					listRoutine.Remove(wait);
				}
				else if (IsDue(wait))
				{
					Step(wait);
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.bStarted && !mb.bDestroyed)
				{
					Call(mb, "OnGUI", null);
				}
			}
		}

		static bool IsDue(Waiting wait)
		{
			return iFrame > wait.iFrameSet && dTime + dEpsilon >= wait.dWake;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in listScene.ToArray())
			{
				if (go.bActive)
				{
					foreach (Component comp in go.listComponent)
					{
						MonoBehaviour mb = comp as MonoBehaviour;
						if (mb != null && mb.bAwoken)
						{
							list.Add(mb);
						}
					}
				}
			}
			return list;
		}

		// Runs a callback on the next frame, as a native SDK posts its messages.
		internal static void Post(Action act)
		{
			listTimer.Add(new Waiting { act = act, iFrameSet = iFrame, dWake = dTime });
		}

		internal static void AddTimer(MonoBehaviour mb, string strMethod, float fDelay)
		{
			listTimer.Add(new Waiting { gcOwner = mb, strMethod = strMethod, iFrameSet = iFrame, dWake = dTime + fDelay });
		}

		internal static void CancelTimers(MonoBehaviour mb, string strMethod)
		{
			listTimer.RemoveAll(wait => wait.gcOwner == mb && wait.strMethod == strMethod);
		}

		internal static void StartRoutine(MonoBehaviour mb, IEnumerator routine)
		{
			Waiting wait = new Waiting { gcOwner = mb, routine = routine };
			listRoutine.Add(wait);
			Step(wait);
		}

		// Runs the coroutine up to its next yield: null waits for the next frame, WaitForSeconds for
		// its span of game time.
		static void Step(Waiting wait)
		{
			try
			{
				if (!wait.routine.MoveNext())
				{
					listRoutine.Remove(wait);
					return;
				}
			}
			catch (Exception e)
			{
				listRoutine.Remove(wait);
				Report(e);
				return;
			}
			WaitForSeconds wfs = wait.routine.Current as WaitForSeconds;
			wait.iFrameSet = iFrame;
			wait.dWake = dTime + (wfs == null ? 0 : wfs.fSeconds);
		}

		// Calls a message by name (private methods too) with the value if it takes one; null where the
		// component has no such method.
		internal static object Call(Component comp, string strMethod, object value)
		{
			MethodInfo mi = FindMethod(comp.GetType(), strMethod);
			if (mi == null)
			{
				return null;
			}
			try
			{
				return mi.Invoke(comp, mi.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string strMethod)
		{
			string strKey = type.FullName + "." + strMethod;
			MethodInfo mi;
			if (!dicMethod.TryGetValue(strKey, out mi))
			{
				for (Type t = type; mi == null && t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == strMethod && m.GetParameters().Length <= 1)
						{
							mi = m;
							break;
						}
					}
				}
				dicMethod[strKey] = mi;
			}
			return mi;
		}

		internal static void Report(Exception e)
		{
			Print(e.GetType().FullName + ": " + e.Message);
			Console.Error.WriteLine(e.StackTrace);
		}

		internal static void Print(string str)
		{
			Console.WriteLine(str);
		}

		// Unity's serializer starts the public string fields of a new component as "".
		internal static void SetSerializedDefaults(Component comp)
		{
			foreach (FieldInfo fi in comp.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (fi.FieldType == typeof(string) && fi.GetValue(comp) == null)
				{
					fi.SetValue(comp, "");
				}
			}
		}
	}
}
