using UnityEngine;
// for only iOS
public enum IOS_DEVICE_TYPE
{
	/// <summary>
	/// Values follow declaration order, 0 to 5, so inserting entries shifts the later ones.
	/// </summary>
	Other,
	iPhone3,
	iPhone4,
	iPhone5,
	iPhone6,
	iPhone6p
}
