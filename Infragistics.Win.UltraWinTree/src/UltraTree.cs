using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using Infragistics.Win.UltraWinTree.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTree.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Displays a hierarchal structure of TreeNodes similar to that of MS Windows Explorer.
	/// </summary>
    public partial class UltraTree : UltraControlBase,
        IUltraLicensedComponent,
        ISelectionManager,
        System.ComponentModel.ISupportInitialize,
        IScrollableControl,
        ISilentTextBoxOwner, 
        IImageListProvider
    {
		#region UltraTreeCommon

		#region Base overrides

			#region OnSubObjectPropChanged

		/// <summary>
        /// Called when a sub object property has been changed.
		/// </summary>
        /// <param name="propChangeInfo"></param>
        protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes made during BeginInit/EndInit are ignored, both here and in forwarding, so a
			// batch of designer settings does not trigger re-measuring or resorting on every
			// property.
			if ( this.initializing )
				return;

			// PropId can belong to another enum, such as appearance ids, so it is cast only after
			// the type check.
			if ( propChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)propChangeInfo.PropId )
				{
					case PropertyIds.ItemHeight:
					case PropertyIds.ActiveNodeAppearance:
					case PropertyIds.ExpandedNodeAppearance:
					case PropertyIds.HotTrackingNodeAppearance:
					case PropertyIds.NodeAppearance:
					case PropertyIds.SelectedNodeAppearance:
					case PropertyIds.BorderStyleNode:
					case PropertyIds.LeftImages:
					case PropertyIds.NodeStyle:
					case PropertyIds.ReserveCheckBoxSpace:
					case PropertyIds.ReserveImageSpace:
                        // These settings change node size or layout, so bumping the metrics
                        // version makes cached node measurements count as stale.
                        this.BumpMetricsVersion();
						break;
					case PropertyIds.SortComparer:
					case PropertyIds.Sort:
                        OnSortCriteriaChanged();
						break;

					case PropertyIds.ImageSize:
                        this.BumpMetricsVersion();
						break;

                    case PropertyIds.Appearance:
                    case PropertyIds.CheckedState:
                    case PropertyIds.Enabled:
                    case PropertyIds.Selected:
                    case PropertyIds.LeftImagesAlignment:
                    case PropertyIds.Text:
                    case PropertyIds.Active:
                    case PropertyIds.Override:
                    case PropertyIds.FullRowSelect:
                    case PropertyIds.LabelEdit:

					case PropertyIds.IsExpanded:
                    case PropertyIds.NodeLevelOverrides:

					case PropertyIds.Visible:

					case PropertyIds.EditorControl:
					case PropertyIds.LabelEditAppearance:
					case PropertyIds.NodeSpacingBefore:
					case PropertyIds.NodeSpacingAfter:

						// do nothing for these props
						break;

					// ShowExpansionIndicator is a resolved property of the node
					case PropertyIds.ShowExpansionIndicator:
					case PropertyIds.RightImages:
					case PropertyIds.ShowEditorButtons:
					case PropertyIds.Editor:
					case PropertyIds.MaxLabelWidth:
					case PropertyIds.MaxLabelHeight:
					case PropertyIds.Multiline:
					case PropertyIds.UseEditor:
                        this.BumpMetricsVersion();
                        break;

					default:
					break;
				}
			}

			// Each change is passed on under this control's own property id, with the original
			// change kept as the trigger, so listeners can tell which sub-object changed.
			if ( propChangeInfo.Source == this.overrideObj )
				this.NotifyPropChange( PropertyIds.Override, propChangeInfo );
			else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
			else if ( propChangeInfo.Source == this.appearances )
				this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
			else if ( propChangeInfo.Source == this.nodes )
				this.NotifyPropChange( PropertyIds.Nodes, propChangeInfo );
			else if ( propChangeInfo.Source == this.nodeLevelOverrides )
			{
				// we need to do some special handling for node level overrides
				//
				PropChangeInfo trigger = propChangeInfo.Trigger;

				// Only changes raised by an Override object are looked at here. The trigger's
				// PropId is cast straight to PropertyIds, so Override changes are expected to
				// carry PropertyIds values.
				if ( null != trigger && trigger.Source is Override )
				{
					switch ( (PropertyIds)trigger.PropId )
					{
						case PropertyIds.ItemHeight:
						case PropertyIds.ActiveNodeAppearance:
						case PropertyIds.ExpandedNodeAppearance:
						case PropertyIds.HotTrackingNodeAppearance:
						case PropertyIds.NodeAppearance:
						case PropertyIds.SelectedNodeAppearance:
						case PropertyIds.BorderStyleNode:
						case PropertyIds.NodeStyle:
						case PropertyIds.ReserveCheckBoxSpace:
						case PropertyIds.ReserveImageSpace:
                            this.BumpMetricsVersion();
							// Node-level override changes also mark child elements dirty, so nodes
							// at that level are rebuilt with the new metrics.
							this.UIElement.DirtyChildElements();
							break;

						case PropertyIds.SortComparer:
                        case PropertyIds.Sort:
							// A sort change coming through a node-level override is skipped while
							// the tree has no nodes, since there is nothing to reorder.
							if ( null != this.nodes && this.nodes.Count > 0 )
								this.OnSortCriteriaChanged();

							break;

						case PropertyIds.ImageSize:
                            this.BumpMetricsVersion();
							this.UIElement.DirtyChildElements();
							break;

						// ShowExpansionIndicator is a resolved property of the node
						case PropertyIds.ShowExpansionIndicator:
						case PropertyIds.ShowEditorButtons:
						case PropertyIds.Editor:
						case PropertyIds.MaxLabelWidth:
						case PropertyIds.MaxLabelHeight:
						case PropertyIds.Multiline:
						case PropertyIds.UseEditor:
                            this.BumpMetricsVersion();
							this.UIElement.DirtyChildElements();
							break;

						default:
						break;
					}
				}

				// let the nodeLevelOverrides know that a property changed
				//
				this.NotifyPropChange( PropertyIds.NodeLevelOverrides, propChangeInfo );

			}
			else if ( propChangeInfo.Source == this.scrollbarLook )
			{
				// let the scrollbarLook know that a property changed
				//
				this.NotifyPropChange( PropertyIds.ScrollBarLook, propChangeInfo );
			}
		}

			#endregion OnSubObjectPropChanged

			#region OnPropertyChanged

		/// <summary>
		/// Called when a property has been changed.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			// Before the handle is created, or while initializing, no layout is dirtied, but the
			// base class still raises the change.
			if ( this.Created && !this.initializing )
			{
				// Only changes whose source is this control and whose id is a PropertyIds value
				// are sorted by id. Anything else just dirties the child elements.
				if ( e.ChangeInfo.Source == this && e.ChangeInfo.PropId is PropertyIds )
				{
					switch ( (PropertyIds)e.ChangeInfo.PropId )
					{
						case PropertyIds.ActiveNodeAppearance:
						case PropertyIds.ExpandedNodeAppearance:
						case PropertyIds.HotTrackingNodeAppearance:
						case PropertyIds.NodeAppearance:
						case PropertyIds.SelectedNodeAppearance:
                        case PropertyIds.Appearance:
							{
								PropChangeInfo trigger = e.ChangeInfo.Trigger;

								// Only a font change inside a node appearance alters text size and
								// so node metrics. Other appearance changes, such as colors, need
								// just a rebuild of the elements.
								if ( null != trigger && trigger.PropId is AppearancePropIds )
								{
									switch ( (AppearancePropIds)trigger.PropId )
									{
										case AppearancePropIds.FontData:
										case AppearancePropIds.FontName:
										case AppearancePropIds.FontSize:
                                            this.BumpMetricsVersion();
											break;
										default: { } break;
									}
								}

								// Marking the visible-nodes list dirty makes it rebuild its cached
								// summary of visible rows on the next use.
								this.VisibleNodesManager.IsDirty = true;
								this.UIElement.DirtyChildElements(true);
							}
							break;
						
						// these properties don't need to resync all nodes and resort columns
						//
						case PropertyIds.LabelEdit:
						// These properties neither change which nodes are visible nor their order,
						// so nothing is rebuilt.
						case PropertyIds.PathSeparator:
						case PropertyIds.TopNode:
						break;

						case PropertyIds.HideSelection:
						{
							this.UIElement.Invalidate();
						}
						break;

						default:
						{
							//
							// This applies to properties that may cause the VisibleNodes list to summarize it's state for optimization purposes.  
							// - Expanded 
							// - ItemHeight etc.
							//
							this.VisibleNodesManager.IsDirty = true;
							this.UIElement.DirtyChildElements(true);
						}
						break;

					}
				}
				else
				{
					this.UIElement.DirtyChildElements(true);
				}
			}
			base.OnPropertyChanged( e );
		}

			#endregion OnPropertyChanged

            #region OnSortCriteriaChanged
        private void OnSortCriteriaChanged()
        {
            int vScrollBarValue = this.VScrollOriginOffSet;

            this.RefreshNodesSort(this.Nodes, true);

            // After a resort the first root node becomes the top node, so the view starts at the
            // beginning of the new order.
            if ( this.Nodes.Count > 0 )
                this.TopNode = this.Nodes[ 0 ];

            // Only bring ActiveNode into view if it is not fully visible.
			if ( !this.AllVisibleNodesAreInView && this.ActiveNode != null)
			{
                // The vertical scroll is reset to 0 before scrolling the active node into view, so
                // the scroll is worked out from the top of the newly sorted list.
                this.ScrollbarControl.VerticalScroll.Value = 0;
				this.ScrollNodeIntoView( this.ActiveNode, false );
			}

            this.UIElement.DirtyChildElements(true);
        }
            #endregion OnSortCriteriaChanged

		#endregion Base overrides

		#region Sort Impl

        #region RefreshSort
        /// <summary>
        /// Resorts all the TreeNodes in the Nodes collection and their subnodes recursively
        /// </summary>
		public void RefreshSort()
		{
			this.RefreshSort( this.Nodes, true );
		}

        /// <summary>
        /// Resorts all the TreeNodes in the specified collection and their subnodes recursively
        /// </summary>
		public void RefreshSort( TreeNodesCollection nodes )
		{
			this.RefreshSort( nodes, true );
		}

        /// <summary>
        /// Resorts all the TreeNodes in the specified collection and optionally all subnodes
        /// </summary>
        /// <param name="nodes">The collection of TreeNodes to resort</param>
        /// <param name="recursive">If true then resorts all subnodes</param>
		public void RefreshSort( 
			TreeNodesCollection nodes,
			bool				recursive )
		{
			this.RefreshNodesSort( nodes, recursive );
		}

        /// <summary>
        /// Resorts all the TreeNodes in the Nodes collection and all subnodes at the specified level
        /// </summary>
        /// <param name="level">The level to resort</param>
		public void RefreshSort( int level )
		{
			// Resorting a single level starts from the root collection, because nodes at any level
			// can be reached only through their parents.
			RefreshNodesSort( Nodes, level );

			// Make sure the Nodes.Control is initialized. This may not be the
			// case if nodes were added, but the TreeNodesColleciton.SubObjectPropChange()
			// didn't get triggered. 
			//
			if ( null != this.nodes.Control && null != this.nodes.Control.UIElement )
				this.nodes.Control.UIElement.DirtyChildElements( true );
		}

		private void RefreshNodesSort( TreeNodesCollection nodes, bool recursive )
		{
			// ApplySort runs only when the collection's resolved sort is not None, so unsorted
			// collections keep their insertion order.
			if ( nodes.SortResolved != SortType.None )
				nodes.ApplySort();

			// Without recursion only this collection is resorted, and its control's element is
			// dirtied directly when Control and its UIElement are set.
			if ( !recursive )
			{
				if ( null != nodes.Control && null != nodes.Control.UIElement )
					nodes.Control.UIElement.DirtyChildElements( true );
				
				return;
			}

			// Children are resorted before this collection's element is dirtied, so a single
			// rebuild covers the whole subtree.
			for ( int i = 0; i < nodes.Count; ++i )
			{
				if ( nodes[ i ].HasNodes )
					RefreshNodesSort( nodes[ i ].Nodes, recursive );
			}

            // Make sure the Nodes.Control is initialized. This may not be the
            // case if nodes were added, but the TreeNodesColleciton.SubObjectPropChange()
            // didn't get triggered. 
            //
            if ( null != nodes.Control && null != nodes.Control.UIElement )
			{
				nodes.Control.UIElement.DirtyChildElements( true );
			}
		}

        /// <summary>
        /// Recursively resort the collections at the specified level.
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="level"></param>
        private void RefreshNodesSort(TreeNodesCollection nodes, int level)
        {
            // All nodes in one collection share a level, so checking the first node is enough. An
            // empty collection is never sorted here and has no children to visit.
            if ( nodes.Count > 0 && nodes[ 0 ].Level == level )
            {
                // only need to check one of the nodes as they will all have the
                // same restrictions if we are calling this method Sort returns
                // sort type applied which cannot be none.
                //
                if ( nodes.SortResolved != SortType.None )
                    nodes.ApplySort();
            }

            // The walk continues below the target level too, and collections deeper than the level
            // are visited without being sorted.
            for ( int i = 0; i < nodes.Count; ++i )
            {
                if ( nodes[ i ].HasNodes )
                    RefreshNodesSort( nodes[ i ].Nodes, level );
            }
        }
        #endregion RefreshSort

		#endregion Sort Impl

		#region Draw Impl

            #region Paint
        /// <summary>
        /// A virtual method which is called when the OnPaint method is called.
        /// </summary>
        /// <param name="pe">The paint event arguments.</param>
        protected override void OnPaint( PaintEventArgs pe )
        {
            base.OnPaint( pe );

            // Set after the base paint, so HasPainted turns true only once a full paint pass has
            // finished.
            this.hasPainted = true;
        }

        internal bool HasPainted
        {
            get { return this.hasPainted; }
        }


            #endregion Paint

            #region ControlUIElement
        /// <summary>
        /// The control element of a UltraTree.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get { return this.UIElement; }
        }
            #endregion ControlUIElement

		#endregion Draw Impl

		#region Appearance


			#region UIElement

        /// <summary>
        /// Returns the treenode ui element for this control.
        /// </summary>
		/// <remarks>
		/// <para class="body">This property can be accessed at runtime only.</para>
		/// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraTreeUIElement UIElement
		{
			get
			{
				// created lazily
				//
				if ( this.element == null )
					this.element = new UltraTreeUIElement( this );

				return element; 
			}
		}

			#endregion UIElement

			#region BorderStyle

		/// <summary>
		/// Specifies the appearance of the border for the UltraTree. The appearance obtained using the
		/// default BorderStyle.Default is equal to UIElementBorderStyle.SystemDraw.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ultratree_P_BorderStyle")]
        public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if ( value != this.borderStyle )
				{
					// The value is checked only after it differs from the current one. An
					// undefined enum value throws ArgumentException and leaves the border
					// unchanged.
					if ( !System.Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
						throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_20"));

					this.borderStyle = value;
					// The control is refreshed before the change is announced, so listeners see
					// the new border already drawn.
					this.Refresh();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the property's value is other than the default value.
		/// </summary>
		/// <returns>True if the property's value is other than the default value.</returns>
		protected bool ShouldSerializeBorderStyle()
		{
            // Only a border style other than Default is written to designer code.
            return this.borderStyle != Infragistics.Win.UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
		}

			#endregion BorderStyle

			#region BackColor

		/// <summary>
		/// Not supported. See <see cref="Appearance"/>
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public new Color BackColor
		{
			get { return Color.Empty; }
			set { throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_21")); }
		}

			#endregion BackColor

			#region Driven Props - ForeColor/Text/Cursor/Image

		/// <summary>
		/// Not supported. See <see cref="Appearance"/>
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public new Color ForeColor
		{
			get { return Color.Empty; }
			set { throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_22")); }
		}

		/// <summary>
		/// Not supported.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public new string Text
		{
			get { return ""; }
			set { throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_23")); }
		}

        /// <summary>
        /// Not supported.
        /// </summary>
		/// <remarks>
		/// <para class="body">This property can be accessed at runtime only.</para>
		/// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public new Cursor Cursor
		{
			get { return null; }
			set { throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_24")); }
		}

		/// <summary>
		/// The background image of the control.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		#endregion Driven Props - ForeColor/Text/Cursor/Image

			#region DefaultSize

		/// <summary>
		/// The default size of the control.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected override System.Drawing.Size DefaultSize
        {
            get 
			{
				// The default size is 121 by 97 pixels, used when no size is set.
				return new Size( 121, 97 );
			}
        }

			#endregion DefaultSize

		#endregion Appearance

		#region Appearance and Appearances properties

			#region Appearance

		/// <summary>
		/// Provides an easy way to assign an appearance to the entire tree and mean appearance for the nodes.
		/// If you do not set individual properties of its appearance these attributes are derived from the
		/// parent. See <see cref="AppearanceBase"/> for details.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraTree_P_Appearance" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder's collection is set again on every read, so an appearance that points
				// into Appearances resolves against the current collection.
				this.appearanceHolder.Collection = Appearances;
				return this.appearanceHolder.Appearance;
			}

			set
			{
				// Assigning is skipped only when a holder already has an appearance and it is the
				// same object, which avoids a needless change notification.
				if ( null == this.appearanceHolder ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = Appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}
		#endregion Appearance

			#region Appearances
		/// <summary>
		/// Collection of Appearance objects exposed off the UltraTree.
		/// </summary>
		/// <remarks>
		/// <para class="body">Appearance objects have many attributes that define how aspects of the tree components are displayed. 
		/// For example, the FontColor attribute determines what color the text is. For the complete 
		/// list of attributes, see the <see cref="AppearanceBase">AppearanceBase</see> object.</para>
		/// </remarks>
		[LocalizedDescription( "LD_UltraTree_P_Appearances" )]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{	
					this.appearances = new AppearancesCollection( (IImageListProvider)this );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the <see cref="Appearance"/> property
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasAppearance
		{
			get 
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Not intended to be called directly by your code, this method is used by the designer
		/// to determine if we should be adding code for this property at designtime. Its
		/// name must be 'ShouldSerialize' followed by the property name.
		/// </summary>
		/// <returns>True if ResetAppearance should be called at designtime.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
        {
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();            
        }

		/// <summary>
		/// Resets the properties of this object to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
        {
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}

        }

		/// <summary>
		/// Merges the appearance data from the actual appearance if available.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
			// now overlay our appearance (if we have one)
			//
			if ( this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			// initialize defaults for anything that wasn't resolved
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
                // Unset colors fall back to the Windows system window colors, so the tree follows
                // the user's color scheme.
                appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
                appData.BorderColor = SystemColors.WindowFrame;
                requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
                appData.ForeColor = SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
                appData.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appData.ImageHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				 !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appData.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

        }

		/// <summary>
		/// Determines whether the entire collection should be serialized.
		/// </summary>
		/// <returns>False if the collection is empty, otherwise true.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearances()
		{
			// The collection is written only when it has items. A collection never created counts
			// as empty and is not created by the check.
			int count = appearances == null ? 0 : appearances.Count;
			
			if ( count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAppearances()
		{
			// When no collection was ever created, reset does nothing instead of creating an empty
			// one.
			if ( this.appearances != null )
				this.appearances.Clear();
		}
		#endregion Appearances

		#endregion Appearance and Appearances properties

		#region TreeNodes Impl

			#region Nodes

		
		/// <summary>
		/// Returns or sets the nodes        /// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraTree_P_Nodes" )]
        [Editor( typeof(TreeNodeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeNodesCollection Nodes
		{
			get
			{
				// The root collection is created on first access, with no parent node, and hooked
				// so its changes reach this control.
				if ( this.nodes == null )
				{
					this.nodes = new TreeNodesCollection( this, null );
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.nodes; 
			}

			set
			{
				// we can't null the control field in the old collection because
				// the order of assignments may be Nodes.Assign(other.Nodes)
				// and UltraTreeNodeCollection.Clear() would clear the items on
				// the source collection
				//
				if ( this.nodes != value )
				{
					TreeNodesCollection newNodes = null;

					// A collection still owned by another tree is deep-copied through
					// serialization, so that tree keeps its own nodes; a collection with no owner,
					// or owned by this tree, is adopted as is.
					if ( null != value.Control && (object)value.Control != (object)this )
						newNodes = Shared.DisposableObject.CloneSerializableObject( value, new Serialization.Binder() ) as TreeNodesCollection;
					else
						newNodes = value;

					// Unhook the old collection first, so its later changes no longer reach this
					// control's handler.
					if ( null != this.nodes )
						this.nodes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.nodes = newNodes;

					if ( null != this.nodes )
					{
						this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						// InitControl binds the adopted or copied collection to this tree before
						// listeners hear about the new Nodes value.
						this.nodes.InitControl( this);
					}

					this.NotifyPropChange(PropertyIds.Nodes);
				}
			}
		}

		/// <summary>
		/// Used by the Designer to determine if anything has been
		/// assigned to this collection. If it returns false, no code to
		/// deserialize the collection will be generated. If it returns
		/// true then ResetNodes should be called
		/// </summary>
		/// <returns></returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeNodes()
		{
			return null != this.nodes && this.nodes.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Nodes collection
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetNodes()
		{
			if ( null != this.nodes )
			{
				// Element children are dirtied only if the UI element already exists, so a reset
				// before first use does not create it.
				this.nodes.Clear();

                if ( null != this.element )
                    this.element.DirtyChildElements();

                this.NotifyPropChange(PropertyIds.Nodes);
			}
		}

			#endregion Nodes

		#endregion TreeNodes Impl

		#region NextNodeIndex Impl

        /// <summary>
        /// Returns the current counter and then advances it. If the field holds 5, the caller gets
        /// 5 and the next call gets 6, so each call yields a distinct index.
        /// </summary>
        internal int GetNextNodeIndexAndIncrement()
        {
            int ret = this.nextNodeIndex;
            ++this.nextNodeIndex;
            return ret;
        }

		#endregion NextNodeIndex Impl

		#region Active
		#region ActiveNode

		/// <summary>
		/// Returns or sets the node that has the focus.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode ActiveNode
		{
			get 
			{
				// We should not be going to the nodes collection if we already
				// have a node.
				// 
				if ( null == this.activeNode && this.Nodes.Count > 0 )
					return this.nodes[0];

				// If the node has been removed but is still referenced as the active node,
				// then set the active node to null so we don't return nodes that have been removed.
				// 
				if ( this.activeNode != null && this.activeNode.Control != this )
					this.activeNode = null;

				return this.activeNode; 
			}
			set
			{
				// SetActiveNode returns true only when BeforeActivate was cancelled, and then no
				// ActiveNode change is announced. A disabled node or an unchanged node returns
				// false, so the notification still goes out.
				if ( false == this.SetActiveNode(value) )
				{
					// notify the prop change
					//
					this.NotifyPropChange( PropertyIds.ActiveNode );
				}
			}
		}

        internal bool SetActiveNode(UltraTreeNode node)
        {
            // Only nodes that belong to this tree may become active. A node from another tree, or
            // a removed node, throws.
            if ( node != null && node.Control != this )
                throw new ArgumentException( Shared.SR.GetString("LER_Exception_InvalidActiveNode") );

            // don't set it if the node is disabled
            //
            if ( node != null && !node.EnabledResolved )
                return false;

            // if the active node hasn't changed don't do anything
            //
            if ( this.activeNode == node )
                return false;

            // fire the BeforeActivate event
            //
            CancelableNodeEventArgs e = new CancelableNodeEventArgs( node );
            this.FireEvent( TreeEventIds.BeforeActivate, e );

            // bail out if the event was cancelled
            //
            if ( e.Cancel )
                return true;

            // A label edit on the outgoing node is ended with false before the switch, so the edit
            // does not stay open on a node that is no longer active.
            if ( null != this.activeNode && this.activeNode.IsEditing )
                this.activeNode.EndEdit( false );

            // make a copy of the current active node
            //
            UltraTreeNode oldNode = this.ActiveNode;

            // set the new node
            //
            this.activeNode = node;

            // see if the active node appearances need to be refreshed
            //
            bool oldNodeHasActiveAppearance = null != oldNode && oldNode.HasActiveNodeAppearance;
            bool newNodeHasActiveAppearance = null != this.activeNode && this.activeNode.HasActiveNodeAppearance;

            // Only nodes whose look depends on being active need re-measuring. When neither the
            // old nor the new node has such an appearance, layout is left alone.
            if ( newNodeHasActiveAppearance || oldNodeHasActiveAppearance )
            {
                if ( newNodeHasActiveAppearance )
                    this.activeNode.RecalcSize = true;

                if ( oldNodeHasActiveAppearance )
                    oldNode.RecalcSize = true;

                element.DirtyChildElements( true );
            }

            if ( this.ContainsFocus && this.activeNode != null )
            {
                // A focus event is raised for accessibility clients only when the control has
                // focus and the node has a visible index. A negative index means the node is not
                // in the visible list.
                int index = this.activeNode.VisibleIndex;

                if ( index >= 0 )
                    this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, index );
            }

            // fire the AfterActivate event
            //
            NodeEventArgs afterArgs = new NodeEventArgs( node );
            // AfterActivate is raised even when the new node is null, so handlers must accept a
            // null node.
            this.FireEvent( TreeEventIds.AfterActivate, afterArgs );

            return false;
        }

        /// <summary>
        /// Scrolls the specified node into view.
        /// </summary>
        internal void ScrollNodeIntoView(UltraTreeNode node, bool includeHorizontal)
        {
            if ( node == null )
                return;

            // BringIntoViewHelper may change TopNode, so the scrollbar is synced afterwards to the
            // top node's visible index. With no top node the scrollbar goes back to 0.
            node.BringIntoViewHelper( false, includeHorizontal );

			this.ScrollbarControl.VScrollPosition = this.TopNode != null ? this.TopNode.VisibleIndex : 0;
        }
		#endregion ActiveNode

		#region HotTrackingNode

		/// <summary>
		/// Returns the hot tracked node.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode HotTrackingNode
		{
			get 
			{
				return this.hotTrackingNode;
			}
			set
			{
				this.SetHotTrackingNode(value);
			}
		}

        internal bool SetHotTrackingNode(UltraTreeNode node)
        {
            // Only nodes that belong to this tree, or null, may be hot-tracked. Any other node
            // throws.
            if ( node != null && node.Control != this )
                throw new ArgumentException( Shared.SR.GetString("LER_Exception_InvalidHotTrackingNode") );

            // if the hot tracking node hasn't changed don't do anything
            //
            if (hotTrackingNode == node)
                return false;

            // make a copy of the current hot tracked node
            //
            UltraTreeNode oldNode = this.hotTrackingNode;

            // set the new node
            //
            this.hotTrackingNode = node;

            // see if the hot tracking appearances need to be refreshed
            //
            bool oldNodeHasHTAppearance = null != oldNode && oldNode.HasHotTrackingNodeAppearance;
            bool newNodeHasHTAppearance = null != this.hotTrackingNode && this.hotTrackingNode.HasHotTrackingNodeAppearance;

			// A node with no hot-tracking appearance still needs re-measuring when its resolved
			// editor shows buttons on hot-track, because those buttons appear and disappear as the
			// mouse moves.
			if (!oldNodeHasHTAppearance)
			{
				// if no appearance has been set, look for a Editor and check its
				// ShowEditorButtons value
				if (null != oldNode && null != oldNode.EditorResolved)
				{
					ShowEditorButtons showButtons = oldNode.ShowEditorButtonsResolved;

					if (showButtons == ShowEditorButtons.HotTracked || showButtons == ShowEditorButtons.ActiveAndHotTracked)
						oldNodeHasHTAppearance = true;
				}
			}
			if (!newNodeHasHTAppearance)
			{
				// if no appearance has been set, look for a Editor and check its
				// ShowEditorButtons value
				if (null != this.hotTrackingNode && null != this.hotTrackingNode.EditorResolved)
				{
					ShowEditorButtons showButtons = this.hotTrackingNode.ShowEditorButtonsResolved;

					if (showButtons == ShowEditorButtons.HotTracked || showButtons == ShowEditorButtons.ActiveAndHotTracked)
						newNodeHasHTAppearance = true;
				}
			}
            if ( newNodeHasHTAppearance || oldNodeHasHTAppearance )
            {
                if (newNodeHasHTAppearance)
                    this.hotTrackingNode.RecalcSize = true;

                if (oldNodeHasHTAppearance)
                    oldNode.RecalcSize = true;

                element.DirtyChildElements(true);
            }

            // The control is always repainted when the hot-tracked node changes, even when no size
            // needs recalculating.
            this.Invalidate();

            return false;
        }
		#endregion HotTrackingNode

		#region HideSelection

		/// <summary>
		/// Returns true if the HideSelection property's value is other than the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeHideSelection()
		{
			// HideSelection defaults to true, so only false is written to designer code.
			bool defaultVal = true;
			return ( this.hideSelection != defaultVal );
		}

		/// <summary>
		/// Resets the HideSelection property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetHideSelection()
		{
			this.hideSelection = true;
		}

		#endregion HideSelection
		#endregion Active

		#region ImageList
			#region ShouldSerializeImageList
		/// <summary>
		/// Returns true if the property's value is other than the default value.
		/// </summary>
		/// <returns>True if the property's value is other than the default value.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeImageList()
		{
			// An image list is written only when one is assigned.
			return (this.imageList != null );
		}
			#endregion ShouldSerializeImageList

			#region ResetImageList
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			this.imageList = null;
		}
			#endregion ResetImageList
		#endregion ImageList
		#endregion UltraTreeCommon
	}
}
