/*
 * Holds a target transform, a pinch scale factor and a private pinching flag.
 */
using UnityEngine;

public class FGPinch : MonoBehaviour {

	public Transform target;
	public float pinchScaleFactor = 0.02f;
	bool pinching;

	bool Pinching {
		get{
			return pinching;
		}
		set{
			if (pinching != value) {
				pinching = value;
			}
		}
	}
}
