namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the animation speed of a UltraExplorerBarGroup when it is expanding/collapsing.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraExplorerBarGroup.AnimationSpeed"/> property takes a value from this enumeration.</p>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarGroup.AnimationSpeed"/>
	/// <seealso cref="UltraExplorerBar.AnimationSpeed"/>
	public enum AnimationSpeed
	{
		/// <summary>
		/// Specifies that group should be animated with the slow speed when it is expanding/collapsing.
		/// </summary>
		Slow = 0,

		/// <summary>
		/// Specifies that group should be animated with the medium speed when it is expanding/collapsing.
		/// </summary>
		Medium = 1,

		/// <summary>
		/// Specifies that group should be animated with the fast speed when it is expanding/collapsing.
		/// </summary>
		Fast = 2

	}

}
