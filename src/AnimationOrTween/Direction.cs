namespace AnimationOrTween
{
	/// <summary>
	/// Direction enum is public so it's accessible from the outside.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse is -1 and Forward is 1, so the sign of the value gives the playback direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
