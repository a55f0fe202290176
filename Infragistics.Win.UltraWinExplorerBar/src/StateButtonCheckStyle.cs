namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// How checking a state button item affects the other state button items.
	/// </summary>
	public enum StateButtonCheckStyle
	{
		/// <summary>The default for the setting.</summary>
		Default = 0,
		/// <summary>The default for the control style.</summary>
		DefaultForControlStyle = 1,
		/// <summary>One checked item per group.</summary>
		ExclusiveWithinGroup = 2,
		/// <summary>One checked item in the control.</summary>
		ExclusiveWithinControl = 3,
	}
}
