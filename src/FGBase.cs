/*
 * Maps a screen point onto the world plane z = 0 along the main camera's ray.
 */
using UnityEngine;

public class FGBase : MonoBehaviour {

	public static Vector3 GetWorldPos(Vector2 screenPos) {
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		float scale = -ray.origin.z / ray.direction.z;
		return ray.GetPoint(scale);
	}
}
