/*
 * An empty component that ExampleScene adds to the object tagged AppMng.
 */
using UnityEngine;

public class AppMng : MonoBehaviour
{
}
