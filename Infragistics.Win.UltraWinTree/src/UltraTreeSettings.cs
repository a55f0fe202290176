using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's own behaviour settings, the defaults that the nodes fall back to (from the tree's
	/// Override when set there), initialization and the handling of its sub-objects' changes.
	/// </summary>
	public partial class UltraTree
	{
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		#region Behaviour properties

		/// <summary>
		/// Whether a click anywhere on a node's row selects it. It takes effect while neither lines
		/// nor root lines are shown.
		/// </summary>
		[ DefaultValue( false ) ]
		public bool FullRowSelect
		{
			get { return this.fullRowSelect; }
			set
			{
				if ( this.fullRowSelect != value )
				{
					this.fullRowSelect = value;
					this.NotifyPropChange( PropertyIds.FullRowSelect );
				}
			}
		}

		protected bool ShouldSerializeFullRowSelect()
		{
			return this.fullRowSelect;
		}

		/// <summary>
		/// Whether typing finds the next node whose text starts with the typed characters.
		/// </summary>
		[ DefaultValue( true ) ]
		public bool AllowKeyboardSearch
		{
			get { return this.allowKeyboardSearch; }
			set { this.allowKeyboardSearch = value; }
		}

		protected bool ShouldSerializeAllowKeyboardSearch()
		{
			return !this.allowKeyboardSearch;
		}

		/// <summary>
		/// Whether the tree scrolls when something is dragged near its edges.
		/// </summary>
		[ DefaultValue( true ) ]
		public bool AllowAutoDragScrolling
		{
			get { return this.allowAutoDragScrolling; }
			set { this.allowAutoDragScrolling = value; }
		}

		protected bool ShouldSerializeAllowAutoDragScrolling()
		{
			return !this.allowAutoDragScrolling;
		}

		/// <summary>
		/// How long, in milliseconds, something is dragged over a node before it expands.
		/// </summary>
		public int AutoDragExpandDelay
		{
			get { return this.autoDragExpandDelay; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );
				this.autoDragExpandDelay = value;
			}
		}

		protected bool ShouldSerializeAutoDragExpandDelay()
		{
			return this.autoDragExpandDelay != 0;
		}

		/// <summary>
		/// The space, in pixels, between a node's image and its text.
		/// </summary>
		public int ImagePadding
		{
			get { return this.imagePadding; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );
				if ( this.imagePadding != value )
				{
					this.imagePadding = value;
					this.BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.ImageSize );
				}
			}
		}

		protected bool ShouldSerializeImagePadding()
		{
			return this.imagePadding != 0;
		}

		#endregion Behaviour properties

		#region Resolved defaults of the nodes

		internal bool HotTrackingResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeHotTracking() && this.overrideObj.HotTracking == DefaultableBoolean.True; }
		}

		internal bool LabelEditResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit() && this.overrideObj.LabelEdit == DefaultableBoolean.True; }
		}

		internal bool AllowDeleteResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete() && this.overrideObj.AllowDelete == DefaultableBoolean.True; }
		}

		internal bool AllowCopyResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy() && this.overrideObj.AllowCopy == DefaultableBoolean.True; }
		}

		internal bool AllowCutResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowCut() && this.overrideObj.AllowCut == DefaultableBoolean.True; }
		}

		internal bool AllowPasteResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste() && this.overrideObj.AllowPaste == DefaultableBoolean.True; }
		}

		internal NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction() )
					return this.overrideObj.NodeDoubleClickAction;
				return NodeDoubleClickAction.ToggleExpansion;
			}
		}

		internal ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator() )
					return this.overrideObj.ShowExpansionIndicator;
				return ShowExpansionIndicator.CheckOnDisplay;
			}
		}

		internal AllowAutoDragExpand AllowAutoDragExpandResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand() )
					return this.overrideObj.AllowAutoDragExpand;
				return AllowAutoDragExpand.ExpandOnDragHover;
			}
		}

		internal TipStyleNode TipStyleNodeResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode() )
					return this.overrideObj.TipStyleNode;
				return TipStyleNode.Show;
			}
		}

		internal DefaultableBoolean DrawImageBackgroundResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeDrawImageBackground() )
					return this.overrideObj.DrawImageBackground;
				return DefaultableBoolean.False;
			}
		}

		#endregion Resolved defaults of the nodes

		#region Initialization

		/// <summary>
		/// Called when the designer's initialization of the tree begins.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Called when the designer's initialization ends: the changes made meanwhile were not
		/// handled one by one, so the nodes are measured and laid out again.
		/// </summary>
		protected virtual void OnEndInit()
		{
			this.BumpMetricsVersion();
			this.VisibleNodesManager.IsDirty = true;
			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( true );
		}

		#endregion Initialization

		#region SubObjectPropChangeHandler

		/// <summary>
		/// The handler the tree hooks to its sub-objects' change notifications.
		/// </summary>
		internal SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region Reset

		/// <summary>
		/// Resets the tree's properties; the nodes too when <paramref name="resetNodes"/>.
		/// </summary>
		private void Reset( bool resetNodes )
		{
			this.ResetActiveNode();
			this.ResetAppearance();
			this.ResetAppearances();
			this.ResetBorderStyle();
			this.ResetExpansionIndicatorColor();
			this.ResetHideSelection();
			this.ResetImageList();
			this.ResetImageTransparentColor();
			this.ResetIndent();
			this.ResetNodeConnectorColor();
			this.ResetNodeConnectorStyle();
			this.ResetNodeLevelOverrides();
			this.ResetOverride();
			this.ResetPathSeparator();
			this.ResetScrollable();
			this.ResetScrollBarLook();
			this.ResetShowLines();
			this.ResetShowRootLines();
			this.allowKeyboardSearch = true;
			this.allowAutoDragScrolling = true;
			this.autoDragExpandDelay = 0;
			this.fullRowSelect = false;
			this.imagePadding = 0;

			if ( resetNodes )
				this.ResetNodes();
		}

		#endregion Reset
	}
}
