// The host's part: builds the example scene (with the rates' URL if one is given), runs its first
// frames, then takes typed commands from standard input until it ends:
//   Type.method args   calls a public method of the scene's component of that type, or a static
//                      method of a project type; a string[] parameter takes the rest of the args
//   Type.field [value] prints a field, after setting it when a value follows
//   wait SECONDS       runs frames for that span of game time
//   key NAME           presses a key (Escape, Home, Menu) for one frame
// A little game time runs after each line, so that coroutines and SDK messages go on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const float fAfterCommand = 0.5f;

	public static void Main(string[] args)
	{
		ExampleScene.Build(args.Length > 0 ? args[0] : null);
		EngineHost.Run(fAfterCommand);
		string strLine;
		while ((strLine = Console.ReadLine()) != null)
		{
			RunCommand(strLine);
			EngineHost.Run(fAfterCommand);
		}
	}

	static void RunCommand(string strLine)
	{
		string[] arrWord = strLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (arrWord.Length == 0)
		{
			return;
		}
		try
		{
			if (arrWord[0] == "wait")
			{
				EngineHost.Run(float.Parse(arrWord[1], CultureInfo.InvariantCulture));
			}
			else if (arrWord[0] == "key")
			{
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arrWord[1]));
			}
			else
			{
				CallMember(arrWord[0], arrWord.Skip(1).ToArray());
			}
		}
		catch (Exception e)
		{
			Exception eShown = e is TargetInvocationException ? e.InnerException : e;
			Console.WriteLine(eShown.GetType().FullName + ": " + eShown.Message);
		}
	}

	static void CallMember(string strTarget, string[] arrArg)
	{
		int iDot = strTarget.IndexOf('.');
		Type type = iDot < 0 ? null : typeof(AdsManager).Assembly.GetType(strTarget.Substring(0, iDot));
		string strMember = strTarget.Substring(iDot + 1);
		FieldInfo fi = type == null ? null : type.GetField(strMember);
		MethodInfo mi = type == null ? null : type.GetMethods().FirstOrDefault(m => m.Name == strMember && m.GetParameters().All(p => !p.ParameterType.IsByRef));
		if (fi == null && mi == null)
		{
			Console.WriteLine("unknown command: " + strTarget);
			return;
		}
		object target = null;
		if (fi != null ? !fi.IsStatic : !mi.IsStatic)
		{
			target = UnityEngine.Object.FindObjectOfType(type);
			if (target == null)
			{
				Console.WriteLine("no " + type.Name + " in the scene");
				return;
			}
		}
		if (fi != null)
		{
			if (arrArg.Length > 0)
			{
				fi.SetValue(target, ConvertValue(arrArg[0], fi.FieldType));
			}
			Console.WriteLine(strTarget + " = " + Format(fi.GetValue(target)));
			return;
		}
		ParameterInfo[] arrParam = mi.GetParameters();
		object[] arrValue = new object[arrParam.Length];
		for (int i = 0; i < arrParam.Length; i++)
		{
			if (arrParam[i].ParameterType == typeof(string[]))
			{
				arrValue[i] = arrArg.Skip(i).ToArray();
			}
			else if (i < arrArg.Length)
			{
				arrValue[i] = ConvertValue(arrArg[i], arrParam[i].ParameterType);
			}
			else if (arrParam[i].HasDefaultValue)
			{
				arrValue[i] = arrParam[i].DefaultValue;
			}
			else
			{
				throw new ArgumentException("missing argument: " + arrParam[i].Name);
			}
		}
		object result = mi.Invoke(target, arrValue);
		if (mi.ReturnType != typeof(void))
		{
			Console.WriteLine(strTarget + " = " + Format(result));
		}
	}

	static object ConvertValue(string str, Type type)
	{
		return type.IsEnum ? Enum.Parse(type, str) : Convert.ChangeType(str, type, CultureInfo.InvariantCulture);
	}

	static string Format(object value)
	{
		Array arr = value as Array;
		if (arr == null)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		if (arr.Rank == 2)
		{
			List<string> listRow = new List<string>();
			for (int y = 0; y < arr.GetLength(0); y++)
			{
				listRow.Add(string.Join(" | ", Enumerable.Range(0, arr.GetLength(1)).Select(x => arr.GetValue(y, x))));
			}
			return "\n" + string.Join("\n", listRow);
		}
		return string.Join(" | ", arr.Cast<object>());
	}
}
