namespace AnimationOrTween
{
	/// <summary>
	/// Condition that must be met in order for the animation to disable the object completely.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The values mirror Direction: -1 pairs with Reverse and 1 pairs with Forward.
		/// </summary>
		DisableAfterReverse = -1,	// Disable if the animation finished playing in reverse
		DoNotDisable = 0,			// Do not disable no matter what
		DisableAfterForward = 1,	// Disable if the animation finished playing forwards
	}
}
