/*
 * Saves the tree's layout and nodes by serializing an UltraTreeStreamer built around the tree,
 * with a BinaryFormatter or a SoapFormatter, and loads them by deserializing a streamer and
 * applying it to the tree. The four public methods only choose the formatter; Save and Load check
 * the stream and do the work. Loading reads the whole stream before touching the tree, then,
 * inside BeginUpdate/EndUpdate, clears the active node, resets the tree and lets ApplyTo copy
 * settings, appearances, overrides and nodes across. The streamer's reading constructor starts
 * each setting at its default and overwrites it only for entries found in the stream.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Saving the tree's layout and nodes to a stream, binary or as SOAP XML, and loading them back.
	/// </summary>
	public partial class UltraTree
	{
		/// <summary>
		/// Saves the tree's settings and nodes to the stream in binary form.
		/// </summary>
		public void SaveAsBinary( Stream stream )
		{
			// A binary stream must be read back with LoadFromBinary, since the two formatters
			// write different formats.
			this.Save( new BinaryFormatter(), stream );
		}

		/// <summary>
		/// Saves the tree's settings and nodes to the stream as SOAP XML.
		/// </summary>
		public void SaveAsXml( Stream stream )
		{
			this.Save( new SoapFormatter(), stream );
		}

		/// <summary>
		/// Replaces the tree's settings and nodes with those saved by <see cref="SaveAsBinary"/>.
		/// </summary>
		public void LoadFromBinary( Stream stream )
		{
			this.Load( new BinaryFormatter(), stream );
		}

		/// <summary>
		/// Replaces the tree's settings and nodes with those saved by <see cref="SaveAsXml"/>.
		/// </summary>
		public void LoadFromXml( Stream stream )
		{
			this.Load( new SoapFormatter(), stream );
		}

		private void Save( IFormatter formatter, Stream stream )
		{
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			// The root of the written graph is a new streamer holding the tree, not the tree
			// itself, which is why Load casts what it reads back to UltraTreeStreamer.
			formatter.Serialize( stream, new UltraTreeStreamer( this ) );
		}

		private void Load( IFormatter formatter, Stream stream )
		{
			// Checked before deserializing, so a null stream leaves the tree unchanged.
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			// Set before Deserialize so that type names read from the stream are resolved through
			// this binder.
			formatter.Binder = new Infragistics.Win.UltraWinTree.Serialization.Binder();
			// Deserializing comes before BeginUpdate and Reset, so an unreadable stream, or a root
			// of another type (InvalidCastException), throws with the tree's settings and nodes as
			// they were.
			UltraTreeStreamer streamer = (UltraTreeStreamer)formatter.Deserialize( stream );

			// EndUpdate is in the finally block, so an exception from Reset or ApplyTo still
			// closes the update begun here.
			this.BeginUpdate();
			try
			{
				// Cleared first so no node from before the load stays active.
				this.ActiveNode = null;
				// ApplyTo appends appearances and nodes to the tree's collections rather than
				// replacing them, so anything they still hold after this call stays beside the
				// loaded items.
				this.Reset( true );
				streamer.ApplyTo( this );
			}
			finally
			{
				this.EndUpdate();
			}
		}
	}

	public sealed partial class UltraTreeStreamer
	{
		internal UltraTreeStreamer( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>
		/// Reads back the values that the tree's SerializationHelper writes; those not written keep
		/// the tree's defaults.
		/// </summary>
		private UltraTreeStreamer( SerializationInfo info, StreamingContext context )
		{
			// Defaults come before the loop because a field changes only when its entry is
			// present: a stream with no Indent entry leaves indent at UltraTree.DEFAULT_INDENT.
			// Fields not set here keep their type defaults (false, 0, Size.Empty, null).
			this.allowKeyboardSearch = true;
			this.allowAutoDragScrolling = true;
			this.borderStyle = UIElementBorderStyle.Default;
			this.hideSelection = true;
			this.imageTransparentColor = Color.Transparent;
			this.indent = UltraTree.DEFAULT_INDENT;
			this.expansionIndicatorColor = Color.Empty;
			this.nodeConnectorColor = SystemColors.ControlDark;
			this.nodeConnectorStyle = NodeConnectorStyle.Default;
			this.pathSeparator = @"\";
			this.scrollable = Scrollbar.ShowIfNeeded;
			this.showLines = true;
			this.showRootLines = true;

			// Entries are visited in the stream's order; a name with no case below is ignored.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					// Each case passes, as the third argument, the value the field would hold
					// without the entry: true here, this.borderStyle for BorderStyle.
					case "AllowAutoDragScrolling": this.allowAutoDragScrolling = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true ); break;
					case "AllowKeyboardSearch": this.allowKeyboardSearch = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true ); break;
					case "Appearance": this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ); break;
					case "Appearances": this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), null ); break;
					case "AutoDragExpandDelay": this.autoDragExpandDelay = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 ); break;
					case "BorderStyle": this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle ); break;
					case "ExpansionIndicatorColor": this.expansionIndicatorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.expansionIndicatorColor ); break;
					case "FullRowSelect": this.fullRowSelect = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false ); break;
					case "HideSelection": this.hideSelection = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true ); break;
					case "ImagePadding": this.imagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 ); break;
					case "ImageTransparentColor": this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.imageTransparentColor ); break;
					case "Indent": this.indent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indent ); break;
					case "LeftImagesSize": this.leftImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), Size.Empty ); break;
					case "NodeConnectorColor": this.nodeConnectorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.nodeConnectorColor ); break;
					case "NodeConnectorStyle": this.nodeConnectorStyle = (NodeConnectorStyle)Utils.DeserializeProperty( entry, typeof( NodeConnectorStyle ), this.nodeConnectorStyle ); break;
					case "NodeLevelOverrides": this.nodeLevelOverrides = (NodeLevelOverridesCollection)Utils.DeserializeProperty( entry, typeof( NodeLevelOverridesCollection ), null ); break;
					case "Nodes": this.nodes = (TreeNodesCollection)Utils.DeserializeProperty( entry, typeof( TreeNodesCollection ), null ); break;
					case "Override": this.overrideObj = (Override)Utils.DeserializeProperty( entry, typeof( Override ), null ); break;
					case "PathSeparator": this.pathSeparator = (string)Utils.DeserializeProperty( entry, typeof( string ), this.pathSeparator ); break;
					case "RightImagesSize": this.rightImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), Size.Empty ); break;
					case "Scrollable": this.scrollable = (Scrollbar)Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollable ); break;
					case "ScrollBarLook": this.scrollbarLook = (ScrollBarLook)Utils.DeserializeProperty( entry, typeof( ScrollBarLook ), null ); break;
					case "ShowLines": this.showLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true ); break;
					case "ShowRootLines": this.showRootLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true ); break;
				}
			}
		}

		/// <summary>
		/// Gives the tree the loaded settings and nodes.
		/// </summary>
		internal void ApplyTo( UltraTree tree )
		{
			// Every scalar setting is assigned, so each ends up as read from the stream or as the
			// streamer's default, whatever the tree held before.
			tree.AllowAutoDragScrolling = this.allowAutoDragScrolling;
			tree.AllowKeyboardSearch = this.allowKeyboardSearch;
			tree.AutoDragExpandDelay = this.autoDragExpandDelay;
			tree.BorderStyle = this.borderStyle;
			tree.ExpansionIndicatorColor = this.expansionIndicatorColor;
			tree.FullRowSelect = this.fullRowSelect;
			tree.HideSelection = this.hideSelection;
			tree.ImagePadding = this.imagePadding;
			tree.ImageTransparentColor = this.imageTransparentColor;
			tree.Indent = this.indent;
			tree.LeftImagesSize = this.leftImagesSize;
			tree.RightImagesSize = this.rightImagesSize;
			tree.NodeConnectorColor = this.nodeConnectorColor;
			tree.NodeConnectorStyle = this.nodeConnectorStyle;
			tree.PathSeparator = this.pathSeparator;
			tree.Scrollable = this.scrollable;
			tree.ShowLines = this.showLines;
			tree.ShowRootLines = this.showRootLines;

			// Null when the stream had no Appearances entry or it read as null; the tree's
			// appearances are then left alone.
			if ( null != this.appearances )
			{
				foreach ( Appearance appearance in this.appearances )
					tree.Appearances.Add( appearance );
			}

			// A holder without an appearance leaves the tree's Appearance as it is.
			if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance )
				tree.Appearance = this.appearanceHolder.Appearance;

			if ( null != this.scrollbarLook )
				tree.ScrollBarLook = this.scrollbarLook;

			if ( null != this.overrideObj )
				tree.Override = this.overrideObj;

			if ( null != this.nodeLevelOverrides )
			{
				// Copied by index 0 to Count - 1; levels at or above the loaded count are not
				// assigned here.
				for ( int i = 0; i < this.nodeLevelOverrides.Count; i++ )
					tree.NodeLevelOverrides[i] = this.nodeLevelOverrides[i];
			}

			if ( null != this.nodes )
			{
				// Root nodes are copied into an array in their stored order and added with one
				// AddRange call, after every setting and override has been applied.
				UltraTreeNode[] nodes = new UltraTreeNode[ this.nodes.Count ];
				for ( int i = 0; i < nodes.Length; i++ )
					nodes[i] = this.nodes[i];
				tree.Nodes.AddRange( nodes );
			}
		}
	}
}
