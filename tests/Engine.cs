using System;
using System.IO;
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

	protected string strOutput
	{
		get { return swOut.ToString(); }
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
