// Stand-in for the AirTrack measurement SDK: start prints a line; nothing is measured.
using UnityEngine;

public static class AirTrackPlugin
{
	public static void start()
	{
		EngineHost.Print("AirTrack start");
	}
}
