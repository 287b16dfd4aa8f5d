// Stand-in for NGUI's TweenScale, TweenAlpha and NGUIUtilScalableUIRoot: the scripts use them only
// as field types.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
}

public class TweenAlpha : MonoBehaviour
{
}

public class NGUIUtilScalableUIRoot : MonoBehaviour
{
}
