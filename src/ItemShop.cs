/*
 * An empty MonoBehaviour with no behaviour of its own.
 */
using UnityEngine;

public class ItemShop : MonoBehaviour
{
}
