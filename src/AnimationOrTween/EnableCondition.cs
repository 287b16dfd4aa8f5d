namespace AnimationOrTween
{
	/// <summary>
	/// Condition that must be met in order for the animation to re-enable the object before playing.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero is the enum default, so an unset field means DoNothing.
		/// </summary>
		DoNothing = 0,					// Do nothing -- leave animation to be active and playing
		EnableThenPlay = 1,				// Enable this object and start the animation
	}
}
