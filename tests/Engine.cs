using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, with a data folder of its own and the printed lines kept.
public abstract class EngineTest : IDisposable
{
	readonly StringWriter swOut = new StringWriter();
	readonly TextWriter twOld = Console.Out;
	protected readonly string strDataDir = Path.Combine(Path.GetTempPath(), "unity-stub-test-" + Guid.NewGuid().ToString("N"));

	protected EngineTest()
	{
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", strDataDir);
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		EngineHost.Clear();
		Console.SetOut(swOut);
	}

	// Builds the example's scene and runs its first frames.
	protected AdsManager StartAds(string strRatesUrl)
	{
		AdsManager gcAds = ExampleScene.Build(strRatesUrl);
		EngineHost.Run(0.5f);
		return gcAds;
	}

	// A rates folder as the server holds it; the CSV as a spreadsheet exports it, with CRLF line ends.
	protected string WriteRates(string strVer, params string[] arrRow)
	{
		string strDir = Path.Combine(strDataDir, "server");
		Directory.CreateDirectory(strDir);
		File.WriteAllText(Path.Combine(strDir, "AndroidVer.txt"), strVer);
		File.WriteAllText(Path.Combine(strDir, "Android.csv"), "Refresh,Adfurikun,imobile,nend,Aid,Interval1,Interval2,Type,No\r\n" + string.Join("\r\n", arrRow) + "\r\n");
		return "file://" + strDir;
	}

	protected string strOutput
	{
		get { return swOut.ToString(); }
	}

	// How many times a line was printed.
	protected int Count(string strLine)
	{
		return Regex.Matches(strOutput, Regex.Escape(strLine)).Count;
	}

	public void Dispose()
	{
		Console.SetOut(twOld);
		EngineHost.Clear();
		if (Directory.Exists(strDataDir))
		{
			Directory.Delete(strDataDir, true);
		}
	}
}
