using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The Override's constructor for a tree and the "not set" values that its ShouldSerialize
	/// methods compare against.
	/// </summary>
	public partial class Override
	{
		/// <summary>
		/// Creates an Override whose appearances live in the tree's Appearances collection.
		/// </summary>
		internal Override( UltraTree treeControl ) : this()
		{
			this.InitControl( treeControl );
		}

		/// <summary>
		/// Deserialization constructor; GetObjectData writes no values, so the defaults stand.
		/// </summary>
		protected Override( SerializationInfo info, StreamingContext context ) : this()
		{
		}

		/// <summary>
		/// Sizes, heights, spacings and label limits are "not set" at -1; the other settings at
		/// their Default values, which the fields start with.
		/// </summary>
		private void InitDefaults()
		{
			this.itemHeight = -1;
			this.imageSize = new Size( -1, -1 );
			this.nodeSpacingBefore = -1;
			this.nodeSpacingAfter = -1;
			this.maxLabelHeight = -1;
			this.maxLabelWidth = -1;
		}

		/// <summary>
		/// Resets ImageSize to "not set".
		/// </summary>
		public void ResetImageSize()
		{
			this.ImageSize = new Size( -1, -1 );
		}
	}
}
