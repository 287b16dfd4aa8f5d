// Stand-in for the Aid ad SDK (AidManager, Aid): the AidManager that woke last is the one in use, and
// showDialog prints a line with its AidID; no ad is fetched.
using UnityEngine;

public class AidManager : MonoBehaviour
{
	internal static AidManager gcCurrent;

	public string AidID;

	void Awake()
	{
		gcCurrent = this;
	}
}

public static class Aid
{
	public static void showDialog()
	{
		EngineHost.Print("Aid showDialog AidID " + (AidManager.gcCurrent == null ? "(none)" : AidManager.gcCurrent.AidID));
	}
}
