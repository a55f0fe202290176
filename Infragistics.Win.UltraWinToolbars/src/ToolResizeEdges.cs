namespace Infragistics.Win.UltraWinToolbars
{
	using System;

	/// <summary>
	/// Represents the edges of a control which allow sizing.
	/// </summary>
	[FlagsAttribute]
	internal enum ToolResizeEdges
	{
        /// <summary>
        /// No edge.
        /// </summary>
        Undefined = 0x0,

        /// <summary>
        /// The top edge.
        /// </summary>
        Top = 0x1,

        /// <summary>
        /// The bottom edge.
        /// </summary>
        Bottom = 0x2,

        /// <summary>
        /// The left edge.
        /// </summary>
        Left = 0x4,

        /// <summary>
        /// The right edge.
        /// </summary>
        Right = 0x8
    }
}
