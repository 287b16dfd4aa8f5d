/*
 * Checks FGBase.GetWorldPos against the stub camera: the 720 by 1280 screen's centre maps to the
 * origin, and every point maps onto z 0.
 */
using UnityEngine;
using Xunit;

public class FGBaseTests : EngineTest
{
	[Fact]
	public void ScreenCentreLandsOnTheOrigin()
	{
		Vector3 v3 = FGBase.GetWorldPos(new Vector2(360, 640));

		Assert.Equal(0f, v3.x, 3);
		Assert.Equal(0f, v3.y, 3);
		Assert.Equal(0f, v3.z, 3);
	}

	[Fact]
	public void AnyScreenPointLandsOnTheZeroPlane()
	{
		Vector3 v3 = FGBase.GetWorldPos(new Vector2(0, 1280));

		Assert.Equal(0f, v3.z, 3);
		Assert.True(v3.x < 0f && v3.y > 0f);
	}
}
