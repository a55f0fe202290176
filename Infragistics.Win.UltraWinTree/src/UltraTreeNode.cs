#region Using directives
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;
using Infragistics.Shared.Serialization;
using Utils=Infragistics.Shared.Serialization.Utils;
using System.Text;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.Design;
using System.Drawing.Design;
using Image=System.Drawing.Image;
using Infragistics.Win;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
#endregion Using directives

namespace Infragistics.Win.UltraWinTree
{
    #region UltraTreeNode

    /// <summary>
    /// A Class that Represents a node in an UltraTree control.
    /// </summary>
    /// <seealso cref="UltraTree"/>
    /// <seealso cref="UltraTree.Nodes"/>
	[Serializable(), TypeConverter(typeof(UltraTreeNode.UltraTreeNodeTypeConverter))]
    public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback
    {
        #region Private Members

        /// <summary>
        /// The default text for newly created nodes
        /// </summary>
        private const string defaultText = "Node";		
        private const int largeArraySize = 1000;		

        /// <summary>
        ///  Collection of child nodes.
        /// </summary>
        private TreeNodesCollection nodes;
		
        /// <summary>
        ///  The UltraTreeControl that owns this node.
        /// </summary>
        private UltraTree owningControl;
		
        /// <summary>
        ///  @see Text.
        /// </summary>
        private string text;

        /// <summary>
        /// Determines whether the node is editing.
        /// </summary>
        ///
        private bool editing;

        /// <summary>
        /// @see Override.
        /// </summary>
        private Override overrideObj;

        /// <summary>
        ///  Overall position metric for Top/Left/Width/Height
        /// </summary>
        private System.Drawing.Size size;
				
        /// <summary>
        /// @see CheckedState.
        /// </summary>
        private System.Windows.Forms.CheckState checkState;


        /// <summary>
        ///  Unique handle for a node in a control.
        /// </summary>
        private IntPtr handle;		

        /// <summary>
        ///  Convenience to hold the collection index of this node. 
        ///	 Calculated on demand through public Index property.
        /// </summary>
        private int index;

        /// <summary>
        ///  If false, the node cannot be selected.
        /// </summary>
        private bool enabled;

        /// <summary>
        ///  Indicates whether node is expanded. 
        /// </summary>
        private bool expanded;

        /// <summary>
        ///  Indicates whether a node is selected. 
        /// </summary>
        private bool selected;

        /// <summary>
        /// Indicates whether this node is visible.
        /// </summary>
        private bool visible;

        /// <summary>
        ///  A reference to this node's parent node.
        /// </summary>
        private UltraTreeNode parent;

        /// <summary>
        ///  Reference to the current image.
        /// </summary>
        private Image image;

        /// <summary>
        ///  Flag to indicate if the image is from an imagelist or a files
        /// </summary>
        private bool isImageFromImageList;

        /// <summary>
        ///  The height of the image.
        /// </summary>
        private int imageHeight;

        /// <summary>
        ///  The width of the image.
        /// </summary>
        private int imageWidth;

        /// <summary>
        ///  The width of the text.
        /// </summary>
        private int textWidth;
		
        /// <summary>
        ///  The offset in display units from the left edges of the bounding Rectangle to the "implicit" left edge of the block of text.
        /// </summary>
        private int textOffset;		

        /// <summary>
        /// Indicates the images to be rendered on the left hand side of a node
        /// </summary>
        private ImagesCollection	leftImages; 

        /// <summary>
        /// Indicates the images to be rendered on the right hand side of a node
        /// </summary>
        private ImagesCollection	rightImages;

        /// <summary>
        /// The vertical alignment of the left images.
        /// </summary>
        private VAlign leftImagesAlignment;

        /// <summary>
        /// The vertical alignment of the right images.
        /// </summary>
        private VAlign rightImagesAlignment;

        /// <summary>
        /// The Rectangle used to display the text in
        /// </summary>
        private Rectangle textRectangle;

        /// <summary>
        /// The level of the node
        /// </summary>
        private int level;

        /// <summary>
        /// @see OptionButtonCheckState.
        /// </summary>
        private System.Windows.Forms.CheckState optionButtonCheckState;

        /// <summary>
        ///  Flag used to indicate if a node's mouseDown timer expired.
        /// </summary>
        private bool startTimerOK;
		
        /// <summary>
        /// Used to indicate if the size metric of a node needs to be recalculated.
        /// </summary>
        private int metricsVersion;

		/// <summary>
		/// Storage for the @see DataKey.
		/// </summary>
        private object dataKey;

        /// <summary>
        /// Determines whether to suppress the "+/-" symbol even if the node would otherwise display it.
        /// </summary>
        private bool forceSuppresionOfExpansionIndicator;

        internal int cachedOverallTop;

        /// <summary>
        /// Indicates the version of the node's overall top position calculation.
        /// </summary>
        private uint verticalPositionVersion;

        /// <summary>
        /// @see VisibleIndex.
        /// </summary>
        private int visibleIndex;

        // Cached single-line text to be rendered. This is the part of Text
        // up to the first new line, or the Text itself if it doesn't contain
        // new lines. TextToRender caches this and returns it.
        //
        private string singleLineText = null;
        
        // Caches whether the node's text is multiline.
        //
        private bool multilineCached = false;

        // Cached constrained and unconstrained sizes of the label's text.
        //
        private Size constrainedTextSize = Size.Empty;
        private Size unconstrainedTextSize = Size.Empty;

        // Context information associated with the node's editor.
        // 
        private object editorContext = null;

        // Accessibility object of the node.
        // 
        private AccessibleObject accessibilityObject = null;

        // Accessibility object of the in place editor.
        // 
        private AccessibleObject editorAccessibilityObject = null;

        #endregion Private Members

        #region Constants

        internal static readonly int EXPANSION_INDICATOR_WIDTH = 9;

        internal static readonly int CHECKBOX_WIDTH = 13;

        #endregion //Constants

        #region Initializing Routines

        internal void InternalSetOwningControl( UltraTree owningControl, UltraTreeNode parentNode )
        {
            // Setting the control also points the key collection at the control's root Nodes and
            // propagates to children and the override. With a null control only the parent is
            // updated.
            this.owningControl = owningControl;
			parent = parentNode;
			if ( this.owningControl != null )
			{
                this.PrimaryCollection = this.owningControl.Nodes;
				if ( nodes != null )
				   nodes.InternalSetOwningControl( owningControl, this );
				if ( HasOverride )
					overrideObj.InternalSetOwningControl( owningControl );
			}
        }

		#endregion // Initializing Routines

        #region Serialization and Deserialization

        #region ISerializable Members

        int IComparable.CompareTo(object obj)
        {
            return String.Compare( this.Text, ((UltraTreeNode)obj).Text,false,System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
		/// Override that adds state information to the serialized output.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            if ( this.ShouldSerializeCheckedState() )
                Utils.SerializeProperty( info, "CheckedState", this.CheckedState );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.Enabled );

			if ( this.ShouldSerializeLeftImages() )
				Utils.SerializeProperty( info, "LeftImages", this.LeftImages );

			if ( this.ShouldSerializeLeftImagesAlignment() )
				Utils.SerializeProperty( info, "LeftImagesAlignment", this.LeftImagesAlignment );

			if ( this.ShouldSerializeRightImages() )
				Utils.SerializeProperty( info, "RightImages", this.RightImages );

			if ( this.ShouldSerializeRightImagesAlignment() )
				Utils.SerializeProperty( info, "RightImagesAlignment", this.RightImagesAlignment );

			if ( this.ShouldSerializeNodes() )
				Utils.SerializeProperty( info, "Nodes", this.nodes );

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeOverride() )
				Utils.SerializeProperty( info, "Override", this.Override );

            // The Tag is serialized only when it is in use.
            this.SerializeTag ( info );
            
            // The DataKey goes through SerializeObjectProperty so that values that cannot be
            // serialised, such as Image, are still handled.
            if( this.ShouldSerializeDataKey() )
                // use the special object serialize method that handles odd object types
                // like Image which won't be serializable
                Utils.SerializeObjectProperty( info, "DataKey", this.DataKey );

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.Text );

			// Expanded is written only when true. Readers are expected to treat an absent entry as
			// false.
			if ( this.expanded )
				Utils.SerializeProperty( info, "Expanded", this.Expanded );

			// The suppression flag is written when it is false, its default, and left out when
			// true.
			if ( !this.forceSuppresionOfExpansionIndicator )
				Utils.SerializeProperty( info, "ForceSuppressionOfExpansionIndicator", this.forceSuppresionOfExpansionIndicator );

			// The option state is written only when it is not Unchecked.
			if ( this.OptionButtonCheckState != 0 )
				Utils.SerializeProperty( info, "OptionButtonCheckState", this.optionButtonCheckState );

			if ( !this.Visible )
                Utils.SerializeProperty( info, "Visible", this.Visible );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}		

		#endregion // ISerializable Members

		internal void InitControl( UltraTree control )
		{
			this.InternalSetOwningControl( control, null );
		}
        
        /// <summary>
        /// Checks whether any state variable has been modified. Does not check the subsidiary properties of the node. 
        /// </summary>
        /// <returns></returns>
        internal bool ShouldSerialize()
        {
            // Alignment, Visible and the rest follow the same default rules as GetObjectData.
            // Expanded, the suppression flag and the option state are not checked here, so a node
            // that differs only in those reports false.
            return ShouldSerializeKey()
                || this.ShouldSerializeText()
                || this.ShouldSerializeNodes()
                || this.ShouldSerializeCheckedState()
                || this.ShouldSerializeEnabled()
                || this.ShouldSerializeSelected()
                || this.ShouldSerializeTag()
                || this.ShouldSerializeDataKey()
                || this.ShouldSerializeLeftImages()
                || this.ShouldSerializeRightImages()
                || this.ShouldSerializeOverride()
                || this.ShouldSerializeLeftImagesAlignment()
                || this.ShouldSerializeRightImagesAlignment()
                || this.ShouldSerializeVisible();
        }

        /// <summary>
        /// Resets all the properties of the node and subsidiary properties.
        /// </summary>
        internal void Reset()
        {
            ResetText();
            ResetCheckedState();
            ResetEnabled();
            ResetSelected();
		
            ResetTag();
            ResetDataKey();

            ResetLeftImages();
            ResetLeftImagesAlignment();
            ResetRightImages();
            ResetRightImagesAlignment();
            ResetNodes();
            ResetOverride();
            this.ResetKey();
            this.ResetVisible();
        }

        #region IDeserializationCallback

        void IDeserializationCallback.OnDeserialization( object sender )
        {
            // Event handlers are not serialised, so they are attached again to every sub-object
            // that was restored.
            if ( null != this.nodes )
                this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( null != this.overrideObj )
                this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( null != this.leftImages )
                this.leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( null != this.rightImages )
                this.rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization();
        }

        /// <summary>
        /// Called after the node has been deserialized.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }

        #endregion // IDeserializationCallback
        
        #endregion //Serialization

        #region Disposal
        
        /// <summary>
		/// Called before dispose.
		/// </summary>
        protected override void OnDispose( )
		{
            // Only the child collection is detached and disposed. The override and image
            // collections keep their handlers.
            if ( null != nodes )
			{
				nodes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                nodes.Dispose();
				nodes=null;
			}
		}

        #endregion // Disposal

		#region Index (Public, Readonly)

		/// <summary>
		/// Collection index of the node. 
		/// </summary>
        /// <value>Returns zero if the collection does not exist.</value>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_Index"),
		  Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int Index
		{
			get
			{
				// Index is cached and checked on each read. It is searched again with IndexOf when
				// the cached slot is out of range or holds a different node, for example after a
				// sort or insert.
				TreeNodesCollection nodesCollection = this.ParentNodesCollection;

				// A node outside any collection reports 0, not -1. HasSibling's check for a
				// negative index is therefore never true for such a node.
				if ( null == nodesCollection )
					return 0;
       
				// If the hold info isn't correct, search for the correct number and update the 
				// hold field.
				//
				if ( (index < 0) || (index >= nodesCollection.Count) || (this != nodesCollection[index]) )					
					index = nodesCollection.IndexOf(this);
       
				return index;

			}
		}

		#endregion // Index (Public, Readonly)
        
		#region Nodes (Public, ReadOnly)

		/// <summary>
		/// Nodes that are children of this node.
		/// </summary>
        /// <value>Returns a collection of child nodes.</value>
		/// <remarks>
		///  <para class="body">Add and manage child nodes for this node with Nodes.  
		///	 Use the methods of TreeNodesCollection to manipulate Nodes.</para>
		/// </remarks>
		[ Browsable(false),
		  LocalizedDescription("LD_UltraTreeNode_P_Nodes"),
		  LocalizedCategory("LC_Data"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public TreeNodesCollection Nodes
		{
			get
			{
				// The collection is created the first time it is referenced.
				// Use HasNodes to check for child nodes without creating it.
				//
				if ( null == this.nodes )
				{
					this.nodes = new TreeNodesCollection( this.owningControl, this );
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                // The owning control does not get set on the deserialized nodes collection,
                // so make sure it matches the parent's control.
                //
                if ( null != this.parent && this.owningControl != this.parent.Control )
                    InternalSetOwningControl( this.parent.Control, this.parent );

				return this.nodes;
			}
		}

		private bool ShouldSerializeNodes()
		{
			return  null != this.nodes && this.nodes.ShouldSerialize();
		}

		private void ResetNodes()
		{
			this.nodes = null;
			this.NotifyPropChange( PropertyIds.Nodes );
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes from the child collection pass through unchanged. Override changes to
			// layout-related properties mark the size for recalculation, and sort changes re-sort
			// the children at once.
			if ( this.nodes == propChangeInfo.Source && null != this.nodes )
			{
				this.NotifyPropChange( PropertyIds.Nodes, propChangeInfo );                
			}
			else if ( propChangeInfo.PropId is PropertyIds )
			{
                PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

				// Only a change whose source is this node's own override is handled here. Changes
				// from collection or level overrides are left to their owners.
				if ( this.HasOverride && null != propChangeInfo.Source && propChangeInfo.Source == this.Override )
				{
                    switch ( propId )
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
						case PropertyIds.ImageSize:
						case PropertyIds.ShowExpansionIndicator:
                        case PropertyIds.Editor:
                        case PropertyIds.MaxLabelWidth:
                        case PropertyIds.MaxLabelHeight:
                        case PropertyIds.Multiline:
                        case PropertyIds.UseEditor:
                        case PropertyIds.ShowEditorButtons:
							this.RecalcSize = true;
							break;

						case PropertyIds.SortComparer:
						case PropertyIds.Sort:
							if ( null != this.nodes )
								this.nodes.ApplySort();
							break;
					}

					this.NotifyPropChange( PropertyIds.Override, propChangeInfo );
				}
				else
				{					
					switch ( propId )
					{
						case PropertyIds.LeftImages:
						case PropertyIds.RightImages:
						case PropertyIds.Text:
							this.RecalcSize = true;
                            this.NotifyPropChange( propId, propChangeInfo );
							break;
					}
				}
			}
		}

		#endregion // Nodes (Public, ReadOnly)

        #region Control  (Public, ReadOnly)

        /// <summary>
        /// Owning control.
        /// </summary>
        /// <value> Returns a reference to the UltraTree control that contains the node. </value>
		[ LocalizedDescription("LD_UltraTreeNode_P_Control"),
		  LocalizedCategory("LC_Data"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable ( false )
		]
		public UltraTree Control
		{
			get
			{
				return this.owningControl;
			}
		}

        #endregion // Control  (Public, ReadOnly)

		#region Text (Public)

		/// <summary>
		/// Label of the node.
		/// </summary>
		/// <remarks>
		///  <para class="body">A Text with a value of Null is treated as an empty String.</para>
		/// </remarks>     
		[ LocalizedCategory("LC_Data"), 
		  LocalizedDescription("LD_UltraTreeNode_P_Text"),
		  Localizable(true),
		  Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public virtual string Text
		{
			get
			{                
				return this.text;
			}

			set
			{
				// Null is stored as the empty string, so Text never returns null.
				this.text = value == null ? string.Empty : value;
                // Clearing singleLineText forces TextToRender to recompute the first line for the
                // new text.
                this.singleLineText = null;
                this.NotifyPropChange( PropertyIds.Text );
				// Changing the text re-sorts the collection that holds this node, which can change
				// this node's Index.
				if ( null != this.parent )
					this.parent.Nodes.ApplySort();
				else if ( null != this.owningControl )
					this.owningControl.Nodes.ApplySort();

                // Set the recalcSize flag so that the size metrics are recalculated
                // when the text changes.
                //
                this.RecalcSize = true;

                // if the text is too long, we need to verify that the horizontal
                // scroll bar is updated
                this.VerifyHScrollbar();
			}
		}
        
        private void VerifyHScrollbar()
        {     
            if ( null == this.owningControl )
                return;
            
            if( this.owningControl.IsHorizontalScrollShown )
            {
                this.RecalcSize = true;
                this.owningControl.ScrollbarControl.RecalcHScroll();
            }
        }

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeText()
		{
			// Only text that differs from the default caption is persisted. An empty string is
			// persisted.
			return !this.Text.Equals( defaultText );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText()
		{
			this.Text = defaultText;
		}

		/// <summary>
		/// Returns the text of the node.
		/// </summary>
		/// <returns>The text of the node.</returns>
		public override string ToString()
		{
			return this.Text;
		}

		#endregion // Text (Public)

        #region IsActive (Public, ReadOnly)

		/// <summary>
		/// Retrieves a Boolean value that indicates if the node is the ActiveNode within its UltraTree control. 
		/// </summary>
		/// <value>Returns true if this node is the ActiveNode of its control.</value>
		/// <remarks>
		///  <para class="body">The ActiveNode is the node the user has most recently clicked or selected using the arrow keys on his keyboard.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_IsActive"),
		  Browsable(false),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsActive
		{
			get
			{             
				if ( null != this.owningControl && this.owningControl.ActiveNode == this )
                {
					return true;
                }
				else
					return false;
			}
		}        
		#endregion // IsActive (Public, ReadOnly)

        #region Bounds (Public, ReadOnly)

        /// <summary>
        /// Retrieves a Rectangle structure that encloses the node item. 
        /// </summary>
        /// <remarks>
        ///  <para class="body">The returned Rectangle has horizontal and vertical coordinates measured in pixels relative to the upper-left corner of the client area of the UltraTree control. The node's spacing is not included in the returned bounds.</para>
        /// </remarks>
        [ LocalizedDescription("LD_UltraTreeNode_P_Bounds"),
		  LocalizedCategory("LC_Appearance"),
		  Browsable ( false ),
		  DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )
		]
        public Rectangle Bounds
        {
			get
			{
                int top    = this.VerticalPosition;
                int left   = this.HorizontalPosition;

                int width;
                int height;

                // Use the same sizing as the rest of the layout code. The height is
                // always the resolved item height.
                //
                CalcItemSizeInternal( out height, out width );
                // The size call supplies the width. The height is always replaced by
                // ItemHeightResolved, so spacing is never part of Bounds.
                height = this.ItemHeightResolved;

                return new Rectangle( left, top, width, height );
			}
        }

		// left position.

		internal int HorizontalPosition        
		{
			get
			{
                if ( null == this.owningControl )
                    return 0;

                int accumulatedWidth = this.OverallLeft;
				// The horizontal position is the indent minus the horizontal scroll offset plus
				// the viewable area's left. For example, level 2 × indent 20 = 40, scroll 10, left
				// 2 gives 32.
				accumulatedWidth -= this.owningControl.GetScrollPosition( ScrollBarType.horizontal );
				accumulatedWidth += this.owningControl.ViewableArea.Left;
                
                return accumulatedWidth;	
			}
		}

		// top position.
		internal int VerticalPosition       
		{
			get
			{
                if ( null == this.owningControl )
                    return 0;

                int top = owningControl.UIElement.RectInsideBorders.Top;
                
                UltraTreeNode topNode = owningControl.TopNode;
                
                if (null == topNode)
                    return 0;
                
                // The top node sits just below the border, after its spacing before. Other nodes
                // are offset by the difference between their overall top and the top node's.
                if ( this == topNode )
                    return top + NodeSpacingBeforeResolved;
                else
                {
                    int overallTop = OverallTop;			

                    // A node not in the visible list reports 0 rather than -1.
                    if (overallTop == -1)
                        return 0;
                    else
                        return overallTop - topNode.OverallTop + top;
                }
			}
		}	
		
		internal int OverallLeft      
		{
			get
			{
				if ( null == this.owningControl )
					return 0;
				else
				{
                    // When the root level is not indented, every level loses one indent, so level
                    // 1 starts at 0. For example, with indent 20 and the root not indented, level
                    // 2 starts at 20.
                    int accumulatedWidth = this.level * this.owningControl.Indent;	

                    if ( !this.owningControl.ShouldIndentRootLevel && this.level >= 1 )
                        accumulatedWidth -= this.owningControl.Indent;
                    
                    return accumulatedWidth;
				}
			}
		}

		// top position.
		internal int OverallTop      
		{
			get
			{
				if ( null == this.owningControl )
					return 0;

				// The cache is valid only while the node's version equals the control's
				// VerticalPositionVersion and the cached value is not negative. Setting
				// VisibleIndex resets cachedOverallTop to -1.
				if ( this.VerticalPositionVersion == this.owningControl.VerticalPositionVersion
					 && this.cachedOverallTop > -1 )
				{
					return this.cachedOverallTop;
				}

				// A node that is not in the visible list has no top; callers treat -1 as "not laid
				// out".
				if ( -1 == this.VisibleIndex )
					return -1;

				// The version is stamped before the top is computed. A node whose cachedOverallTop
				// was already set under the same control version returns it at once; a
				// cachedOverallTop of -1 forces a recompute even when the versions match.
				this.VerticalPositionVersion = this.owningControl.VerticalPositionVersion;
			
				if ( 0 == this.VisibleIndex )
				{
					this.cachedOverallTop = this.NodeSpacingBeforeResolved;
					return this.cachedOverallTop;
				}
				int firstIndexInThisCycle;

                // For nodes more than largeArraySize rows down, the node that many rows above is
                // checked first. If its cached top is stale, CalculateOverallTops fills the tops
                // from that index up to this one in a single pass. That pass is expected to leave
                // cachedOverallTop set on this node. Otherwise the recursion below would walk back
                // one previous node at a time, up to the whole visible list deep. For example, at
                // VisibleIndex 2500 the check looks at index 1500.
                if ( this.VisibleIndex > largeArraySize )
				{
					firstIndexInThisCycle = this.VisibleIndex - largeArraySize;
					UltraTreeNode tnode = this.owningControl.VisibleNodesArray[ firstIndexInThisCycle ] as UltraTreeNode;
					if ( tnode.VerticalPositionVersion != this.owningControl.VerticalPositionVersion )
					{
						this.owningControl.CalculateOverallTops( firstIndexInThisCycle, this.VisibleIndex );              
						return this.cachedOverallTop;
					}
				}

				ArrayList visibleNodes = this.owningControl.VisibleNodesArray;
			
				int k = this.VisibleIndex;

				if ( k == 0 )
				{
					cachedOverallTop = this.NodeSpacingBeforeResolved;
					return cachedOverallTop;
				}
				else if( this.visibleIndex == -1 )
					return -1;

				// Each top is the previous visible node's top plus its item height, its spacing
				// after, and this node's spacing before. For example, a previous top of 10, height
				// 16, spacing after 2 and spacing before 0 gives 28. The previous node's
				// OverallTop uses its own cache, so a fresh version costs only one step per node.
				UltraTreeNode prevVisNode = visibleNodes[k - 1] as UltraTreeNode;
				this.cachedOverallTop = prevVisNode.OverallTop + prevVisNode.ItemHeightResolved 
					+ prevVisNode.NodeSpacingAfterResolved + this.NodeSpacingBeforeResolved;

				return this.cachedOverallTop;
			}
		}

        #endregion // Bounds (Public, ReadOnly)

		#region ItemHeightResolved (Public, ReadOnly)

		/// <summary>
        /// Determines the height of this node.
		/// </summary>
		/// <value>Returns the height of the node.</value>
		/// <remarks>
		///  <para class="body">The higher priority of ItemHeight and the height of the node image is used to determine this node's height.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Data"), 
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  LocalizedDescription("LD_UltraTreeNode_P_ItemHeightResolved")
		]
		public int ItemHeightResolved   
		{
			get
			{
                
				// ItemHeight on the Override takes precedence
                //
				if ( this.HasOverride && this.overrideObj.ShouldSerializeItemHeight() )
					return this.Override.ItemHeight;

				// ItemHeight on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeItemHeight() )
                    return parentNodesCollectionOverride.ItemHeight;

				// Node Level overrides on the control takes precedence next

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeItemHeight() )
                     return this.owningControl.NodeLevelOverrides[this.level].ItemHeight;

				// Use the control's ItemHeight if set
                //
				int useHeight = -1;

				if ( null != this.owningControl )
					useHeight = this.owningControl.ItemHeightResolved;

                
				if ( -1 ==  useHeight )
					useHeight = this.Size.Height;
                
				return useHeight;
			}
		}

		#endregion //ItemHeightResolved (Public, ReadOnly)
       
		#region CalcItemSize (Public)

		/// <summary>
		/// Calculates the height and width of a node.
		/// </summary>
		/// <param name="height">[out] The height of the node.</param>
		/// <param name="width">[out] The width of the node.</param>
		/// <remarks>
		///  <para class="body">The height metric returned by this method does not include NodeSpacingBefore or NodeSpacingAfter.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bounds property instead.", false)]
		public void CalcItemSize( out int height, out int width )
		{
			this.CalcItemSizeInternal( out height, out width );
		}

        #endregion //CalcItemSize (Public)

        #region CalculateLabelSize

        internal Size CalculateLabelSize( Graphics gr, Font font, string text, 
            bool  multiline, bool addExtraSpaceWhileEditing, int maxWidth, int maxHeight, bool constrained )
        {
            int maxHeightParam = 0;
            // A value of 0 for either limit means no limit. Every later clamp is skipped when the
            // parameter is 0 or less.
            int maxWidthParam = 0;

            if ( constrained )
            {
                maxHeightParam = this.MaxLabelHeightResolved;
                maxWidthParam = this.MaxLabelWidthResolved;

                // The resolved maximum label width and the caller's maxWidth are combined. If
                // either is 0 the other is used; if both are set the smaller wins. For example, a
                // resolved 200 and a passed 150 give 150.
                if ( maxWidthParam == 0 )
                    maxWidthParam = maxWidth;
                else if ( maxWidth > 0 )
                    maxWidthParam = Math.Min( maxWidthParam, maxWidth );

                if ( 0 == maxHeightParam )
                    maxHeightParam = maxHeight;
                else if ( maxHeight > 0 )
                    maxHeightParam = Math.Min( maxHeightParam, maxHeight );
            }

			
            Size result;
			
            string editPadding = null;
			
            bool isEditing = this.IsEditing;
			
            if ( isEditing )
            {                
                if ( null != this.owningControl )
                {
                    Rectangle viewableRect = this.owningControl.ViewableArea;
                    // While editing, the label width is limited to the space from the text's left
                    // edge to the right side of the viewable area. The left edge is the indent
                    // minus the horizontal scroll, plus the area's left and the text offset. For
                    // example, indent 40 - scroll 10 + left 2 + offset 20 = 52; with Right = 300
                    // the width becomes 248.
                    int widthAvailable  = this.OverallLeft	- 
                        this.owningControl.GetScrollPosition( ScrollBarType.horizontal )	
                        + viewableRect.Left 
                        + this.textOffset;
                    // When the text start is scrolled off to the left, it is clamped to the area's
                    // left edge, so the available width never exceeds the visible width.
                    widthAvailable      = Math.Max( widthAvailable, viewableRect.Left );

                    if ( maxWidthParam < 1 || maxWidthParam > viewableRect.Right - widthAvailable )
                        maxWidthParam	= viewableRect.Right - widthAvailable;
                }

                if ( addExtraSpaceWhileEditing )
                {
                    // Add extra spaces while in edit mode to account for the editing rectangle.
                    // Not using "i", because the wide characters should be used for filling the space.
                    // Using "Wj" to get some space for the tall character.
                    editPadding = "Wj";

                    // For multiline text, add the extra characters to the text so that
                    // the whole text is measured at once.
                    //
                    if ( this.multilineCached )
                    {
                        if ( text == null || text.Length == 0 )
                            text = editPadding;
                        else
                            text = text + editPadding;

                        editPadding = null;
                    }
                }
            }

            // Return a Size of the label
			EmbeddableEditorBase resolvedEditor = this.EditorResolved;
            
			if ( null != resolvedEditor )
            {
                result = resolvedEditor.GetSize(
                    owningControl.EditorOwner, this, false, true, isEditing, maxWidthParam );
            }
            else if ( null == text || text.Length == 0 )
            {
                // Empty text still gets a 4 by 16 label, so the node keeps a clickable, paintable
                // area.
                result = new System.Drawing.Size ( 4, 16 );
            }
            else if ( maxWidthParam > 0 && this.multilineCached )
            {
                // Wrapping is applied only when a width limit exists and the multiline flag is
                // cached. Otherwise the text is measured as one unbroken line.
                result		= Size.Ceiling( gr.MeasureString( text, font, maxWidthParam ) );
            }
            else
            {
                result		= Size.Ceiling( gr.MeasureString( text, font ) );
            }

            // Bold fonts come up short on the left.
            //
            if ( null != font && font.Bold )
                result		= new Size( result.Width + 2, result.Height );

            //The minimum width correspond to " . " and minimum height is " I "
            result.Width    = Math.Max( 4, result.Width );
            // The minimum label size is 4 by 16, whatever the font.
            result.Height   = Math.Max( 16, result.Height );

            if ( constrained )
            {
                // While editing, the constrained size recorded before editing began is kept. The
                // editing padding added here does not overwrite it, so tooltip and layout still
                // use the non-edit size.
                if ( !isEditing || this.constrainedTextSize.IsEmpty )
                {
                    this.constrainedTextSize = result;
                }
            }

            if ( isEditing )
            {
                if ( addExtraSpaceWhileEditing )
                {
                    if ( null == resolvedEditor || resolvedEditor is EditorWithText )
                    {
                        // Add space for the extra padding characters at the end.
                        if ( null != editPadding )
                        {
                            // For a single line, the width of editPadding is added and the height
                            // becomes the larger of the two. This keeps the text from shifting
                            // vertically when edit mode starts.
                            Size editPaddingSize = Size.Ceiling( gr.MeasureString( editPadding, font ) );
                            result.Width += editPaddingSize.Width;
                            // Use the max height so that the text doesn't move at all. This ensures 
                            // that the text stays in the same place in edit mode as in non edit mode.
                            result.Height = Math.Max( result.Height, editPaddingSize.Height );
                        }
                    }

                    //If the text can span multiple lines then we need to have
                    // extra space to accomedate the wrapped lines.
                    if ( this.multilineCached && null == resolvedEditor )
                    {
                        // Make room for wrapping
                        if ( this.textRectangle.IsEmpty || null == editPadding )
                            result.Height += 4;
                    }
                }
            }
			
            if ( maxWidthParam > 0 )
            {
				if ( null == resolvedEditor )
				{
                    // The width limit clips only plain text. An editor's GetSize already received
                    // maxWidthParam.
                    result.Width = Math.Min( result.Width, maxWidthParam );
				}

                if ( isEditing )
                {
                    if ( addExtraSpaceWhileEditing )
                    {
                        // The 2 edit-mode pixels are added after the clamp, so an edited label can
                        // be up to maxWidthParam + 2 wide.
                        result.Width += 2;
                    }
                }
            }

            if ( maxHeightParam > 0 )
                result.Height = Math.Min ( result.Height, maxHeightParam );

            return result;
        }

        #endregion // CalculateLabelSize

        #region ReserveCheckBoxSpaceResolved

        /// <summary>
        /// Indicates whether space is reserved for the check box of the node.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved")
        ]
        public bool ReserveCheckBoxSpaceResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace() )
                    return this.overrideObj.ReserveCheckBoxSpace == DefaultableBoolean.True;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeReserveCheckBoxSpace() )
                    return parentNodesCollectionOverride.ReserveCheckBoxSpace == DefaultableBoolean.True;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveCheckBoxSpace() )
                    return this.owningControl.NodeLevelOverrides[this.level].ReserveCheckBoxSpace == DefaultableBoolean.True;

                return null != this.owningControl && this.owningControl.ReserveCheckBoxSpaceResolved;
            }
        }

        #endregion // ReserveCheckBoxSpaceResolved

        #region ReserveImageSpaceResolved

        /// <summary>
        /// Indicates whether space is reserved for the image of the node.
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable ( false ),
          LocalizedCategory("LC_Data"),
          LocalizedDescription("LD_UltraTreeNode_P_ReserveImageSpaceResolved")
        ]
        public bool ReserveImageSpaceResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace() )
                    return this.overrideObj.ReserveImageSpace == DefaultableBoolean.True;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeReserveImageSpace() )
                    return parentNodesCollectionOverride.ReserveImageSpace == DefaultableBoolean.True;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveImageSpace() )
                    return this.owningControl.NodeLevelOverrides[this.level].ReserveImageSpace == DefaultableBoolean.True;

                return null != this.owningControl && this.owningControl.ReserveImageSpaceResolved;
            }
        }

        #endregion // ReserveImageSpaceResolved

        #region FullPath

        /// <summary>
        /// The path of the node, made of the texts of its ancestors and itself.
        /// </summary>
        [ Browsable ( false ),
          LocalizedCategory("LC_Data"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_FullPath")
        ]
        public string FullPath
        {
            get
            {
                return this.GetFullPathName();
            }
        }

        #endregion // FullPath

        #region Handle

        /// <summary>
        /// Unique handle of the node within its control.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          LocalizedDescription("LD_UltraTreeNode_P_Handle"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable ( false )
        ]
        public IntPtr Handle
        {
            get
            {
                // The handle is taken from the control's counter on first read after the node
                // joins a control. It stays zero while there is no control.
                if ( IntPtr.Zero == this.handle && null != this.owningControl )
                    this.handle = (IntPtr)this.owningControl.NextHandle;

                return this.handle;
            }
        }

        #endregion // Handle

        #region IsEditing

        /// <summary>
        /// Indicates whether the node is in edit mode.
        /// </summary>
        [ Browsable ( false ),
          LocalizedDescription("LD_UltraTreeNode_P_IsEditing"),
          LocalizedCategory("LC_Data"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool IsEditing
        {
            get
            {
                return this.editing;
            }
        }

        internal void ClearIsEditingFlag()
        {
            this.editing = false;
        }

        #endregion // IsEditing

        #region TextWidth

		/// <summary>
		/// Calculated width of the node text.
		/// </summary>
		/// <value>Returns the width of the node text text.</value>
		[ LocalizedCategory("LC_Data"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  LocalizedDescription("LD_UltraTreeNode_P_TextWidth")
		]
		public int TextWidth
		{
			get
			{
				return this.textWidth;
			}
		}

        #endregion // TextWidth

        #region Level

        internal void SetLevel( int level )
        {
            this.level = level;
        }
        
        /// <summary>
        /// The level of this node.
        /// </summary>
        /// <value>Returns the level of this node.</value>
        /// <remarks>
        /// <para><see cref="UltraTree.ShouldIndentRootLevel"/> can be used to control whether nodes at the root level should be indented.</para>
        /// <para><see cref="UltraTree.ShowRootLines"/> can be used to control whether lines connecting nodes at the same level should be rendered for nodes that are at the root level.</para>
        /// </remarks>
        [ LocalizedCategory("LC_Data"),
        Browsable ( false ),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        LocalizedDescription("LD_UltraTreeNode_P_Level")
        ]
        public int Level
        {
			get
			{
				return this.level;
			}
        }

        #endregion //Level

        #region NodeStyleResolved

        /// <summary>
        /// The resolved NodeStyle.
        /// </summary>
        /// <value>Returns the resolved node's style.</value>
        [ LocalizedCategory("LC_Data"), Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        LocalizedDescription("LD_UltraTreeNode_P_NodeStyleResolved")
        ]
        public NodeStyle NodeStyleResolved
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeNodeStyle() )
                    return this.Override.NodeStyle;

                // NodeStyle on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeNodeStyle() )
                    return parentNodesCollectionOverride.NodeStyle;

                // Return node level overrides if set
                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.Level ) &&
                     this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeNodeStyle() )
                     return this.owningControl.NodeLevelOverrides[this.Level].NodeStyle;

                // Return the control's resolved NodeStyle
                if ( null != this.owningControl )
                     return this.owningControl.NodeStyleResolved;
                else
                    return NodeStyle.Standard;
            }
        }
        
        internal bool IsStyleCheckBox
        {
            get
            {
                if ( this.NodeStyleResolved == NodeStyle.CheckBox ||
                     this.NodeStyleResolved == NodeStyle.CheckBoxTriState )
                    return true;
                else
                    return false;
            }
        }

        internal bool IsTriStateCheckBox
        {
            get
            {
                if ( this.NodeStyleResolved == NodeStyle.CheckBoxTriState )
                    return true;
                else
                    return false;
            }
        }

        internal bool IsStyleOptionButton
        {
            get
            {
                if ( this.NodeStyleResolved == NodeStyle.OptionButton )
                    return true;
                else
                    return false;
            }
        }

        #endregion // NodeStyle

        #region CollapseAll

        /// <summary>
        /// Collapses this node and all child nodes.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method collapses all the child nodes for this node at all levels.</p>           
        /// </remarks>
        /// <seealso cref="UltraTree.LoadOnDemand"/>
        /// <seealso cref="UltraTree.ExpandAll(Boolean)"/>
        /// <seealso cref="UltraTree.CollapseAll"/>
        /// <seealso cref="ExpandAll"/>
        /// <seealso cref="UltraTreeNode.ExpandAll()"/>
        /// <seealso cref="UltraTreeNode.ExpandAll(ExpandAllType)"/>
        /// <seealso cref="TreeNodesCollection.ExpandAll(ExpandAllType)"/>
        /// <seealso cref="ExpandAllType"/>
        public void CollapseAll()
        {
            // we need to recalculate the visible nodes map for the control 
            //
            if ( null != this.owningControl )
                this.owningControl.VisibleNodesManager.IsDirty = true;

            this.Expanded = false;
            if ( null != this.owningControl )
                this.owningControl.InternalExpandNodesCollection( this.nodes, false );
        }

        #endregion // CollapseAll

        #region ExpandAll

        /// <summary>
        /// Expands this node and its descendant nodes to show nodes that have children.
        /// </summary>
        /// <remarks>
        ///  <para class="body">Expands this node and its child nodes at all levels, until all child nodes with children are visible.</para>
        /// </remarks>
        /// <seealso cref="UltraTree.ExpandAll(Boolean)"/>
        /// <seealso cref="UltraTree.CollapseAll"/>
        /// <seealso cref="ExpandAll"/>
        /// <seealso cref="UltraTreeNode.CollapseAll"/>
        /// <seealso cref="UltraTreeNode.ExpandAll(ExpandAllType)"/>
        /// <seealso cref="TreeNodesCollection.ExpandAll(ExpandAllType)"/>
        /// <seealso cref="ExpandAllType"/>
        public void ExpandAll()
        {
            this.ExpandAll( ExpandAllType.OnlyNodesWithChildren );		    
        }

        #endregion // ExpandAll

        #region ExpandAll(ExpandAllType expand)

        /// <summary>
        /// Expands this node and its descendant nodes.
        /// </summary>
        /// <param name="expand">Member of the ExpandAllType enumeration indicating whether to expand nodes that have children.</param>
        /// <remarks>
        ///  <para class="body">Expands this node and its child nodes at all levels.  Specify OnlyNodesWithChildren to expand only child nodes that have children, or Always to expand all child nodes.</para>
        /// </remarks>
        /// <seealso cref="UltraTree.ExpandAll()"/>
        /// <seealso cref="UltraTree.CollapseAll()"/>
        /// <seealso cref="ExpandAll()"/>
        /// <seealso cref="UltraTreeNode.CollapseAll()"/>
        /// <seealso cref="UltraTreeNode.ExpandAll()"/>
        /// <seealso cref="TreeNodesCollection.ExpandAll(ExpandAllType)"/>
        /// <seealso cref="ExpandAllType"/>
        public void ExpandAll( ExpandAllType expand )
        {
            // we need to recalculate the visible nodes map for the control 
            //
            if ( null != this.owningControl )
                this.owningControl.VisibleNodesManager.IsDirty = true;

            switch ( expand )
            {
                default:
                    return;
                case ExpandAllType.OnlyNodesWithChildren:
                    // Only expand nodes that have children
                    //
                    if ( null != this.nodes )
                    {
                        if ( this.nodes.Count > 0 )
                        {
                            this.internalExpand( true );    // this node has children
                            this.nodes.ExpandAll( ExpandAllType.OnlyNodesWithChildren );
                        }
                    }
                    break;
                
                case ExpandAllType.Always:
                    this.internalExpand( true );
                    if ( null != this.nodes )
                        this.nodes.ExpandAll( ExpandAllType.Always );
                    break;
            }
        }
        #endregion // ExpandAll(ExpandAllType expand)

        #region Reposition

        #region Reposition(UltraTreeNode relativeNode, NodePosition relativePosition)

        /// <summary>
        /// Moves this instance of the UltraTreeNode directly before, after, as the last node or first node of the specified UltraTreeNode.
        /// </summary>
        /// <param name="relativeNode">The specified UltraTreeNode that the current node is positioned relative to.</param>
        /// <param name="relativePosition">Member of the NodePosition enumeration indicating to either move the current node Next, Previous, Last or To the First position of the UltraTreeNode relativeNode.</param>     
        public void Reposition(UltraTreeNode relativeNode, NodePosition relativePosition)
        {
            // Both argument checks run before any state changes, so a rejected call leaves the
            // tree untouched.
            if ( null == relativeNode )
                throw new System.ArgumentException( SR.GetString("LE_ArgumentException_14") );
            if ( this.IsAncestorOf( relativeNode ) )
                throw new System.ArgumentException( SR.GetString("LE_ArgumentException_15") );

            // Siblings are compared before any move, because Index values are only comparable
            // within one collection.
            bool sameParent = this.parent == relativeNode.Parent;

            TreeNodesCollection newCollection= null;
            if( relativeNode.Parent == null )
            {
                newCollection = relativeNode.Control.Nodes;
            }
            else
            {
                newCollection = relativeNode.Parent.Nodes;
            }                    

            // get the index of the relative node
            //
            int index = newCollection.IndexOf(relativeNode);

            if(this.Control != null)
            {
                this.Control.UIElement.VerifyChildElements();
            }

            // Reading Bounds here forces layout of the first root node after VerifyChildElements.
            // The value itself is not used further below.
            int firstNodePos = relativeNode.Control.Nodes[0].Bounds.Top;
            // Calculate the new index
            //
            if (relativePosition == NodePosition.First)
            {
                index = 0;
            }
            else if (relativePosition == NodePosition.Last)
            {
                // Last uses Count. The removal inside Reposition shortens a same-collection
                // list, and the clamp there keeps the index at the end.
                index = newCollection.Count; 
            }
            else if (relativePosition == NodePosition.Next)
            {
                // if this node and the previous node are siblings, 
                // we don't need to do anything
                if (sameParent && 
                    relativeNode.Index == this.Index-1)
                {
                    return;
                }
                else if (! sameParent)
                {
                    index++;
                }
                    // add the node after the parent to maintain
                    // the hierarchy relative to the parent node
                else if (relativeNode.Index < this.Index)
                {
                    index++;
                }
            }
            else if (relativePosition == NodePosition.Previous)
            {
                // if this node and the next node are siblings, 
                // we don't need to do anything
                if (sameParent && relativeNode.Index == this.Index+1)
                {
                    return;
                }
                else if (sameParent)
                {
                    // add the node after the parent to maintain
                    // the hierarchy relative to the parent node
                    if (relativeNode.Index > this.Index)
                    {
                        index--;
                    }
                }
            }

            // Move the node to the new location
            //
            this.Reposition(newCollection, index );
        }
        #endregion // Reposition(UltraTreeNode relativeNode, NodePosition relativePosition)
        
        #region Reposition(TreeNodesCollection newNodesCollection)

        /// <summary>
        ///  Repositions the node at the end of the TreeNodesCollection
        /// </summary>
        /// <param name="newNodesCollection">TreeNodesCollection that the node should be repositioned in.</param>
        /// <remarks>
        ///  <para class="body">The node's top position on screen will adjust so it remains stationary.</para>
        /// </remarks>
        public void Reposition(TreeNodesCollection newNodesCollection)
        {
            this.Reposition(newNodesCollection, newNodesCollection.Count);
        }
		#endregion // Reposition(TreeNodesCollection newNodesCollection)
        
		// used for repositioning a node in a UltraTreeControl
        //
        #region Reposition( TreeNodesCollection newNodesCollection, int index)

        /// <summary>
        /// Repositions the node at the passed-in index in the passed-in TreeNodesCollection.
        /// </summary>
        /// <param name="newNodesCollection">TreeNodesCollection that the node should be repositioned in.</param>
        /// <param name="index">Index in newNodesCollection to place node.</param>
        /// <remarks>
        ///  <para class="body">The node's top position on screen will adjust so it remains stationary.</para>
        /// </remarks>
        public void Reposition(TreeNodesCollection newNodesCollection, int index)
		{
			if ( null == newNodesCollection )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_16") );

			UltraTreeNode newParentNode = newNodesCollection.ParentNode;

			// A node cannot be moved under itself or under one of its own descendants, because
			// that would create a cycle in the parent chain.
			if ( this.IsAncestorOf( newParentNode ) || newParentNode == this )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_15") );

			UltraTree oldTree = this.owningControl;
			
			UltraTreeNode oldTopNode = this.owningControl.FirstVisibleNode;

            int oldTop = oldTopNode.Bounds.Top;

            int vScrollPosition = oldTree.ScrollbarControl.VScrollPosition;

			// If the node being moved is the first visible node, the next visible node at the same
			// level is taken as the reference instead.
			if ( this == oldTopNode && null != this.NextVisibleNode )
			{
				oldTopNode = this.NextVisibleNode;				
				while ( null != oldTopNode && oldTopNode.Level != this.level )
					oldTopNode = oldTopNode.NextVisibleNode;
			}

			// The selection is cleared before removal so the selected collection never keeps a
			// node that is being detached.
			if ( this.Selected )
				this.Selected = false;

            // The collection is compared before InternalRemove. After the removal this node is no
            // longer in it, and the count drops by one.
            bool sameParent = this.ParentNodesCollection == newNodesCollection;

			// The node is taken out before inserting, so inserting into the same collection cannot
			// hold it twice.
			this.InternalRemove();
            // If this node and the target are in the same collection we need to see if
            // the index is no longer valid.
            //
            if (sameParent && index > newNodesCollection.Count - 1)
                index = newNodesCollection.Count;

			// Actual Reposition workhorse code
			//
			if ( null == newParentNode )
			{
				if ( null != newNodesCollection.Control )
				{
					// Parent node will be null
					this.InternalSetOwningControl( newNodesCollection.Control, newParentNode );
					if(newNodesCollection.ParentNode == null) 
					   newNodesCollection.Control.Nodes.Insert( index, this );
					else          
					   newNodesCollection.ParentNode.Nodes.Insert( index, this );
				}
			}
			else
			{
				this.InternalSetOwningControl( newParentNode.Control, newParentNode );
				newParentNode.Nodes.Insert( index, this );
			}

			// Moving a node to index 0 of the control's root collection makes it the control's
			// TopNode.
			if( index == 0 && newNodesCollection == newNodesCollection.Control.Nodes )
			   newNodesCollection.Control.TopNode = this;

			// The element tree is dirtied so the next paint rebuilds it for the new position.
			if ( null != this.owningControl )
				this.owningControl.UIElement.DirtyChildElements( true );
		}
		#endregion // Reposition( TreeNodesCollection newNodesCollection, int index)
        
        #region AdjustRepositionSelection

        internal void AdjustRepositionSelection( UltraTree newTreeControl )
        {
            // Adjust selected list when dragging to a different tree control or 
            // it's a different collection
            if ( this.selected )
            {
                // To be consistent with moving (cutting) node from somewhere and
                // pasting it at a new location (Reposition), the selection is kept.

                ISelectionStrategy selectionStrategy = 
                    ((ISelectionManager)newTreeControl).GetSelectionStrategy( this );

                // In the target tree, a single-select node is deselected rather than added when
                // something is already selected there.
                if ( selectionStrategy.IsSingleSelect &&
                    newTreeControl.SelectedNodes.Count > 0 )
                {
                    this.selected = false;
                    return;
                }

                // if we got here, it will be selected on the target control
                newTreeControl.SelectedNodes.InternalAdd( this );
            }
        }

        #endregion // AdjustRepositionSelection

        #region IsAncestorOf

        /// <summary>
        /// Returns whether the passed-in node is a descendant node of this node.
        /// </summary>
        /// <param name="descendantNode">The Node to compare with this node.</param>
        /// <returns>true if this node is a parent node of the passed-in node.</returns>
        /// <remarks>
        /// <para class="body">Use this method to determine whether the specified UltraTreeNode is the descendant node of this UltraTreeNode.</para>
        /// </remarks>
        public bool IsAncestorOf(UltraTreeNode descendantNode)
        {
            if (descendantNode == null)
            {
                return false;
            }

            for ( UltraTreeNode node = descendantNode.Parent; 
                node != null; 
                node = node.Parent )
            {
                if ( node == this )
                {
                    return true;
                }
            }

            return false;
        }
        #endregion // IsAncestorOf 
        #endregion // Reposition

        #region Edit Methods / Properties

        #region BeginEdit()

        /// <summary>
        /// Enters edit mode on the selected node. 
        /// </summary>
        public void BeginEdit()
        {
            this.BeginEdit( true );	
        }

        internal void BeginEdit(bool ignoreLabelEdit)
        {
            if (!editing && this.owningControl != null)
            {
                // Beginning an edit first activates the node. If an ActiveNode handler moves
                // activation elsewhere, no edit starts.
                if ( this.owningControl.ActiveNode != this )
                    this.owningControl.ActiveNode = this;

                // Some node might force itself to be active node.
                // In that case avoid entering edit mode.
                //
                if ( this.owningControl.ActiveNode != this )
                    return;

                // The control is updated before editing so the editor is placed over freshly
                // painted bounds.
                this.owningControl.Update();
                // editing records whether the control actually entered edit mode.
                this.editing = this.owningControl.BeginEdit( this, ignoreLabelEdit );
            }
        }

        internal void InternalSetEditing( bool editing )
        {
            this.editing = editing;
        }

        #endregion // BeginEdit()

        #region EndEdit(bool cancel)

        /// <summary>
        /// Exits edit mode, applying or discarding the changes to the node text. 
        /// </summary>
        /// <param name="cancel">Determines whether the edit operation is saved or discarded.</param>
		public void EndEdit(bool cancel)
		{
		    if ( this.editing && this.owningControl != null )
		    {
		        // The flag is cleared before the control's EndEdit so that re-entrant calls made
		        // while committing do nothing.
		        this.editing = false;
		        this.owningControl.EndEdit(this, cancel);
		    }
		}

        #endregion // EndEdit(bool cancel)

        #region Mouse Timer

        internal void StartMouseTimer()
        {
            if ( this.startTimerOK && null != this.owningControl )
            {
                // The 400 ms timer starts the edit only if the mouse-down state is still OK when
                // it fires. StopMouseTimer removes the handler and clears the flag, so it runs at
                // most once per start.
                this.owningControl.MouseDownTimer.Tick += new EventHandler( this.Mouseup_Timer );
                this.owningControl.MouseDownTimer.Interval = 400;
                this.owningControl.MouseDownTimer.Start();
            }
        }

        internal void StopMouseTimer()
        {
            // The handler is detached only while the timer is running, and the OK flag is always
            // cleared.
            if ( null != this.owningControl && this.owningControl.MouseDownTimer.Enabled )
            {
                this.owningControl.MouseDownTimer.Stop();
                this.owningControl.MouseDownTimer.Tick -= new EventHandler( this.Mouseup_Timer );
            }

            this.OKToStartTimer = false;
        }

        private void Mouseup_Timer( object sender, EventArgs e )
        {
            // BeginEdit(false) honours the resolved LabelEdit setting, unlike the public
            // BeginEdit.
            if ( this.startTimerOK )
                this.BeginEdit( false );

            this.StopMouseTimer();
        }

        internal bool OKToStartTimer
        {
            get
            {
                return this.startTimerOK;
            }
            set
            {
                this.startTimerOK = value;
            }
        }

        #endregion // Mouse Timer

        #region TextRectangle

        internal Rectangle TextRectangle
        {
            get
            {
                return this.textRectangle;
            }

            set
            {
                this.textRectangle = value;
            }
        }

        #endregion // TextRectangle

        #endregion //Edit Methods / Properties

        #region BorderStyleNodeResolved

        /// <summary>
        /// The resolved border style.
        /// </summary>
        /// <value>Returns the resolved border style.</value>
        [ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  LocalizedCategory("LC_Appearance"),
          LocalizedDescription("LD_UltraTreeNode_P_BorderStyleNodeResolved")
        ]
        public UIElementBorderStyle BorderStyleNodeResolved
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeBorderStyleNode() )
                    return this.Override.BorderStyleNode;

                // borderstyle on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeBorderStyleNode() )
                    return parentNodesCollectionOverride.BorderStyleNode;

                // Return node level overrides if set
                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.Level ) &&
                     this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeBorderStyleNode() )
                         return this.owningControl.NodeLevelOverrides[this.Level].BorderStyleNode;

                // Return the control's resolved border style
                if ( null != this.owningControl )
                     return this.owningControl.BorderStyleNodeResolved;
                else
                    return UIElementBorderStyle.Default;
            }
        }

        #endregion //  BorderStyleNodeResolved

        #region LabelEditResolved

        /// <summary>
		/// Indicates whether the LabelEdit property is resolved for the current state
		/// </summary>
		/// <value>Returns a value indicating whether a node's labels can be edited.</value>
        [ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  LocalizedCategory("LC_Data"),
          LocalizedDescription("LD_UltraTreeNode_P_LabelEditResolved")
        ]
        public bool LabelEditResolved
        {
            get
            {
				// Everything is editable on the node property editor, regardless of overrides.
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return true;

                // Each resolved property searches in this order: the node's own override, the
                // override of the collection holding the node, the control's override for this
                // level, then the control. A source counts only when it is serialised, which means
                // explicitly set.
                if ( this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit() )
                {
                    if ( this.overrideObj.LabelEdit == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }
                else
                {
                    Override parentNodesCollectionOverride = this.GetNodesOverride();
                    if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeLabelEdit() )
                    {
                        if ( parentNodesCollectionOverride.LabelEdit == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }

                    if ( null != this.owningControl &&
                         this.owningControl.HasNodeLevelOverride( this.level ) &&
                         this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeLabelEdit() )
                    {
                        if ( this.owningControl.NodeLevelOverrides[this.level].LabelEdit == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }

                    return null != this.owningControl && this.owningControl.LabelEditResolved;
                }
            }
        }

        #endregion LabelEditResolved

        #region Expanded

		/// <summary>
		/// Indicates whether this node's child nodes are visible.
		/// </summary>
		/// <value>When set to true, the node's child nodes are retrieved.</value>
		/// <remarks>
		///  <para class="body">Specify whether to show Node's child nodes, or retrieve the value of this property to see whether Node's child nodes are shown.</para>
		/// </remarks>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool Expanded
		{
			get
			{
                return this.expanded;
			}

			set
			{
                if ( value != this.expanded )
                    this.internalExpand( value );
			}
		}

        #endregion // Expanded

        #region BringIntoView

        /// <summary>
        /// Scrolls or expands the Node to bring it into view within the UltraTree control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the BringIntoView method to bring a node that is currently hidden into view in a UltraTree control.  Depending upon the Node's level, its parent nodes may need to be expanded as well as scrolled into view relative to the UltraTree.</p>
        /// </remarks>
        public void BringIntoView()
        {
            this.BringIntoViewHelper( false );
        }

        /// <summary>
        /// Scrolls or expands the Node to bring it into view, optionally including its child nodes.
        /// </summary>
        /// <param name="includeChildNodes">If true then ItemHeightResolved property of the descendant nodes is also accounted for when determining the node's visibility.</param>
        public void BringIntoView( bool includeChildNodes )
        {
            this.BringIntoViewHelper( includeChildNodes );
        }

        #endregion // BringIntoView

		#region IsHotTracking

		/// <summary>
		/// Indicates whether the node is in hot tracking mode.
		/// </summary>
		/// <remarks>
		///  <para class="body">Use IsHotTracking to retrieve whether a node is currently in hot-tracking mode and will be highlighted when the user moves the pointer over the node.</para>
		/// </remarks>
		/// <value>A Boolean that indicates whether the node is in hot tracking mode.</value>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_IsHotTracking"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsHotTracking
		{
			get
			{
				if ( null != this.owningControl && this.owningControl.HotTrackingNode == this && !this.owningControl.dragInProgress )
					return true;
				else 
					return false;
			}
		}

        #endregion // IsHotTracking

        #region Visible

		/// <summary>
		/// Indidicates whether the node is visible.
		/// </summary>
		/// <value>A Boolean value that determines whether the node is visible or not.</value>
		/// <remarks>
		///  <para class="body">Determines whether this node is visible.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
          LocalizedDescription("LD_UltraTreeNode_P_Visible")
		]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{                
				if ( value != this.visible )
				{
					this.visible = value;
                    
                    // The top node's index is saved before the visible list is rebuilt so that
                    // VerifyTopNode can keep the view steady.
                    int tempTopIndex = -1;
					// On the node property editor, visibility changes skip the list update,
					// because every node counts as visible there.
					if ( null != this.owningControl && !this.owningControl.IsOnNodePropertyEditor  )
					{
						tempTopIndex = this.owningControl.TopNode.VisibleIndex;
						// tell the visiblenodesmanager that it needs to get re-initialized.

						this.owningControl.VisibleNodesManager.IsDirty = true;

						// Get the visible nodes ArrayList as soon as possible so that the 
						// visiblenodesmanager gets initialized.
						//
						ArrayList visNodes = this.owningControl.VisibleNodesArray;

						if( owningControl.ActiveNode == this )
						{
							// A hidden active node hands activation to the next visible node, or
							// the previous one at the end of the list. If neither exists, null is
							// passed.
							UltraTreeNode next = this.NextVisibleNode;
							if( next == null )
								next = this.PrevVisibleNode;
							owningControl.SetActiveNode( next );
						}

						this.owningControl.VerifyTopNode( tempTopIndex );
					}
					this.NotifyPropChange( PropertyIds.Visible, null );
                }                
			}
		}

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeVisible()
		{
            bool defaultVisible = true;
            
            return ( this.visible != defaultVisible );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible()
		{
			this.Visible = true;
        }
        
        #endregion // Visible

        #region IsInView

        /// <summary>
        /// Indicates whether the node is fully within the visible part of the UltraTree control.
        /// </summary>
        /// <value>Returns true if the node is within the visible part of the UltraTree control. </value>
        /// <remarks>
        ///  <para class="body">Use IsInView to retrieve whether a node is currently in the visible portion of the UltraTree control.</para>
        /// </remarks>
        [ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_IsInView"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public bool IsInView
        {
            get
            {
                if ( null == this.owningControl )
                    return false;

                if( null == this.owningControl || !this.owningControl.HasPainted )
                    return false;

                // A node counts as in view only when its whole bounds lie between the viewable
                // area's top and bottom. A partly clipped node is out of view. Before the first
                // paint it is always out of view.
                if ( !this.VisibleResolved || (this.Bounds.Top < this.owningControl.ViewableArea.Top
                    || this.Bounds.Bottom > this.owningControl.ViewableArea.Bottom) )
                    return false;

                return true;
            }
        }

        #endregion // IsInView

        #region InitializeFrom

        /// <summary>
        /// Initializes this node from another node.
        /// </summary>
        /// <param name="source">The source UltraTreeNode object from which this node is to be copied from.</param>
        protected internal virtual void InitializeFrom( UltraTreeNode source )
        {
            // Size and level are copied to the fields directly. The remaining properties go
            // through their setters and may fire notifications, but the key is validated only when
            // a control is attached.
            this.size				= source.Size;

            this.CheckedState = source.CheckedState;
            this.Enabled = source.Enabled;

            this.Key = source.Key;
            this.Tag = source.Tag;
            this.DataKey = source.DataKey;

            this.Text				= source.Text;

            if (source.LeftImages.Count > 0)
                this.LeftImages.CloneFrom ( source.LeftImages );

            this.LeftImagesAlignment = source.LeftImagesAlignment;

            if (source.RightImages.Count > 0)
                this.RightImages.CloneFrom ( source.RightImages );

            this.RightImagesAlignment = source.RightImagesAlignment;

            this.level              = source.Level;
            
            if (source.HasOverride)
                this.Override.CloneFrom ( source.Override );

            this.visible            = source.Visible;
            this.optionButtonCheckState = source.OptionButtonCheckState;

            // Children are cloned into a collection created on demand, so the copy is deep.
            if (source.HasNodes)
                this.Nodes.CloneFrom( source.Nodes );
        }

        #endregion //InitializeFrom

        #region IsFirstViewableNode / IsLastViewableNode

        internal bool IsFirstViewableNode
        {
            get
            {
                if ( null == this.owningControl )
                    return false;

                return this.VisibleIndex == 0;
            }
        }

        internal bool IsLastViewableNode
        {
            get
            {
                if ( null == this.owningControl )
                    return false;

                return this.VisibleIndex == this.owningControl.VisibleNodesArray.Count - 1;
            }
        }

        #endregion // IsFirstViewableNode / IsLastViewableNode
        
        #region IsLastVisibleSibling (Internal, ReadOnly)

        /// <summary>
        ///  Returns true if this node occupies the last position among it's parent node's visible nodes.
        /// </summary>
        /// <returns>true if this node is the last visible sibling node.</returns>
        internal bool IsLastVisibleSibling
        {
            get
            {
                // The last entry of the whole visible list is always the last visible sibling.
                if ( this.IsLastViewableNode )
                    return true;

                if ( this.VisibleIndex == -1 )
                    return false;

                // This returns true when its within the scrolling region.
                if ( null != this.owningControl )
                {
                    // Outside the viewable rows the answer is false. Inside them, root nodes scan
                    // the rest of the visible list for another root, and others check whether a
                    // later visible sibling starts above the bottom.
                    if ( this.VerticalPosition < this.owningControl.ViewableArea.Top ||
                         this.VerticalPosition > this.owningControl.ViewableArea.Bottom )
                        return false;

                    UltraTreeNode tnode = null;
                    int _bottom = this.owningControl.ViewableArea.Bottom;
                    
                    // root level
                    if (this.level == 0)
                    {
                        for( int i = this.VisibleIndex + 1; i < this.owningControl.VisibleNodesArray.Count; i++)
                        {
                            tnode = this.owningControl.VisibleNodesArray[i] as UltraTreeNode;

                            if (tnode.Level == this.level )
                                return false;
                        }

                        return true;
                    }

                    if ( this.ParentNodesCollection.Count == 1 )
                        return true;

                    for( int i = this.Index + 1; i < this.ParentNodesCollection.Count; i++ )
                    {
                        tnode = this.ParentNodesCollection[i];

                        // Only visible siblings are taken into account.
                        //
                        if (tnode.VisibleIndex  != -1)
                        {
                            if ( tnode.VerticalPosition < _bottom )
                                return false;
                            else if ( tnode.VerticalPosition > _bottom )
                                return true;
                        }
                    }

                    return true;
                }

                return false;
            }
        }
        #endregion // IsLastVisibleSibling

        #region IsLastViewableSibling (Internal, ReadOnly)

        /// <summary>
        ///  Returns true if this node occupies the last position among it's parent node's visible nodes.
        /// </summary>
        /// <returns>true if this node occupies the last position among it's parent node's visible nodes.</returns>
        internal bool IsLastViewableSibling
        {
            get
            {

                // A node is the last viewable sibling when no sibling has a higher visible index.
                // Hidden siblings have -1 and never count.
                for ( int i = 0; i < this.ParentNodesCollection.Count; i++)
                {
                    if (this.ParentNodesCollection[i].VisibleIndex > this.VisibleIndex)
                        return false;
                }

                return true;

            }
        }
        #endregion // IsLastViewableSibling

        #region NextVisibleNode

        /// <summary>
        ///  Returns a reference to the next visible node after this one or null if 
        ///  no next visible node is there.
        ///  Ignores whether node is enabled to participate in keyboard selection.
        /// </summary>
        /// <returns>Returns a reference to the next visible node after this one or null if no next visible node is there.</returns> 
        [ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_NextVisibleNode"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public UltraTreeNode NextVisibleNode
        {
            get
            {
                return this.GetNextVisibleNode( true );
            }
        }

        #endregion // NextVisibleNode

        #region Parent

		/// <summary>
		/// The parent node of a child node.
        /// </summary>
        /// <value> Returns a reference to the node's parent. </value>
        [ LocalizedCategory("LC_Data"),
          LocalizedDescription("LD_UltraTreeNode_P_Parent"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public UltraTreeNode Parent
		{
			get
			{
				return this.parent;
            }
        }

		/// <summary>
		/// Sets the parent node.
		/// </summary>
		/// <param name="node">The node that will be set as parent</param>
        internal void SetParent( UltraTreeNode node )
        {
            this.parent = node;
        }

		#endregion // Parent

        #region RootNode

        /// <summary>
        /// The root level node that this node descends from, or the node itself if it is at the root level.
        /// </summary>
        [ Browsable ( false ),
          LocalizedCategory("LC_Data"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_RootNode")
        ]
        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while ( null != node.parent )
                    node = node.parent;

                return node;
            }
        }

        #endregion // RootNode

        #region ParentNodesCollection

        /// <summary>
        /// The collection this node belongs to.
        /// </summary>
        /// <value>Returns a collection of the parent's children nodes.</value>
        [ LocalizedDescription("LD_UltraTreeNode_P_ParentNodesCollection"),
          LocalizedCategory("LC_Data"),
		  Browsable ( false )
		]
        public TreeNodesCollection ParentNodesCollection
        {
            get
            {
                if ( null != this.parent )
                    return this.parent.Nodes;
                else if ( null != this.owningControl )
                    return this.owningControl.Nodes;
                else 
                    return null;
             }
        }

        internal void OnReAddedToCollection( KeyedSubObjectsCollectionBase collection )
        {
            if ( null == this.ParentNodesCollection )
                this.OnAddedToCollection( collection );
        }

        #endregion // ParentNodesCollection

        #region PrevVisibleNode

        /// <summary>
        ///  Returns a reference to the previous visible node or null if no previous visible node.
        ///  Ignores whether node is enabled to participate in keyboard selection.
        /// </summary>
        /// <returns>Returns a reference to the previous visible node or null if no previous visible node.</returns>
        [ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_PrevVisibleNode"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)		  
		]
        public UltraTreeNode PrevVisibleNode
        {
            get
            {
                return this.GetPrevVisibleNode( true );
            }
        }
        #endregion // PrevVisibleNode

        #region Override

		/// <summary>
		/// This property is used to access or modify the visual properties of selected nodes that are currently being displayed in the control.
		/// </summary>
		/// <value>Returns a reference to the node's Override object.</value>
		/// <remarks>
		///  <para class="body">Changes made to this object immediately take effect for each selected node, and will remain in effect for any node, regardless of whether that node is displayed at the moment. The effect will be visible when the node is scrolled into view through programmatic or user action.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_Override"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Override Override
		{
			get
			{
                // only create the override if we need to, to save memory
                if( this.overrideObj == null )
                {
                    // The override is created lazily to save memory. HasOverride lets code test
                    // for one without creating it.
                    this.overrideObj = new Override( this.owningControl );
                    this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;                    
                }

				return this.overrideObj;
			}
			set
			{
				// The handler is moved from the old override to the new one, so a replaced
				// override no longer notifies this node.
				if ( value != this.overrideObj )
				{
					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange( PropertyIds.Override, null );
				}
			}
		}
		
		/// <summary>
		/// Indicates if this node has a non-null override
		/// </summary>
		/// <value>A Boolean that indicates if this node has an override.</value>
		[ Browsable( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_HasOverride")
		]
		public bool HasOverride
		{
			get
			{
				return ! ( null == this.overrideObj );
			}
		}		

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		protected bool ShouldSerializeOverride()
		{
            return this.HasOverride && this.overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetOverride()
		{
			if ( this.HasOverride )
				this.overrideObj.Reset();
		}

        private Override GetNodesOverride()
        {
            if ( null == this.owningControl )
                return null;

            TreeNodesCollection nodesCollection = null;

            // Root nodes use the control's Nodes override. A non-root node without a parent yet
            // has no collection override.
            if ( this.level == 0 )
                nodesCollection = this.owningControl.Nodes;
            else
            {
                if ( null == this.parent )
                    return null;

                nodesCollection = this.parent.Nodes;
            }

            if ( nodesCollection.HasOverride )
                return nodesCollection.Override;

            return null;
        }

        #endregion // Override

        #region GetFullPathName

		// Returns a full path string for the node
        //
		internal string GetFullPathName()
		{
			string text;

			text = "";
			UltraTreeNode parentNode = this.parent;
			// Path parts are joined with the control's PathSeparator, or a backslash when there is
			// no control. For example, root "A", child "B", this "C" gives A\B\C.
			while ( parentNode != null )
			{
				if( this.owningControl != null )
					text =  parentNode.Text + this.owningControl.PathSeparator + text;
				else
					text =  parentNode.Text + @"\" + text;

				parentNode = parentNode.Parent;
			}
			text = text + this.Text;

			return text;

		}

        #endregion // GetFullPathName

        #region GetNextVisibleNode

		internal UltraTreeNode GetNextVisibleNode( bool disregardEnabledStatus )
		{
			int startIndex			= this.VisibleIndex;
			int endIndex			= this.owningControl.VisibleNodesArray.Count - 1;

			UltraTreeNode returnNode = this;

			for ( int i = startIndex + 1; i <= endIndex; ++i )
			{
				returnNode = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];
				
				if ( disregardEnabledStatus || returnNode.EnabledResolved )
				{
					return returnNode;
				}
			}
			return null;
		}

        #endregion // GetNextVisibleNode

        #region GetPrevVisibleNode

		internal UltraTreeNode GetPrevVisibleNode( bool disregardEnabledStatus )
		{
			int startIndex = this.VisibleIndex;
			UltraTreeNode returnNode  = this;			

			// Scans backward from the index before this node. A node outside the list (index -1)
			// starts at -2, so nothing is found.
			for ( int i = startIndex - 1; i >= 0; --i )
			{
				returnNode = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];

				if ( disregardEnabledStatus || returnNode.EnabledResolved )
				{
					return returnNode;
				}
			}

			return null;
		}

        #endregion // GetPrevVisibleNode

        #region LastVisibleNode

        internal UltraTreeNode LastVisibleNode
        {
            get
            {
                UltraTreeNode lastVisibleNode /* used for recursive search */ = this;
               
                // The last visible node is found by following the last visible child of each
                // expanded node down to the deepest level.
                if ( null != this.nodes
                    && this.nodes.Count > 0
                    && lastVisibleNode.Expanded )
                {
                    // this node has visibile child nodes
                    for ( int i = this.nodes.Count - 1; i >= 0; i-- )
                    {
                        if ( this.nodes[i].VisibleResolved )
                        {
                            lastVisibleNode = this.nodes[i];
                            lastVisibleNode = lastVisibleNode.LastVisibleNode;
                            break;
                        }
                    }
                }

                return lastVisibleNode;
            }
        }

        #endregion // LastVisibleNode

        #region ResolveAppearance

		/// <summary>
		/// Resolves the appearance data down merging it with the priority being given to values set in the highest selected override(s) subsequently follow the following heirarchy 
        /// (HotTracked, Active, Selected, Expanded) and then finally
        /// falling back to the defaults nodes' color if that has been set and then finally to the control's color.
		/// </summary>
		/// <param name="appData">the AppearanceData object to merge the values into</param>
		/// <param name="requestedProps">a bitfield indicating the properties that should be merged</param>
		/// <remarks>
		/// <p class="body">Duplicate properties between the AppearanceData object and the requestedProps parameter will be overwritten with the value in the AppearanceData object.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appData,
									   ref AppearancePropFlags requestedProps )
		{
            // initialize this node with all currently applicable properties
            //
            if ( this.IsHotTracking )
                this.ResolveHotTrackingNodeAppearance( ref appData, ref requestedProps );
            // States are merged from most to least specific: hot-tracked, active, selected (only
            // when focused or HideSelection is off), expanded, then the plain node appearance.
            // MergeData fills only properties that are still unset, so the first state to set a
            // property wins.
            if ( this.IsActive )
                this.ResolveActiveNodeAppearance( ref appData, ref requestedProps );		
            // Only apply selected node appearance if the control has focus
            // or the selection is not hidden.
            //
            if ( null != this.owningControl && this.Selected )
            {
                if ( this.owningControl.Focused || ! this.owningControl.HideSelection )
                    this.ResolveSelectedNodeAppearance( ref appData, ref requestedProps );
            }
            if ( this.Expanded )
                this.ResolveExpandedNodeAppearance( ref appData, ref requestedProps );
            this.ResolveNodeAppearance( ref appData, ref requestedProps );

            // set the gradient style to off since we don't support
            // gradients on nodes.
            //
            if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
                 !appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                    appData.BackGradientStyle = GradientStyle.None;
	
            // use the transparent value to indicate that it can use
            // the control color
            //
            if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
                 !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                appData.BackColor = Color.Transparent;

            // now merge in the control's set appearance attributes 
            //
            if ( null != this.owningControl && this.owningControl.HasAppearance )
                this.owningControl.Appearance.MergeData ( ref appData, ref requestedProps );

            if ( ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 ) &&
                 !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
            {
                // Use the system control text color rather than the control's foreground color.
                appData.ForeColor = SystemColors.ControlText;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ( null != this.owningControl 
                && ( requestedProps & AppearancePropFlags.BorderColor ) != 0 
                && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
            {
                // The border colour falls back to whatever the control resolves for its own
                // border, taken from a separate AppearanceData so no other properties leak in.
                AppearanceData defaultAppData = new AppearanceData();
                AppearancePropFlags defaultFlags = AppearancePropFlags.BorderColor;
                this.owningControl.ResolveAppearance ( ref defaultAppData,
                                                       ref defaultFlags );
                appData.BorderColor = defaultAppData.BorderColor;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            if ( 
                ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 
                && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) )
            {
                appData.BorderColor3DBase = SystemColors.Control;

                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }
            
            // resolve the enumeration props 
            // TextHAlign
            //
            if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
            {
                appData.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // TextVAlign
            //
            if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // ImageHAlign
            //
            if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            // ImageVAlign
            //
            if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
		}

        #endregion // ResolveAppearance

        #region ResolveActiveNodeAppearance

        internal void ResolveActiveNodeAppearance( ref AppearanceData appData,
                                                  ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            // Each state is merged in this order: the node's own override, the parent collection's
            // override, the level override, then the control's override. The first source that
            // sets a property wins.
            if ( this.HasOverride && this.Override.HasActiveNodeAppearance )
                this.Override.ActiveNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasActiveNodeAppearance )
                nodesOverride.ActiveNodeAppearance.MergeData ( ref appData, ref requestedProps );
 
            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) 
                && this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].ActiveNodeAppearance.MergeData( ref appData,
                    ref requestedProps );
            }


            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasActiveNodeAppearance )
                this.owningControl.Override.ActiveNodeAppearance.MergeData ( ref appData, ref requestedProps );
            
        }

        #endregion // ResolveActiveNodeAppearance

        #region ResolveSelectedNodeAppearance

        internal void ResolveSelectedNodeAppearance( ref AppearanceData appData,
                                                    ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
                this.Override.SelectedNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasSelectedNodeAppearance )
                nodesOverride.SelectedNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasSelectedNodeAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].SelectedNodeAppearance.MergeData( ref appData,
                    ref requestedProps );
            }

            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance )
                this.owningControl.Override.SelectedNodeAppearance.MergeData ( ref appData, ref requestedProps );

            // This needs to work in all cases, therefore the defaults are merged in here and
            // not just in ResolveAppearance.
            //
            if ( !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
                appData.BackColor = SystemColors.Highlight;

            if ( !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
                appData.ForeColor = SystemColors.HighlightText;

        }

        #endregion // ResolveSelectedNodeAppearance

        #region ResolveHotTrackingNodeAppearance

        internal void ResolveHotTrackingNodeAppearance( ref AppearanceData appData,
                                                       ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
                this.Override.HotTrackingNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasHotTrackingNodeAppearance )
                nodesOverride.HotTrackingNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].HotTrackingNodeAppearance.MergeData( ref appData,
                    ref requestedProps );
            }

            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasHotTrackingNodeAppearance )
                this.owningControl.Override.HotTrackingNodeAppearance.MergeData ( ref appData, ref requestedProps );
            
            //default forecolor, font and underline for hot tracking nodes
            if ( ( ( requestedProps & AppearancePropFlags.FontData ) != 0 ) &&
                !appData.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
            {
                // Hot-tracked text is underlined unless font data was set elsewhere. This also
                // claims FontData, so later merges cannot set any part of it.
                appData.FontData.Underline = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontData;
            }

            // The hot-track colour is not applied to selected nodes, so the selected state's
            // highlight text colour can still be used.
            if(!this.Selected)
            {
                if ( ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 ) &&
                    !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                {
                    appData.ForeColor = SystemColors.HotTrack;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }
        }

        #endregion // ResolveHotTrackingNodeAppearance

        #region ResolveExpandedNodeAppearance

        internal void ResolveExpandedNodeAppearance( ref AppearanceData appData,
                                                    ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
                this.Override.ExpandedNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasExpandedNodeAppearance )
                nodesOverride.ExpandedNodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasExpandedNodeAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].ExpandedNodeAppearance.MergeData( ref appData,
                    ref requestedProps );
            }

            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
                this.owningControl.Override.ExpandedNodeAppearance.MergeData ( ref appData, ref requestedProps );
        }

        #endregion // ResolveExpandedNodeAppearance

        #region ResolveNodeAppearance

        internal void ResolveNodeAppearance( ref AppearanceData appData,
                                            ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            if ( this.HasOverride && this.Override.HasNodeAppearance )
                this.Override.NodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasNodeAppearance )
                nodesOverride.NodeAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasNodeAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].NodeAppearance.MergeData( ref appData,
                    ref requestedProps );
            }

            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasNodeAppearance )
                this.owningControl.Override.NodeAppearance.MergeData ( ref appData, ref requestedProps );
        }

		/// <summary>
		/// Resolves the LabelEditAppearance once the label goes into edit mode
		/// </summary>
		/// <param name="appData">the AppearanceData object to merge the values into</param>
		/// <param name="requestedProps">a bitfield indicating the properties that should be merged</param>
		/// <remarks>
		/// <p class="body">Duplicate properties between the AppearanceData object and the requestedProps parameter will be overwritten with the value in the AppearanceData object.</p>
		/// </remarks>
		public void ResolveLabelEditAppearance( ref AppearanceData appData,
            ref AppearancePropFlags requestedProps )
        {
            Override nodesOverride = this.GetNodesOverride();

            if ( this.HasOverride && this.Override.HasLabelEditAppearance )
                this.Override.LabelEditAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != nodesOverride && nodesOverride.HasLabelEditAppearance )
                nodesOverride.LabelEditAppearance.MergeData ( ref appData, ref requestedProps );

            if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasLabelEditAppearance )
            {
                this.owningControl.NodeLevelOverrides[this.level].LabelEditAppearance.MergeData( ref appData,
                    ref requestedProps );
            }

            if ( null != this.owningControl &&  this.owningControl.HasOverride && this.owningControl.Override.HasLabelEditAppearance )
                this.owningControl.Override.LabelEditAppearance.MergeData ( ref appData, ref requestedProps );
            
            // Edit-mode defaults are set before the plain node appearance is merged. Window
            // colours therefore win over the node's normal colours unless the label-edit
            // appearance set them.
            if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appData.BackColor = SystemColors.Window;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
            {
                AppearanceData defaultAppData = new AppearanceData();
                AppearancePropFlags defaultFlags = AppearancePropFlags.BorderColor;

                if(this.owningControl != null)
                {
                    this.owningControl.ResolveAppearance ( ref defaultAppData,
                        ref defaultFlags );
                    appData.BorderColor = defaultAppData.BorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
            {
                appData.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;

            }
                
            // The plain node appearance is merged after the edit defaults, so it fills only
            // properties that neither the label-edit appearance nor those defaults set.
            this.ResolveNodeAppearance( ref appData, ref requestedProps );

            // set the gradient style to off since we don't support
            // gradients on nodes.
            //
            if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                appData.BackGradientStyle = GradientStyle.None;
	
            // now merge in the control's set appearance attributes 
            //
            if ( null != this.owningControl && this.owningControl.HasAppearance )
                this.owningControl.Appearance.MergeData ( ref appData, ref requestedProps );

            // resolve the enumeration props 
            // TextHAlign
            //
            if ( ! appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
            {
                appData.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // TextVAlign
            //
            if ( ! appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // ImageHAlign
            //
            if ( ! appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            // ImageVAlign
            //
            if ( ! appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
        }

        #endregion // ResolveNodeAppearance

        #region Has...NodeAppearance

        internal bool HasActiveNodeAppearance
        {
            get
            {
                if ( this.HasOverride && this.Override.HasActiveNodeAppearance )
                    return true;

                Override nodesOverride = this.GetNodesOverride();
                if ( null != nodesOverride && nodesOverride.HasActiveNodeAppearance )
                    return true;

                if ( null == this.owningControl )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasActiveNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance )
                    return true;

                return false;
            }
        }

        internal bool HasHotTrackingNodeAppearance
        {
            get
            {
                if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
                    return true;

                Override nodesOverride = this.GetNodesOverride();
                if ( null != nodesOverride && nodesOverride.HasHotTrackingNodeAppearance )
                    return true;

                if ( null == this.owningControl )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasHotTrackingNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
                    return true;

                return false;
            }
        }

        internal bool HasExpandedNodeAppearance
        {
            get
            {
                if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
                    return true;

                Override nodesOverride = this.GetNodesOverride();
                if ( null != nodesOverride && nodesOverride.HasExpandedNodeAppearance )
                    return true;

                if ( null == this.owningControl )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasExpandedNodeAppearance )
                    return true;

                return false;
            }
        }

        internal bool HasSelectedNodeAppearance
        {
            get
            {
                if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
                    return true;

                Override nodesOverride = this.GetNodesOverride();
                if ( null != nodesOverride && nodesOverride.HasSelectedNodeAppearance )
                    return true;

                if ( null == this.owningControl )
                    return false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance )
                    return true;

                if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].HasSelectedNodeAppearance )
                    return true;

                return false;
            }
        }

        #endregion // Has...NodeAppearance

        #region Clone

        /// <summary>
        /// Returns a deep copy of this instance of the UltraTreeNode.
        /// </summary>
        /// <returns>A copy of this instance of the UltraTreeNode.</returns>
        public virtual object Clone()
        {
            UltraTreeNode node = new UltraTreeNode();
            node.InitializeFrom( this );

            return node;
        }

        #endregion // Clone

        #region GetNodeCount
        /// <summary>
        /// Returns the number of child nodes that this node has.
        /// </summary>
        /// <param name="includeSubTrees">If true, the count will include all descendant nodes as well.</param>
        /// <returns>An integer value indicating the number of descendant child nodes.</returns>
        /// <remarks>
        /// <p class="body">This method iterates through each node to calculate the count.</p>
        /// </remarks>
        public int GetNodeCount(bool includeSubTrees)
        {
            if ( !this.HasNodes )
                return 0;

            int nodeCount = this.nodes.Count;

            if (includeSubTrees)
            {
                // Counts the children, then with includeSubTrees adds each child's full count. For
                // example, 2 children with 3 and 0 grandchildren give 5.
                for ( int i = 0; i < this.Nodes.Count; i++ )
                    nodeCount += this.nodes[i].GetNodeCount(true);

            }

            return nodeCount;
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes this instance of the UltraTreeNode from its UltraTree control or other parent node.
        /// </summary>
        /// <remarks>
        ///  <para class="body">This method removes the node from the collection of Nodes belonging to the UltraTree or any parent nodes.  It also removes any child nodes of itself.  </para>
        /// </remarks>        
        public void Remove()
        {
			// Removing the last visible node scrolls to the previous one first, so the view does
			// not end on an empty region.
			if ( null != this.owningControl && null == this.NextVisibleNode  )
                this.owningControl.ScrollNodeIntoView( this.PrevVisibleNode, false );
            
            if ( this.selected )
                this.Selected = false;
            this.InternalRemove();
            
        }

        // Internal remove. This does not do the selection readjustment.
        //
        internal void InternalRemove()
        {
			if ( null != this.owningControl )
			{
				// Only the node and its direct children are taken out of the visible array. Deeper
				// descendants are left to the collection's removal.
				this.owningControl.VisibleNodesArray.Remove( this );

				if ( this.HasNodes && this.Expanded )
				{
					UltraTreeNode childNode;

                    NodeEnumerator allNodes = this.nodes.GetEnumerator();
				    while ( allNodes.MoveNext() )
				    {
					    childNode = allNodes.Current;
                        this.owningControl.VisibleNodesArray.Remove ( childNode );
                    }
				}
			}


            // The node is removed from its parent's collection, or from the root collection when
            // it has no parent.
            if   ( this.parent != null )
                this.parent.Nodes.Remove ( this );
            else if( this.owningControl != null )
            {
                this.owningControl.Nodes.Remove( this );
            }
        }
        #endregion // Remove

        #region GetSibling

        /// <summary>
        /// Returns a reference to one of the siblings of this node.
        /// </summary>
        /// <param name="nodePosition">The sibling to get. This can either be First, Last, Next or Previous.</param>
        /// <returns>Returns a reference to an specified UltraTreeNode.</returns>
        public UltraTreeNode GetSibling( NodePosition nodePosition )	
        {
            if( HasSibling ( nodePosition ) == false )
                return null;

            TreeNodesCollection nodesCollection;

            if ( null != this.parent )
                nodesCollection = this.parent.Nodes;
            else if ( null != this.owningControl )
                nodesCollection = this.owningControl.Nodes;
            else 
                return null;
            
            // HasSibling has already bounds-checked Next and Previous, so the index arithmetic
            // cannot go out of range.
            if      ( nodePosition == NodePosition.Next )
                return nodesCollection[ this.Index + 1 ];
            else if ( nodePosition == NodePosition.Previous )
                return nodesCollection[ this.Index - 1 ];
            else if ( nodePosition == NodePosition.First )
                return nodesCollection[ 0 ];
            else if ( nodePosition == NodePosition.Last )
                return nodesCollection[ nodesCollection.Count - 1 ];   
			else
				return null;
        }

        internal UltraTreeNode GetActivateableSibling( NodePosition nodePosition )
        {
            UltraTreeNode node = null;

            node = this.GetSibling( nodePosition );
            // Siblings that are disabled, hidden or marked for deletion are skipped. Null means
            // none qualifies in that direction.
            while ( null != node )
            {
                if ( node.IsActivateable )
                    return node;

                node = node.GetSibling( nodePosition );
            }

            return node;
        }

        #endregion // GetSibling

        /// <summary>
        /// Returns if this node has the specified sibling
        /// </summary>
		/// <param name="nodePosition">The sibling to return if exists. This can either be NodePosition.First, NodePosition.Last, NodePosition.Next or NodePosition.Previous.</param>
        /// <returns>true if the sibling exists.</returns>
        public bool HasSibling( NodePosition nodePosition )
        {   
			if ( this.Index < 0 )
                return false;

            TreeNodesCollection nodesCollection;

            // use the index value to identify the node instead
            // of iterating the collection.
            //
            if ( null != this.parent )
                nodesCollection = this.parent.Nodes;
            else if ( null != this.owningControl )
                nodesCollection = this.owningControl.Nodes;
			else
				return false;

            if      ( nodePosition == NodePosition.Next && 
                this.Index + 1 < nodesCollection.Count )
			{
                return true;
			}
            else if ( nodePosition == NodePosition.Previous && 
                this.Index - 1 >= 0 )
			{
                return true;
			}
            else if ( nodePosition == NodePosition.First  && 
                this != nodesCollection[0] )
			{
                return true;
			}
            else if ( nodePosition == NodePosition.Last && 
                this != nodesCollection[nodesCollection.Count - 1] )
			{
                return true;
			}
			else
			{
				return false;
			}
		}

        #region IsSelectable

        /// <summary>
        /// Returns true indicating the UltraTreeNode is selectable.
        /// </summary>
        /// <remarks>
        /// <p class="body"> This property is always true. </p>
        /// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_IsSelectable"),
		  LocalizedCategory("LC_Data"),
		  Browsable ( false )
        ]
        public virtual bool IsSelectable
        {
            get
            {
                return true;
            }
        }

        #endregion // IsSelectable

        #region IsDraggable

        /// <summary>
        /// Returns true indicating the UltraTreeNode can be moved by the user.
        /// </summary>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_IsDraggable"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool IsDraggable
        {
            get
            {
                return true;
            }
        }

        #endregion // IsDraggable

        #region ISelectableItem  

        bool ISelectableItem.IsTabStop
        {
            get
            {
                return true;
            }
        }

        bool ISelectableItem.IsSelected
        {
            get
            {
                return this.Selected;
            }
        }

        #endregion // ISelectableItem  

		#region Selected

		/// <summary>
		/// Determines whether the node is selected.
		/// </summary>
		/// <remarks>
		/// <para class="body">Set the Selected property to True to select the node.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Data"),
		  LocalizedDescription("LD_UltraTreeNode_P_Selected"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				// Selection changes are ignored while the node has no control.
				if ( value != this.selected && null != this.owningControl )
				{
                    // Only Extended and ExtendedAutoDrag selection keep the existing selection
                    // when a node is selected. Every other type replaces it.
                    bool clearExistingSelection =
                        this.SelectionTypeResolved != SelectType.Extended
                        && this.SelectionTypeResolved != SelectType.ExtendedAutoDrag;
                    this.owningControl.InternalSelectItem( this, clearExistingSelection, value );
				}
			}
		}

        /// <summary>
		/// Causes the Selected state of this node to be restored to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Reseting the node selected property sets it to the default value, which is false.</para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelected()
		{
			this.selected = false;
		}

		internal bool InternalSelect ( bool value )
		{
			if ( value != this.selected )
			{
				this.selected = value;

                // The size is marked for recalculation only when a selected appearance exists,
                // because only then can selecting change the node's metrics. The return value
                // tells the caller whether layout changed.
                if (this.HasSelectedNodeAppearance)
                {
				    this.RecalcSize = true;
                    return true;
                }
			}

            return false;
		}

        internal bool IsActivateable
        {
            get
            {
                if ( null != this.owningControl && this.owningControl.IsMarkedForDeletion( this ) )
                    return false;

                return this.Enabled && this.VisibleResolved;
            }
        }

        internal bool CanBeSelected( bool clearExistingSelection )
        {
            if ( null == this.owningControl )
                return false;

            // Only siblings can be selected together.
            //
            if ( this.owningControl.SelectedNodes.Count > 0
                && this.owningControl.SelectedNodes[0].Parent != this.parent
                && !clearExistingSelection )
                return false;

            // The first override found decides, even when its SelectionType is Default.
            // SelectionTypeResolved, by contrast, skips Default values. Any type other than None
            // allows selection.
            if ( this.ParentNodesCollection.HasOverride )
                return this.ParentNodesCollection.Override.SelectionType != SelectType.None;

            if ( this.owningControl.HasNodeLevelOverride( this.level ) )
                return this.owningControl.NodeLevelOverrides[this.level].SelectionType != SelectType.None;

            if ( this.owningControl.HasOverride )
                return this.owningControl.Override.SelectionType != SelectType.None;

            return true;
        }

        internal SelectType SelectionTypeResolved
        {
            get
            {
                Override selectionOverride = null;

                if ( null != this.ParentNodesCollection && this.ParentNodesCollection.HasOverride )
                    selectionOverride = this.ParentNodesCollection.Override;

                if ( null != selectionOverride && selectionOverride.SelectionType != SelectType.Default )
                    return selectionOverride.SelectionType;

                if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) )
                    selectionOverride = this.owningControl.NodeLevelOverrides[this.level];

                if ( null != selectionOverride && selectionOverride.SelectionType != SelectType.Default )
                    return selectionOverride.SelectionType;

                if ( null != this.owningControl && this.owningControl.HasOverride )
                    selectionOverride = this.owningControl.Override;

                if ( null != selectionOverride && selectionOverride.SelectionType != SelectType.Default )
                    return selectionOverride.SelectionType;

                // Single is the fallback when every level is unset or Default.
                return SelectType.Single;
            }
        }
		#endregion // Selected

        #region CheckedState

        /// <summary>
        /// Indicates whether the node is checked.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          LocalizedDescription("LD_UltraTreeNode_P_CheckedState")
        ]
        public System.Windows.Forms.CheckState CheckedState
        {
            get
            {
                return this.checkState;
            }
            set
            {
                if ( this.checkState != value )
                {
                    // Fire BeforeCheck event.
                    //
                    BeforeCheckEventArgs e = new BeforeCheckEventArgs( this );
                    // BeforeCheck handlers may change NewValue, and the value applied is
                    // e.NewValue, not the value that was passed in.
                    e.NewValue = value; 
                    if ( null != this.owningControl )
                        this.owningControl.FireEvent( TreeEventIds.BeforeCheck, e );

                    // A cancelled BeforeCheck leaves the state unchanged and AfterCheck is not
                    // fired.
                    if ( e.Cancel )
                        return;

                    // Option-button nodes do not store checkState. The parent collection keeps a
                    // single checked index. Unchecking the currently checked node clears it to -1;
                    // any other change points it at this node.
                    if ( this.NodeStyleResolved == NodeStyle.OptionButton )
                    {
                        if ( null != this.ParentNodesCollection && 
                             this.checkState != e.NewValue )
                        {
                            if( this.ParentNodesCollection.CheckedOptionButtonIndex == this.Index
                                && value == CheckState.Unchecked )
                                this.ParentNodesCollection.CheckedOptionButtonIndex = -1;
                            else
                                this.ParentNodesCollection.CheckedOptionButtonIndex = this.Index;

                            this.NotifyPropChange( PropertyIds.CheckedState );
                        }
                    }
                    else if ( this.checkState != e.NewValue )
                    {
                        this.checkState = e.NewValue;
                        this.NotifyPropChange( PropertyIds.CheckedState );
                    }

                    // Fire AfterCheck event.
                    //
                    if ( null != this.owningControl )
                    {
                        NodeEventArgs afterCheckArgs = new NodeEventArgs( this );
                        this.owningControl.FireEvent( TreeEventIds.AfterCheck, afterCheckArgs );
                    }
                }
            }
        }

        /// <summary>
        /// Sets the state without firing events or notifications, for internal synchronisation.
        /// </summary>
        internal void InternalSetCheckedState( CheckState newVal )
        {
            if ( this.checkState != newVal )
                this.checkState = newVal;
        }

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool ShouldSerializeCheckedState()
        {
            return this.checkState != CheckState.Unchecked;
        }

		/// <summary>
		/// Causes the CheckedState for this node to be restored to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Reseting the node check mark sets it to the default value, which is unchecked.</para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetCheckedState()
        {
            this.checkState = CheckState.Unchecked;
        }

        internal System.Windows.Forms.CheckState OptionButtonCheckState
        {
            get
            {
                return this.optionButtonCheckState;
            }
            set
            {
                if ( value != this.optionButtonCheckState )
                    this.optionButtonCheckState = value;
            }
        }

        internal void ToggleCheckState()
        {
            // Check-box nodes toggle through CheckedState, which fires the check events.
            // Option-button nodes toggle OptionButtonCheckState directly, which fires no events.
            if ( this.IsStyleCheckBox )
            {
                if ( this.CheckedState == CheckState.Checked )
                    this.CheckedState = CheckState.Unchecked;
                else
                    this.CheckedState = CheckState.Checked;
            }

            if ( this.IsStyleOptionButton )
            {
                if ( this.OptionButtonCheckState == CheckState.Checked )
                    this.OptionButtonCheckState = CheckState.Unchecked;
                else
                    this.OptionButtonCheckState = CheckState.Checked;
            }
        }

        internal System.Windows.Forms.CheckState NewCheckValue
        {
            get
            {
                // Tri-state cycles Unchecked → Checked → Indeterminate → Unchecked. Two-state
                // check boxes treat Indeterminate as unchecked and go to Checked.
                if ( this.IsTriStateCheckBox )
                {
                    if ( this.CheckedState == CheckState.Unchecked )
                        return CheckState.Checked;
                    if ( this.CheckedState == CheckState.Checked )
                        return CheckState.Indeterminate;
                    if ( this.CheckedState == CheckState.Indeterminate )
                        return CheckState.Unchecked;
                }
                else if ( this.IsStyleCheckBox )
                {
                    if ( this.CheckedState == CheckState.Unchecked )
                        return CheckState.Checked;

                    return CheckState.Unchecked;
                }
                else if ( this.IsStyleOptionButton )
                {
                    if ( this.CheckedState == CheckState.Checked )
                        return CheckState.Unchecked;

                    return CheckState.Checked;
                }

                return CheckState.Unchecked;
            }
        }
        #endregion // CheckedState

        #region Enabled

        /// <summary>
        /// Determines whether the node is enabled and can receive focus and user input.
        /// </summary>
        [ LocalizedCategory("LC_Behavior"),
		  LocalizedDescription("LD_UltraTreeNode_P_Enabled")
		]
		public virtual bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
                }
			}
		}

		/// <summary>
		/// Determines whether any non-default properties should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool ShouldSerializeEnabled()
        {
            bool defaultEnabled = true;
            
            return ( this.enabled != defaultEnabled );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEnabled()
		{
			this.Enabled = true;
        }
        #endregion // Enabled

		#region EnabledResolved

		/// <summary>
		/// Lets the user know whether this node is enabled ( not disabled )
		/// </summary>
		/// <value>A Boolean value indicating whether the node is enabled.</value>
		/// <remarks>
		///  <para class="body">Use EnabledResolved to retrieve whether or not a node is enabled. It will return true if the node's Enabled property is True, the control is enabled, and the Enabled properties of all its parent nodes have a value of True.</para>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable ( false )
		]
		public bool EnabledResolved
		{
			get
			{
                if ( null != owningControl && owningControl.IsOnNodePropertyEditor )
                    return true;

				if ( null != this.owningControl && this.owningControl.IsDesignMode )
					return true;

				if ( this.Enabled == false )
					return false;

				// If the owning control is disabled then the node is disabled too.
				//
				if ( null != this.owningControl && this.owningControl.Enabled == false )
				{
					return false;
				}

				UltraTreeNode _parent = this;
				while ( _parent.Parent != null )
				{
					_parent = _parent.Parent;
					if ( _parent != null && _parent.Enabled == false )
					{
						return false;
					}
				}
                return true;
			}
		}

		#endregion // EnabledResolved

        #region Icons
        /// <summary>
        /// Icons collection to render on the left side of the node
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
          LocalizedDescription("LD_UltraTreeNode_P_LeftImages"),
		  LocalizedCategory("LC_Data")
		]
		public virtual ImagesCollection LeftImages
        {
            get
            {   
                if( null == this.leftImages )
                { 
					// Initialize with 5 capacity to avoid allocating memory frequently.
					//
                    this.leftImages = new ImagesCollection( 5 );
                    this.leftImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.leftImages;
            }
        }

		/// <summary>
		/// Determines whether any non-default properties should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeLeftImages()
		{
            return ( null != this.leftImages && this.leftImages.Count > 0 );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetLeftImages()
		{
			this.leftImages = null;
		}

        /// <summary>
        /// Indicates how the node's images that are being displayed on the left should be aligned vertically.
        /// </summary>
        [ LocalizedCategory("LC_Appearance"),
          LocalizedDescription("LD_UltraTreeNode_P_LeftImagesAlignment")
        ]
        public virtual VAlign LeftImagesAlignment
        {
            get
            {   
                return this.leftImagesAlignment;
            }

            set
            {
                if ( this.leftImagesAlignment != value ) 
                {
                    this.leftImagesAlignment = value;
                    this.NotifyPropChange( PropertyIds.LeftImagesAlignment, null );
                }
            }
        }

		/// <summary>
		/// Determines whether any non-default properties should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeLeftImagesAlignment()
		{
            return ( this.leftImagesAlignment != VAlign.Middle );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLeftImagesAlignment()
		{
            this.LeftImagesAlignment = VAlign.Middle;
        }

        /// <summary>
        /// Icons collection to render on the right side of the node
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
          LocalizedDescription("LD_UltraTreeNode_P_RightImages"),
		  LocalizedCategory("LC_Data")
		]
		public virtual ImagesCollection RightImages
        {
            get
            {   
                if( null == this.rightImages )
                { 
					// Initialize with 5 capacity to avoid allocating memory frequently.
					//
                    this.rightImages = new ImagesCollection( 5 );
                    this.rightImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.rightImages;
            }
        }

		/// <summary>
		/// Determines whether any non-default properties should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeRightImages()
		{
            return ( null != this.rightImages && this.rightImages.Count > 0 );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetRightImages()
		{
			this.rightImages = null;
		}

        /// <summary>
        /// Indicates how the node's images that are being displayed on the right should be aligned vertically.
        /// </summary>
        [ LocalizedCategory("LC_Appearance"),
          LocalizedDescription("LD_UltraTreeNode_P_RightImagesAlignment")
        ]
        public virtual VAlign RightImagesAlignment
        {
            get
            {   
                return this.rightImagesAlignment;
            }

            set
            {
                if ( this.rightImagesAlignment != value ) 
                {
                    this.rightImagesAlignment = value;
                    this.NotifyPropChange( PropertyIds.RightImagesAlignment, null );
                }
            }
        }

		/// <summary>
		/// Determines whether any non-default properties should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeRightImagesAlignment()
		{
            return ( this.rightImagesAlignment != VAlign.Middle );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRightImagesAlignment()
		{
            this.RightImagesAlignment = VAlign.Middle;
        }
		#endregion // Icons

        #region Toggle

        /// <summary>
        ///  Toggles the expansion state of the node.
        /// </summary>
        public void Toggle()
        {
            this.Expanded = !this.expanded;
        }
        
        internal void internalExpand( bool value )
        {			
			if ( value != this.expanded )
            {
				// The child count is taken before BeforeExpand fires so that the check below can
				// tell whether a handler added children on demand.
				int prevChildren = this.HasNodes ? this.nodes.Count : 0;
				CancelableNodeEventArgs e = null;

				if ( null != this.owningControl )
				{
                    e = new CancelableNodeEventArgs( this );

					if ( value )
						this.owningControl.FireEvent( TreeEventIds.BeforeExpand, e );
					else
						this.owningControl.FireEvent( TreeEventIds.BeforeCollapse, e );

					// A cancelled Before event leaves the expanded flag and all caches unchanged,
					// and no After event is fired.
					if ( e.Cancel )
						return;
				}

				this.expanded = value;

				if ( null != this.owningControl )
				{
					if ( null != this.UIElement && !this.owningControl.dragInProgress )
					{
						// The incremental update of the visible list is used only when the list is
						// currently valid. Otherwise, or while dragging or with no element shown,
						// the list is just marked dirty and rebuilt on the next read.
						if ( !this.owningControl.VisibleNodesManager.IsDirty )
						{
							// The top node's index is captured before the list changes so that
							// VerifyTopNode can restore a sensible top afterwards.
							int topIndex = this.owningControl.TopNode.VisibleIndex;

							this.owningControl.VisibleNodesManager.ProcessExpandedStateChanged( this, value );

							this.owningControl.VerifyTopNode( topIndex );

							// Since expanding/collapsing a parent will make all of the nodes below it 
							// visible invisible, reset the active node if it is no longer visible.
							//
							if ( null != this.owningControl.ActiveNode && -1 == this.owningControl.ActiveNode.VisibleIndex )
								this.owningControl.ActiveNode = this;
						}
					}
					else
					{
						this.owningControl.VisibleNodesManager.IsDirty = true;
					}
				}

                // Without a control there is nothing to notify. The flag is still stored, so the
                // state survives until the node is added.
                if ( null == this.owningControl )
                    return;

                if ( this.HasExpandedNodeAppearance )
                {
                    this.RecalcSize = true;
                    if ( null != this.owningControl )
                        this.owningControl.UIElement.DirtyChildElements( );
                }

                // Check to see if the node's ExpansionIndicator should be suppressed.
                // We only want to do this if the node was initially collapsed
                // and it does not have children and the node's
                // ShowExpansionIndicator setting is CheckOnExpand
                //
                if ( ShowExpansionIndicator.CheckOnExpand == this.ShowExpansionIndicatorResolved &&
                     0 == prevChildren &&
                     !this.HasNodes )
                {
                    // With CheckOnExpand, expanding a node that had no children and still has none
                    // after the BeforeExpand handlers ran is undone. The node is collapsed again
                    // and its indicator is suppressed from then on.
                    // forceSuppresionOfExpansionIndicator is cleared again on any expand or
                    // collapse that does not meet these conditions.
                    this.expanded = false;
                    this.forceSuppresionOfExpansionIndicator = true;
                    this.owningControl.UIElement.DirtyChildElements( );

                }
                else
                    this.forceSuppresionOfExpansionIndicator = false;

                if ( this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
                    this.RecalcSize = true;

                this.NotifyPropChange( PropertyIds.IsExpanded, null );

                // since we're expanding this node
                // apply the sort to the new child nodes if
                // any .
                if ( value &&
                     null != this.nodes )
                    this.nodes.ApplySort();

                // Control event notifications for the expanded state
                //
                NodeEventArgs eventEx = new NodeEventArgs( this );
                // The After events fire last, after the flag, the visible list, sorting and
                // notifications are all up to date.
                if ( value )
                    this.owningControl.FireEvent( TreeEventIds.AfterExpand, eventEx );
                else
                    this.owningControl.FireEvent( TreeEventIds.AfterCollapse, eventEx );
            }
        }
        #endregion // Toggle

        #region RecalcSize

        internal bool RecalcSize
        {
            set
            {
                // metricsVersion 0 marks the size metrics as needing a recompute. The control's
                // scroll size is flagged dirty only on the first change and only for a node that
                // is currently in the visible list, so repeated sets do no extra work.
                if ( 0 != this.metricsVersion )
                {
                    this.metricsVersion = 0;

                    // Only nodes with a visible index affect the scroll extent, so hidden or
                    // collapsed nodes do not dirty it.
                    if ( this.VisibleIndex >= 0 && null != this.owningControl
                        && !this.owningControl.VisibleNodesManager.IsScrollSizeDirty )
                        this.owningControl.VisibleNodesManager.IsScrollSizeDirty = true;
                }
            }
        }

        #endregion // RecalcSize

        #region IsRootLevelNode
        /// <summary>
        /// Returns if this node is a root level node.
        /// </summary>
        /// <remarks>
        /// <p class="body">Indicates whether this node is at the root level. If a node is the root level, true is returned; otherwise, false is returned. Root-level nodes have a Level value of 0.</p>
        /// </remarks>
        [ LocalizedCategory("LC_Data"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable ( false ),        
        LocalizedDescription("LD_UltraTreeNode_P_IsRootLevelNode")
        ]
        public bool IsRootLevelNode
        {
            get
            {
                if (this.parent == null)
                    return true;
                else
                    return false;
            }
        }
        #endregion // IsRootLevelNode
        
        #region HasExpansionIndicator

		/// <summary>
		/// Indicates whether this node has an expansion indicator.
		/// </summary>
		/// <value>A Boolean value that indicates if this node retrieved an expansion indicator.</value>
		/// <remarks>
		///  <para class="body">The HasExpansionIndicator property uses the value of a node's ShowExpansionIndicator property and whether it has any child nodes to determine whether or not it will display an expansion indicator.</para>
		/// </remarks>
		[ LocalizedCategory("LC_Data"),
		  Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),		  
		  LocalizedDescription("LD_UltraTreeNode_P_HasExpansionIndicator")
		]
		public bool HasExpansionIndicator
		{
			get
			{
				ShowExpansionIndicator val = this.ShowExpansionIndicatorResolved;

				switch ( val )
				{
					case ShowExpansionIndicator.Never:
						return false;

					case ShowExpansionIndicator.Always:	
						return true;

					// With CheckOnDisplay, only children whose VisibleResolved is true count. A
					// node whose children are all hidden therefore shows no indicator.
					case ShowExpansionIndicator.CheckOnDisplay:
						return this.HasVisibleNodes;

					case ShowExpansionIndicator.CheckOnExpand:
						// With CheckOnExpand, a collapsed node shows the indicator until an expand
						// finds it has no children. After that the indicator depends on whether
						// there are visible children.
						if ( !this.expanded && !this.forceSuppresionOfExpansionIndicator )
							return true;
						else
							return this.HasVisibleNodes;					
				}

				return this.HasVisibleNodes;
			}
		}

		#endregion // HasExpansionIndicator

        #region ForceSuppresionOfExpansionIndicator

        internal bool ForceSuppresionOfExpansionIndicator
        {
            get
            {
                return this.forceSuppresionOfExpansionIndicator;
            }
            set
            {
                this.forceSuppresionOfExpansionIndicator = value;
            }
        }

        internal void ResetForceSuppresionOfExpansionIndicator()
        {
            this.forceSuppresionOfExpansionIndicator = false;

            if ( null != this.nodes && this.nodes.Count > 0 )
                this.nodes.ResetForceSuppresionOfExpansionIndicator();
        }

        internal void ResetForceSuppresionOfExpansionIndicator( int level )
        {
            // Nodes below the target level are never visited. The recursion stops at the target
            // level, so only nodes at exactly that level are cleared.
            if ( this.level > level )
                return;

            if ( this.level == level )
            {
                this.forceSuppresionOfExpansionIndicator = false;
                return;
            }

            if ( null != this.nodes && this.nodes.Count > 0 )
                this.nodes.ResetForceSuppresionOfExpansionIndicator( level );
        }

        #endregion // ForceSuppresionOfExpansionIndicator

        #region Resolved Behavior Properties

        /// <summary>
        /// The resolved ShowExpansionIndicator setting of the node.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_ShowExpansionIndicatorResolved")
        ]
        public ShowExpansionIndicator ShowExpansionIndicatorResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator() )
                    return this.overrideObj.ShowExpansionIndicator;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeShowExpansionIndicator() )
                    return parentNodesCollectionOverride.ShowExpansionIndicator;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeShowExpansionIndicator() )
                    return this.owningControl.NodeLevelOverrides[this.level].ShowExpansionIndicator;

                if ( null != this.owningControl )
                    return this.owningControl.ShowExpansionIndicatorResolved;

                return ShowExpansionIndicator.CheckOnDisplay;
            }
        }

        /// <summary>
        /// Indicates whether hot tracking is enabled for the node.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_HotTrackingResolved")
        ]
        public bool HotTrackingResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeHotTracking() )
                    return this.overrideObj.HotTracking == DefaultableBoolean.True;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeHotTracking() )
                    return parentNodesCollectionOverride.HotTracking == DefaultableBoolean.True;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeHotTracking() )
                    return this.owningControl.NodeLevelOverrides[this.level].HotTracking == DefaultableBoolean.True;

                return null != this.owningControl && this.owningControl.HotTrackingResolved;
            }
        }

        /// <summary>
        /// The resolved action taken when the node is double clicked.
        /// </summary>
        [ LocalizedCategory("LC_Data"),
          Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_NodeDoubleClickActionResolved")
        ]
        public NodeDoubleClickAction NodeDoubleClickActionResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction() )
                    return this.overrideObj.NodeDoubleClickAction;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeNodeDoubleClickAction() )
                    return parentNodesCollectionOverride.NodeDoubleClickAction;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeDoubleClickAction() )
                    return this.owningControl.NodeLevelOverrides[this.level].NodeDoubleClickAction;

                if ( null != this.owningControl )
                    return this.owningControl.NodeDoubleClickActionResolved;

                return NodeDoubleClickAction.ToggleExpansion;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the node can be deleted.
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable ( false ),
          LocalizedCategory("LC_Behavior"),
          LocalizedDescription("LD_UltraTreeNode_P_AllowDeleteResolved")
        ]
        public bool AllowDeleteResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete() )
                    return this.overrideObj.AllowDelete == DefaultableBoolean.True;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeAllowDelete() )
                    return parentNodesCollectionOverride.AllowDelete == DefaultableBoolean.True;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowDelete() )
                    return this.owningControl.NodeLevelOverrides[this.level].AllowDelete == DefaultableBoolean.True;

                return null != this.owningControl && this.owningControl.AllowDeleteResolved;
            }
        }

        /// <summary>
        /// The resolved automatic expansion behavior of the node while dragging.
        /// </summary>
        [ Browsable ( false ),
          LocalizedCategory("LC_Behavior"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNode_P_AllowAutoDragExpandResolved")
        ]
        public AllowAutoDragExpand AllowAutoDragExpandResolved
        {
            get
            {
                if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
                    return AllowAutoDragExpand.ExpandOnDragHover;

                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand() )
                    return this.overrideObj.AllowAutoDragExpand;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeAllowAutoDragExpand() )
                    return parentNodesCollectionOverride.AllowAutoDragExpand;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowAutoDragExpand() )
                    return this.owningControl.NodeLevelOverrides[this.level].AllowAutoDragExpand;

                if ( null != this.owningControl )
                    return this.owningControl.AllowAutoDragExpandResolved;

                return AllowAutoDragExpand.ExpandOnDragHover;
            }
        }

        internal bool ShouldExpandOnHover()
        {
            switch ( this.AllowAutoDragExpandResolved )
            {
                case AllowAutoDragExpand.Never:
                    return false;
                case AllowAutoDragExpand.ExpandOnDragHover:
                    return !this.Expanded && this.HasNodes;
                case AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible:
                    return this.HasExpansionIndicator;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The resolved tooltip style of the node.
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable ( false ),
          LocalizedDescription("LD_UltraTreeNode_P_TipStyleNodeResolved"),
          LocalizedCategory("LC_Data")
        ]
        public TipStyleNode TipStyleNodeResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode() )
                    return this.overrideObj.TipStyleNode;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeTipStyleNode() )
                    return parentNodesCollectionOverride.TipStyleNode;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeTipStyleNode() )
                    return this.owningControl.NodeLevelOverrides[this.level].TipStyleNode;

                if ( null != this.owningControl )
                    return this.owningControl.TipStyleNodeResolved;

                return TipStyleNode.Show;
            }
        }

        /// <summary>
        /// The resolved setting indicating whether the image background is drawn.
        /// </summary>
        [ Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_DrawImageBackgroundResolved"),
          LocalizedCategory("LC_Appearance")
        ]
        public DefaultableBoolean DrawImageBackgroundResolved
        {
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeDrawImageBackground() )
                    return this.overrideObj.DrawImageBackground;

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeDrawImageBackground() )
                    return parentNodesCollectionOverride.DrawImageBackground;

                if ( null != this.owningControl &&
                     this.owningControl.HasNodeLevelOverride( this.level ) &&
                     this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeDrawImageBackground() )
                    return this.owningControl.NodeLevelOverrides[this.level].DrawImageBackground;

                if ( null != this.owningControl )
                    return this.owningControl.DrawImageBackgroundResolved;

                return DefaultableBoolean.False;
            }
        }

        #endregion // Resolved Behavior Properties

        #region Key

        /// <summary>
        /// The key of the node. Keys must be unique within the control.
        /// </summary>
        [ LocalizedDescription("LD_UltraTreeNode_P_Key"),
          MergableProperty(false),
          LocalizedCategory("LC_Data")
        ]
        public override string Key
        {
            get
            {
                return base.Key;
            }
            set
            {
                // A key change is validated against the control before the old key is removed. A
                // duplicate therefore throws with the key maps and base.Key still intact.
                if ( !this.Key.Equals( value ) )
                {
                    if ( null != this.owningControl )
                    {
                        this.owningControl.ValidateKeyDoesNotExist( value );
                        // The old key is removed before base.Key changes, because the control's
                        // map is keyed by the old value.
                        this.owningControl.RemoveNodeKey( this, false );
                    }

                    base.Key = value;

                    if ( null != this.owningControl )
                        this.owningControl.AddNodeKey( this, false );
                }
            }
        }

        #endregion // Key

        #region DataKey

        /// <summary>
        /// A value associated with the node, for example the key of the data item it represents.
        /// </summary>
        [ Editor(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
          TypeConverter(typeof(PrimitiveTypeConverter)),
          LocalizedDescription("LD_UltraTreeNode_P_DataKey"),
          LocalizedCategory("LC_Data")
        ]
        public object DataKey
        {
            get
            {
                return this.dataKey;
            }
            set
            {
                this.dataKey = value;
                this.NotifyPropChange( PropertyIds.DataKey );
            }
        }

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted otherwise it returns false.</returns>
        [ EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool ShouldSerializeDataKey()
        {
            return null != this.dataKey;
        }

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
        protected void ResetDataKey()
        {
            this.dataKey = null;
            this.NotifyPropChange( PropertyIds.DataKey );
        }

        #endregion // DataKey

        #region ImageSizeResolved

        /// <summary>
        /// The Size of this node's image
        /// </summary>
        /// <value>Returns the size of this node's image.</value>
        /// <remarks>
        /// <p class="body">Returns the size of the image associated with this node.</p>
        /// </remarks>
        [ LocalizedCategory("LC_Data"),
        Browsable ( false ),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        LocalizedDescription("LD_UltraTreeNode_P_ImageSizeResolved")
        ]
        public Size ImageSizeResolved
        {
			get
			{
				//  if we don't have an image check to see if we should reserve space for it 
				// for alignment purposes.
				if ( !this.ReserveImageSpaceResolved && !this.GetImage() )
					return Size.Empty;

				if ( null != this.overrideObj && this.overrideObj.ShouldSerializeImageSize() )
					return this.overrideObj.ImageSize;

				// Use nodes override's image height and width if set
				Override nodesOverride = this.GetNodesOverride();
				if ( null != nodesOverride && nodesOverride.ShouldSerializeImageSize() )
					return nodesOverride.ImageSize;      

				// Use the imagesize from the NodeLevelOverride if set
				//
				if ( null != this.owningControl &&
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeImageSize() )
					return this.owningControl.NodeLevelOverrides[this.level].ImageSize;

				// Use the overrides imagesize on the control
				//
				if ( null != this.owningControl &&
					this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeImageSize() )
					return this.owningControl.Override.ImageSize;
				
				// return the default size of a 16X16 square when reserving image space
				//
				if ( this.ReserveImageSpaceResolved )
					return new Size( UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE );

				// No image size is set, so use the actual image.
				//            
				if ( this.GetImage() )
					return new Size( this.Image.Width, this.Image.Height );

				return Size.Empty;
			}
        }

		// Gets the node's image from the resolved appearance.
		private bool GetImage()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags propFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageVAlign;
			// GetImage has side effects: it resolves the full appearance and sets both image and
			// isImageFromImageList. HasImage and ImageSizeResolved repeat this on every read.
			this.ResolveAppearance( ref appData, ref propFlags );

			if ( null != appData.Image && this.owningControl != null  )
			{
                // A non-Image value in the appearance is taken to be an image list reference and
                // is looked up through the control's ImageList.
                if ( appData.Image is Image )
                    this.isImageFromImageList = false;
                else
                    this.isImageFromImageList = true;

                // Get the image from the appearance data using the control's image list.
                this.image = appData.GetImage( this.owningControl.ImageList );

                return ! ( null == this.image );
			}

			this.image = null;
			return false;
		}
		
		internal bool HasImage
		{
			get
			{
				return this.GetImage();
			}

		}


        #endregion // ImageSize

        #region Image

        /// <summary>
        /// The image associated with this node
        /// </summary>
        /// <value>Returns the image associated with this node.</value>
        [ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        internal Image Image
        {
            get
            {
                // The image is resolved lazily. A null result is not cached, so each read retries.
                if ( null == this.image )
                    this.GetImage();


                return this.image;
            }
        }

        #endregion // ImageSize

        #region ImageSize
        
        [ Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        internal Size ImageSize
        {
            get
            {
                return new Size( this.imageWidth, this.imageHeight );
            }
        }
        
        #endregion

        #region In Place Editing

        /// <summary>
        /// The editor used to display and edit the node's text, or null if no editor is used.
        /// </summary>
        [ Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public EmbeddableEditorBase EditorResolved
        {
            get
            {
                // With UseEditor off, no editor is used even when one is configured.
                if ( false == this.UseEditorResolved )
                    return null;

                EmbeddableEditorBase editor = null;

                // First check on the Override
                //
                if ( this.HasOverride )
                {
                    editor = this.overrideObj.EditorResolved;
                    if ( null != editor )
                        return editor;
                }

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride )
                {
                    editor = parentNodesCollectionOverride.EditorResolved;
                    if ( null != editor )
                        return editor;
                }

                if ( null == this.owningControl )
                    return null;

                // Return node level overrides if set
                if ( this.owningControl.HasNodeLevelOverride( this.level ) )
                {
                    editor = this.owningControl.NodeLevelOverrides[this.level].EditorResolved;
                    if ( null != editor )
                        return editor;
                }

                editor = this.owningControl.EditorResolved;
                if ( null != editor )
                    return editor;

                // The control's DefaultEditor is the final fallback, so a node using the editor
                // always gets one when it has a control.
                return this.owningControl.DefaultEditor;
            }
        }

        /// <summary>
        /// Indicates whether to use the editor for editing the node labels.
        /// </summary>
        /// <value>Returns whether to use the editor for editing the node labels.</value>
		/// <remarks>
		///  <para class="body">The editor that is used depends upon the following. If the <b>Editor</b> property on the node's override is set, then that's the editor used. If it's not set then the <b>Editor</b> property off the <b>ParentNodesCollections</b>'s override is used. If not set then the <b>Editor</b> property off the override off the node's NodeLevelOverrides is checked and the editor that is set on that is used. If the editor is not set then the <b>Editor</b> property off the control is checked and the editor set on that is used. If the editor is not set then the control's default editor is used. </para>
		/// </remarks>
        [ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool UseEditorResolved
        {
            get
            {
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor)
					return false;

                bool isEditorSet = false;

                // Get the UseEditor property if set on the Override
                //
                if ( null != this.overrideObj)
                {
                    if ( this.overrideObj.ShouldSerializeUseEditor() )
                    {
                        if ( this.overrideObj.UseEditor == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                    else if ( !isEditorSet )
                        isEditorSet = null != this.overrideObj.EditorResolved;
                }

                // Get the UseEditor property if set on the ParentNodesCollection's override
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride )
                {
                    if ( parentNodesCollectionOverride.ShouldSerializeUseEditor() )
                    {
                        if ( parentNodesCollectionOverride.UseEditor == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                    else if ( !isEditorSet )
                        isEditorSet = null != parentNodesCollectionOverride.EditorResolved;
                }

                if ( null == this.owningControl )
                    return false;

                // Get the UseEditor property if set on the node level override of this node's level
                //
                if ( this.owningControl.HasNodeLevelOverride( this.Level ) )
                {
                    if ( this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeUseEditor() )
                    {
                        if ( this.owningControl.NodeLevelOverrides[this.Level].UseEditor == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                    else if ( !isEditorSet )
                        isEditorSet = null != this.owningControl.NodeLevelOverrides[this.Level].EditorResolved;
                }	

                // Get the UseEditor property if set on the control's override
                //
                if ( this.owningControl.HasOverride )
                {
                    if ( this.owningControl.Override.ShouldSerializeUseEditor() )
                    {
                        if ( this.owningControl.Override.UseEditor == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                    else if ( !isEditorSet )
                        isEditorSet = null != this.owningControl.Override.EditorResolved;
                }

                // When ink editing is being done, only editors support that, so
                // always use the editor if an ink provider is present.
                //
                if ( null != this.owningControl.UIElement.GetInkProvider( ) )
                    return true;

                // If the editor is set then use the editor
                //
                return isEditorSet;
            }
        }


        #endregion // In Place Editing

        #region NodeSpacingBeforeResolved

		/// <summary>
		/// The node spacing before of the node.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int NodeSpacingBeforeResolved
		{
			get
			{
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeNodeSpacingBefore() )
                    return this.Override.NodeSpacingBefore;

                // NodeSpacingBefore on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeNodeSpacingBefore() )
                    return parentNodesCollectionOverride.NodeSpacingBefore;

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeNodeSpacingBefore() )
						return this.owningControl.NodeLevelOverrides[this.Level].NodeSpacingBefore;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingBefore() )
						return this.owningControl.Override.NodeSpacingBefore;
				}

				return 0;
			}
		}
		#endregion // NodeSpacingBeforeResolved

		#region NodeSpacingAfterResolved

		/// <summary>
		/// The node spacing after of the node.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int NodeSpacingAfterResolved
		{
			get
			{
                // The spacing after is bumped by one whenever before + height + after is odd, so
                // every node advances the running top by an even amount. For example, before 0 +
                // height 17 + after 2 = 19, so after becomes 3. ItemHeightResolvedWithSpacing
                // applies the same parity rule to the total.
                int nodeSpacingAfterResolved = this.NodeSpacingAfterResolvedRaw;

                // Adjust the spacing after so that the node top positions fall on odd units so that
                // the ConnectingLines are rendered properly.
                int totalHeight = this.NodeSpacingBeforeResolved + 
                                 this.ItemHeightResolved + 
                                 nodeSpacingAfterResolved;

                if ( totalHeight % 2 > 0 )
                    nodeSpacingAfterResolved += 1;

                return nodeSpacingAfterResolved;
			}
        }
        #endregion // NodeSpacingAfterResolved

        #region MaxLabelHeightResolved

        /// <summary>
		/// The maximum label height of the node.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int MaxLabelHeightResolved
		{
			get
			{
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeMaxLabelHeight() )
                    return this.Override.MaxLabelHeight;

                // MaxLabelHeight on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeMaxLabelHeight() )
                    return parentNodesCollectionOverride.MaxLabelHeight;

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeMaxLabelHeight() )
						return this.owningControl.NodeLevelOverrides[this.Level].MaxLabelHeight;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelHeight() )
						return this.owningControl.Override.MaxLabelHeight;
				}

				return 0;
			}
		}
		#endregion // MaxLabelHeightResolved

		#region MaxLabelWidthResolved

		/// <summary>
		/// The maximum label width of the node.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int MaxLabelWidthResolved
		{
			get
			{
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeMaxLabelWidth() )
                    return this.Override.MaxLabelWidth;

                // MaxLabelWidth on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeMaxLabelWidth() )
                    return parentNodesCollectionOverride.MaxLabelWidth;

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeMaxLabelWidth() )
						return this.owningControl.NodeLevelOverrides[this.Level].MaxLabelWidth;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelWidth() )
						return this.owningControl.Override.MaxLabelWidth;
				}

				return 0;
			}
		}
		#endregion // MaxLabelWidthResolved

		#region MultilineResolved

		/// <summary>
		/// Indicates whether the text of the node can be wrapped.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool MultilineResolved
		{
			get
			{
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeMultiline() )
                {
                    if ( this.Override.Multiline != DefaultableBoolean.True )
                        return false;
                    else
                        return true;
                }

                // Multiline on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeMultiline() )
                {
                    if ( parentNodesCollectionOverride.Multiline != DefaultableBoolean.True )
                        return false;
                    else
                        return true;
                }

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeMultiline() )
					{
						if ( this.owningControl.NodeLevelOverrides[this.Level].Multiline != DefaultableBoolean.True )
							return false;
						else
							return true;
					}

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMultiline() )
					{
						if ( this.owningControl.Override.Multiline != DefaultableBoolean.True )
							return false;
						else
							return true;
					}
				}

				return false;
			}
		}
		#endregion // MultilineResolved

		#region ShowEditorButtonsResolved

		/// <summary>
		/// Indicates when the button associated with the editor in the node should be displayed.
		/// </summary>
		[ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ShowEditorButtons ShowEditorButtonsResolved
		{
			get
			{
                // Return that if set on the Override
                if ( this.HasOverride && this.Override.ShouldSerializeShowEditorButtons() )
                    return this.Override.ShowEditorButtons;

                // ShowEditorButtons on the parent nodes collection node takes precedence next
                //
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeShowEditorButtons() )
                    return parentNodesCollectionOverride.ShowEditorButtons;

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeShowEditorButtons() )
						return this.owningControl.NodeLevelOverrides[this.Level].ShowEditorButtons;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeShowEditorButtons() )
						return this.owningControl.Override.ShowEditorButtons;
				}

				return ShowEditorButtons.LabelEditOnly;
			}
		}

		internal bool ShowEditorButtonsNow
		{
			get
			{
				// Buttons show in the states the resolved setting allows, and always while
				// editing. The default LabelEditOnly therefore shows them only in edit mode.
				switch ( this.ShowEditorButtonsResolved )
				{
					case ShowEditorButtons.Active:
						if ( this.IsActive )
							return true;
						break;
					case ShowEditorButtons.ActiveAndHotTracked:
						if ( this.IsActive || this.IsHotTracking )
							return true;
						break;
					case ShowEditorButtons.HotTracked:
						if ( this.IsHotTracking )
							return true;
						break;
					case ShowEditorButtons.Always:
						return true;
				}

				return this.IsEditing;
			}
		}

		#endregion // ShowEditorButtonsResolved
		
		#region MultilineCached
		
		internal bool MultilineCached
		{
			get
			{
				return this.multilineCached;
			}
		}

		#endregion // MultilineCached

		#region TextToRender
		
		internal string TextToRender
		{
			get
			{
				string text = this.Text;

				// Multiline nodes render the whole text, and the single-line cache is not used for
				// them.
				if ( this.multilineCached )
					return text;

                if ( null == this.singleLineText )
                {
                    // Only the text before the first line break is rendered in single-line mode. A
                    // CR just before the LF is dropped too, so "a\r\nb" renders as "a". The result
                    // is cached until Text is set again.
                    int i = text.IndexOf( '\n' );

                    if ( i >= 0 )
                    {
                        if ( i > 0 && '\r' == text[ i - 1 ] )
                            i--;

                        this.singleLineText = text.Substring( 0, i );
                    }
                    else
                    {
						this.singleLineText = text;
                    }
                }

				return this.singleLineText;
			}
		}
		#endregion // TextToRender

        internal bool ShowTooltipIfNeeded( )
        {
            if ( null == this.owningControl )
                return false;

            // Don't show the node text tooltip if the active node is being edited.
            //
            if ( null != this.owningControl.ActiveNode && this.owningControl.ActiveNode.IsEditing )
                return false;

			TreeNodeUIElement nodeElem = this.UIElement;
			if ( null == nodeElem )
				return false;

			// The text element is tried first, then an editor element. Without either there is
			// nothing to compare against.
			UIElement textElem = nodeElem.GetDescendant( typeof( NodeTextUIElement ) );
            if ( null == textElem )
                textElem = nodeElem.GetDescendant( typeof( EmbeddableUIElementBase ) );
            if ( null == textElem )
                return false;

            Rectangle textElemRect = textElem.Rect;

            int maxWidth = 0;

            Size unconstrainedTextSize = this.UnconstrainedTextSize;
            // For multiline text the shown rectangle is enlarged to the constrained size. The full
            // unconstrained size is used instead when no maximum width applies or the text would
            // fit inside it.
            if ( this.multilineCached )
            {
                // Take into account the height of the multi-line text.
                //
				maxWidth = this.MaxLabelWidthResolved;
                textElemRect.Height = Math.Max( this.constrainedTextSize.Height, textElemRect.Height );
                textElemRect.Width = Math.Max( this.constrainedTextSize.Width, textElemRect.Width );

                if ( 0 == maxWidth || maxWidth >= unconstrainedTextSize.Width )
                    textElemRect.Size = unconstrainedTextSize;
            }
            else
            {
                // Use the unconstrained text size instead of the text rectangle's height and width.
                //
                textElemRect.Size = unconstrainedTextSize;
            }

			// If the whole text is fully visible, then it's unnecessary to display the tooltip.
			//
            if ( this.singleLineText == null || object.ReferenceEquals( this.singleLineText, this.text ) )
            {
                Rectangle viewableArea = this.owningControl.ViewableArea;
                if ( viewableArea.Contains( textElemRect ) )
                {
                    if ( textElem.Rect.Contains( textElemRect ) )
                        return false;
                }
            }			

            Point pt = textElemRect.Location;
            pt = this.owningControl.PointToScreen( pt );

            if ( textElem is NodeTextUIElement )
            {
                // The screen point is nudged up and left so the tip's text lines up with the node
                // text underneath it.
                pt.Offset( -2, -1 );

                this.owningControl.ToolTip.ToolTipText = this.Text;
                this.owningControl.ShowingTipForNode = this;

                // Use the version of the show method that takes a max width when needed.
                //
                if ( 0 == maxWidth )
                {
                    this.owningControl.ToolTip.Show( pt );
                }
                else
                {
                    Rectangle rect = this.owningControl.RectangleToScreen( new Rectangle( textElemRect.Location,
                        this.constrainedTextSize ) );
                
                    this.owningControl.toolTip.Show( rect, maxWidth, true, true, true,
                        Rectangle.Empty, false, false );
                }

                return true;
            }

            EmbeddableEditorBase editor = this.EditorResolved;
			// A descendant that is not a NodeTextUIElement is an embeddable editor element.
			// Without a resolved editor no tip can be drawn for it.
			if ( null == editor )
				return false;

			textElemRect = textElem.Rect;

			this.owningControl.ShowingTipForNode = this;

            this.owningControl.ToolTip.Show( new Rectangle(pt, Size.Empty ), 
                true, true, true, Rectangle.Empty, false, false,
                editor, this.owningControl.EditorOwner, this.owningControl.ToolTip,
                false, maxWidth );

            return true;
        }

        private Size UnconstrainedTextSize
        {
            get
            {
                // The unconstrained size is computed once and then cached. An empty Size marks it
                // as not computed yet.
                if ( this.unconstrainedTextSize.IsEmpty )
                {
                    // The cached Graphics is borrowed and must be returned with
                    // ReleaseCachedGraphics once measuring is done.
                    Graphics gr = DrawUtility.GetCachedGraphics( owningControl );

                    AppearanceData appData = new AppearanceData( );
                    AppearancePropFlags requestedProps = (AppearancePropFlags)65011720L;
                    // While editing, the label-edit appearance supplies the font, so the measured
                    // size matches what the editor shows.
                    if ( this.IsEditing )
                        this.ResolveLabelEditAppearance( ref appData, ref requestedProps );
                    else
                        this.ResolveAppearance( ref appData, ref requestedProps );

                    Font useFont = this.owningControl.Font;
                    Font font = null;
                    if ( appData.HasFontData )
                    {
                        // A font created from the appearance is owned here and disposed after
                        // measuring. The control's own font is never disposed.
                        font = appData.CreateFont( useFont );
                        if ( null != font )
                            useFont = font;
                    }

                    // Measuring with constrained false and limits of 0 gives the full text size,
                    // which is compared against the shown rectangle to decide whether a tooltip is
                    // needed.
                    this.unconstrainedTextSize = this.CalculateLabelSize( gr, useFont, this.Text, true, false, 0, 0, false );

                    if ( null != font )
                        font.Dispose();

                    DrawUtility.ReleaseCachedGraphics( gr );
                }

                return this.unconstrainedTextSize;
            }
        }

        #region AllowCopyResolved
        /// <summary>
        /// Gets a value indicating whether copy operation is allowed on the node.
        /// </summary>
        [ LocalizedCategory("LC_Behavior"),
          Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCopyResolved")
        ]
        public bool AllowCopyResolved
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy() )
                {
                    if ( this.overrideObj.AllowCopy == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeAllowCopy() )
                {
                    if ( parentNodesCollectionOverride.AllowCopy == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                if ( null != this.owningControl )
                {
                    // Return node level overrides if set
                    if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeAllowCopy() )
                    {
                        if ( this.owningControl.NodeLevelOverrides[this.Level].AllowCopy == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                }

                return null != this.owningControl && this.owningControl.AllowCopyResolved;
            }
        }

        #endregion // AllowCopyResolved

        #region AllowCutResolved

        /// <summary>
        /// Gets a value indicating whether cut operation is allowed on the node.
        /// </summary>
        [ LocalizedCategory("LC_Behavior"),
          Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCutResolved")
        ]
        public bool AllowCutResolved
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowCut() )
                {
                    if ( this.overrideObj.AllowCut == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeAllowCut() )
                {
                    if ( parentNodesCollectionOverride.AllowCut == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                if ( null != this.owningControl )
                {
                    // Return node level overrides if set
                    if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeAllowCut() )
                    {
                        if ( this.owningControl.NodeLevelOverrides[this.Level].AllowCut == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                }

                return null != this.owningControl && this.owningControl.AllowCutResolved;
            }
        }

        #endregion // AllowCutResolved

        #region AllowPasteResolved

        /// <summary>
        /// Gets a value indicating whether paste operation is allowed on the node.
        /// </summary>
        [ LocalizedCategory("LC_Behavior"),
          Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowPasteResolved")
        ]
        public bool AllowPasteResolved
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste() )
                {
                    if ( this.overrideObj.AllowPaste == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeAllowPaste() )
                {
                    if ( parentNodesCollectionOverride.AllowPaste == DefaultableBoolean.True )
                        return true;
                    else
                        return false;
                }

                if ( null != this.owningControl )
                {
                    // Return node level overrides if set
                    if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeAllowPaste() )
                    {
                        if ( this.owningControl.NodeLevelOverrides[this.Level].AllowPaste == DefaultableBoolean.True )
                            return true;
                        else
                            return false;
                    }
                }

                return null != this.owningControl && this.owningControl.AllowPasteResolved;
            }
        }

        #endregion // AllowPasteResolved

        #region EditorContext

        // Context information associated with the node's editor.
        // 
        internal object EditorContext
        {
            get
            {
                return this.editorContext;
            }
            set
            {
                this.editorContext = value;
            }
        }

        #endregion // EditorContext

        #region HasNodes

        /// <summary>
        /// Indicates whether this node has sub nodes.
        /// </summary>
        [ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasNodes
        {
            get
            {
                return null != this.nodes && this.nodes.Count > 0;
            }
        }

        #endregion // HasNodes

        #region HasVisibleNodes

        /// <summary>
        /// Indicates whether this node has any visible sub nodes.
        /// </summary>
        [ Browsable ( false ),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasVisibleNodes
        {
            get
            {
                if ( !this.HasNodes )
                    return false;

                UltraTreeNode node;
                NodeEnumerator e = this.nodes.GetEnumerator();
                while ( e.MoveNext() )
                {
                    node = e.Current;

                    if ( node.VisibleResolved )
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion // HasVisibleNodes

        #region HasNodesCollectionBeenCreated

        internal bool HasNodesCollectionBeenCreated
        {
            get
            {
                return null != this.nodes;
            }
        }

        #endregion // HasNodesCollectionBeenCreated

        #region ItemHeightResolvedWithSpacing

        internal int ItemHeightResolvedWithSpacing
        {
            get
            {
                // This uses the raw spacing after and then rounds the odd total up by one. That
                // gives the same result as ItemHeightResolved + NodeSpacingBeforeResolved +
                // NodeSpacingAfterResolved. For example, 17 + 0 + 2 = 19 becomes 20.
                int itemHeightResolvedWithSpacing = this.ItemHeightResolved 
                                                    + this.NodeSpacingAfterResolvedRaw
                                                    + this.NodeSpacingBeforeResolved;

                // Adjust the spacing after so that the node top positions fall on odd units so that
                // the ConnectingLines are rendered properly.
                //
                if ( itemHeightResolvedWithSpacing % 2 > 0 )
                    itemHeightResolvedWithSpacing += 1;

                return itemHeightResolvedWithSpacing;
            }
        }

        #endregion // ItemHeightResolvedWithSpacing

        #region NodeSpacingAfterResolvedRaw

        internal int NodeSpacingAfterResolvedRaw
        {
            get
            {
                // Return that if set on the Override
                if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeSpacingAfter() )
                    return this.Override.NodeSpacingAfter;

                // NodeSpacingAfter on the parent nodes collection node takes precedence next
                Override parentNodesCollectionOverride = this.GetNodesOverride();
                if ( null != parentNodesCollectionOverride && parentNodesCollectionOverride.ShouldSerializeNodeSpacingAfter() )
                    return parentNodesCollectionOverride.NodeSpacingAfter;

				// Return node level overrides if set
				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.Level ) && this.owningControl.NodeLevelOverrides[this.Level].ShouldSerializeNodeSpacingAfter() )
						return this.owningControl.NodeLevelOverrides[this.Level].NodeSpacingAfter;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingAfter() )
						return this.owningControl.Override.NodeSpacingAfter;
				}

				return 0;
			}
		}

        #endregion // NodeSpacingAfterResolvedRaw

        #region VisibleResolved

        internal bool VisibleResolved
        {
            get
            {
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
                    return true;

                return this.visible;
            }
        }

        #endregion // VisibleResolved

        #region VerticalPositionVersion

        internal uint VerticalPositionVersion
        {
            get
            {
                return this.verticalPositionVersion;
            }
            set
            {
                this.verticalPositionVersion = value;
            }
        }

        #endregion // VerticalPositionVersion

        #region VisibleIndex

        internal int VisibleIndex
        {
            get
            {
                // Reading VisibleIndex rebuilds the visible node list first when it is marked
                // dirty. Any property that reads VisibleIndex can therefore trigger a full
                // reinitialize.
                if ( null != this.owningControl && this.owningControl.VisibleNodesManager.IsDirty )
                    this.owningControl.VisibleNodesManager.Reinitialize();

                return this.visibleIndex;
            }
            set
            {
                // A changed visible index makes the cached top meaningless, so it is cleared here
                // to force OverallTop to recompute.
                this.visibleIndex = value;
                this.cachedOverallTop = -1;
            }
        }

        #endregion // VisibleIndex

        #region UIElement

        /// <summary>
        /// The UI element that displays the node, or null if the node is not displayed.
        /// </summary>
        [ Browsable ( false ),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public TreeNodeUIElement UIElement
        {
            get
            {
                if ( null == this.owningControl || null == this.owningControl.UIElement )
                    return null;

                return this.owningControl.UIElement.GetDescendant( typeof( TreeNodeUIElement ), this ) as TreeNodeUIElement;
            }
        }

        #endregion // UIElement

        #region BringIntoViewHelper

        internal void BringIntoViewHelper( bool includeChildNodes )
        {
            this.BringIntoViewHelper( includeChildNodes, true );
        }

        internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal )
        {
            // A hidden node is never scrolled into view. The loop also stops without scrolling if
            // any ancestor is hidden, so hidden branches are not expanded.
            if ( null == this.owningControl || !this.VisibleResolved )
                return;

            // Make sure all ancestors are expanded to make this node visible
            //
            UltraTreeNode node;            
            for ( node = this.parent; null != node; node = node.Parent )
            {
                // Only expand ancestors if they are visible.
                //
                if ( ! node.VisibleResolved )
                    return;

                // Ancestors are expanded from the nearest parent outward. Each expand fires the
                // Before and After events and may be cancelled, in which case the node can stay
                // out of view.
                node.Expanded = true;
            }

            if ( includeChildNodes )
                this.Expanded = true;

            // The child elements are rebuilt before positions are read, so Bounds reflects the
            // expansion done just above.
            this.owningControl.UIElement.VerifyChildElements( true );

            // The deepest descendant node will be the last visible node that we need
            // to take into account when we bring this node into view including its child nodes.
            //
            UltraTreeNode lastLevelNode = null;
            if ( includeChildNodes && this.HasNodes )
                lastLevelNode = this.nodes.LastVisibleNode;

            // If we don't include child nodes then all we need to check is the node's height.
            //
            int height = this.ItemHeightResolvedWithSpacing;
            int rightExtent = 0;

            if ( null != lastLevelNode )
                height += this.CalcAllDescendantsHeight( ref rightExtent );

            Rectangle viewableArea = this.owningControl.ViewableArea;
            UltraTreeNode newTopNode = null;
            Rectangle nodeRect = this.Bounds;
            Rectangle tempRect = nodeRect;
            int calcTop = 0;

            // A node, or a node plus its descendants, that is taller than the viewable area is put
            // at the top. Its own start is shown, not its end.
            if ( height >= viewableArea.Height )
            {
                // height totaling more than the control's height will fill up the
                // entire visible portion of the node
                newTopNode = this;
            }
            else
            {
                // if the node (or last descendant node) is below the bottom, then we must bring it into view.
                if ( tempRect.Top + height > viewableArea.Bottom )
                {
                    // calcTop is how far the block sticks out below the area. For example, top 250
                    // + height 80 - bottom 300 = 30 pixels must scroll off.
                    calcTop = tempRect.Top + height - viewableArea.Bottom;
                }
                else
                {
                    if ( tempRect.Top < viewableArea.Top )
                        newTopNode = this;
                }

                if ( calcTop > 0 )
                {
                    UltraTreeNode node2;
					int visibleNodesCount = this.owningControl.VisibleNodesArray.Count;
                    int startIndex        = Math.Max( 0, this.owningControl.TopNode.VisibleIndex );

                    for ( int i = startIndex; i < visibleNodesCount; i++ )
                    {                        
                        node2 = this.owningControl.VisibleNodesArray[i] as UltraTreeNode;
						tempRect = node2.Bounds;
						// The first node whose spaced top is at least calcTop below the area's top
						// becomes the new top. Scrolling to it moves the whole block into view.
						if ( ( ( tempRect.Top + node2.NodeSpacingBeforeResolved ) - viewableArea.Top ) >= calcTop )
						{
							newTopNode  = node2;
							break;
						}
                        else
                        {
                            // if we reach a node that's spanning the view and we couldn't find
                            // the optimal node for top, then let's fall back to using our node.
                            if ( node2 == this || tempRect.Bottom > viewableArea.Bottom )
                                break;
                        }
                    }

                    // fall back to this node if no top node was found.
                    if ( null == newTopNode )
                        newTopNode = this;
                }
            }

            // If the top node has changed, then make it the current topnode.  
            if ( null != newTopNode )
            {
                this.owningControl.TopNode = newTopNode;
            }

            //
            // Take care of horizontal scrolling
            //
            if ( includeHorizontal )
            {
                int requiredMoveRight = 0;
                int right = null != lastLevelNode ? rightExtent : nodeRect.Right;
                int hScrollPos = this.owningControl.ScrollbarControl.HScrollPosition;

                if ( nodeRect.Left < viewableArea.Left )
                {
                    // A negative move scrolls left so that the node's left edge is visible.
                    requiredMoveRight = nodeRect.Left - viewableArea.Left;
                }
                else if ( right > viewableArea.Right )
                {
                    requiredMoveRight = right - viewableArea.Right;

                    // Don't scroll to the right past the indent of the node.
                    //
                    int nodesHorizontalIndent = this.OverallLeft;
                    // A rightward scroll is capped so that the node's indent does not scroll past
                    // the left edge.
                    if ( requiredMoveRight > nodesHorizontalIndent )
                        requiredMoveRight = nodesHorizontalIndent - hScrollPos;
                }

                if ( 0 != requiredMoveRight )
                {
                    // Root-level nodes always reset the horizontal scroll to 0 instead of
                    // scrolling by the computed amount.
                    if ( 0 == this.Level )
                    {
                        // If this node is at root level then reset the hscroll to 0.
                        if ( 0 != requiredMoveRight )
                            this.owningControl.ScrollbarControl.HScrollPosition = 0;
                    }
                    else
                    {
                        if ( requiredMoveRight > 0 )
                        {
                            // Limit hScrollPos to the hScrollbars maximum value & scroll right using that value.
                            //
                            int _newHScrollPos = Math.Min( this.owningControl.ScrollbarControl.HorizontalScroll.Maximum, 
                                hScrollPos + requiredMoveRight );
                            this.owningControl.ScrollbarControl.HScrollPosition = _newHScrollPos;
                        }
                        else if ( requiredMoveRight < 0 )
                        {
                            // Limit hScrollPos to the hScrollbars Minimum value & scroll left using that value.
                            //
                            int _newHScrollPos = Math.Max( this.owningControl.ScrollbarControl.HorizontalScroll.Minimum, 
                                hScrollPos + requiredMoveRight );
                            this.owningControl.ScrollbarControl.HScrollPosition = _newHScrollPos;
                        }
                    }
                }
            }

            // The element tree is dirtied and the control updated synchronously so the new
            // position is painted before the method returns.
            this.owningControl.UIElement.DirtyChildElements( true );
            this.owningControl.Update( );
        }

        /// <summary>
        /// Adds the spaced heights of all visible descendants, recursing only into expanded ones.
        /// rightExtent ends as the right edge of the last collapsed or leaf node visited, not the
        /// widest one.
        /// </summary>
        private int CalcAllDescendantsHeight( ref int rightExtent )
        {
            int retVal = 0;

            if ( this.HasNodes )
            {
                UltraTreeNode n;
                NodeEnumerator e2 = this.nodes.GetEnumerator();
                while ( e2.MoveNext() )
                {
                    n = e2.Current;
                    if ( n.VisibleResolved )
                    {
                        retVal += n.ItemHeightResolvedWithSpacing;

                        if ( n.expanded )
                            retVal += n.CalcAllDescendantsHeight( ref rightExtent );
                        else
                            rightExtent = n.Bounds.Right;
                    }
                }
            }
            else
            {
                rightExtent = this.Bounds.Right;
            }

            return retVal;
        }
        #endregion // BringIntoViewHelper

        #region RefreshMetrics
        /// <summary>
        /// Resets this node's metrics so that they will be recalculated on next paint.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void RefreshMetrics( )
		{
			this.metricsVersion = 0;

            if ( null != this.owningControl && null != this.owningControl.UIElement )
                this.owningControl.UIElement.DirtyChildElements( true );
        }
        #endregion // RefreshMetrics

		#region ResetControl
		internal void ResetControl()
		{	
			// Clears the control on the whole subtree. When no children exist but the collection
			// was created, only the collection is reset, so no empty collections are built on the
			// way down.
			if ( this.HasNodes )
			{
                UltraTreeNode node;
                NodeEnumerator e = this.Nodes.GetEnumerator();
                while ( e.MoveNext() )
                {
                    node = e.Current;
					node.ResetControl();
				}
			}
			// This will make sure we don't inadvertently create the whole 
			// hierarchy of nodeCollections below this collection.
			else if ( this.HasNodesCollectionBeenCreated )
				this.Nodes.ResetControl();

			this.owningControl = null;
		}
		internal void ResetParent()
		{
			if ( this.HasNodes )
			{
                UltraTreeNode node;
                NodeEnumerator e = this.Nodes.GetEnumerator();
                while ( e.MoveNext() )
                {
                    node = e.Current;
					node.ResetParent();
				}
			}

			this.parent = null;
		}
		#endregion // ResetControl
		
		#region AccessibilityObject
		/// <summary>
		/// Represents node accessibility.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get 
			{
				if(this.accessibilityObject == null)
				{
					UltraTree owner = this.Control;
					if ( null != owner )
						this.accessibilityObject = owner.CreateNodeAccessibilityInstance( this );
				}

				return this.accessibilityObject;
			}
		}
		#endregion //AccessibilityObject

		#region EditorAccessibilityObject

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				// The editor's accessible object is created once, only when an editor is in use,
				// and reused after that.
				if ( this.UseEditorResolved && null != this.EditorResolved
					&& null == this.editorAccessibilityObject )
				{
					this.editorAccessibilityObject =
						this.EditorResolved.CreateAccessibilityInstance( this.AccessibilityObject, 
						this.Control.EditorOwner, this );
				}

				return this.editorAccessibilityObject;
			}
		}

		#endregion // EditorAccessibilityObject

        #region UltraTreeNodeTypeConverter Class

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Class to handle conversion of UltraTreeNode
        /// </summary>
        /// -----------------------------------------------------------------------------
        public sealed class UltraTreeNodeTypeConverter : TypeConverter
        {            
            /// -----------------------------------------------------------------------------
            /// <summary>
            /// Determines if conversion is possible
            /// </summary>
            /// <param name="context">ITypeDesciptorContext which provides the context for
            /// this conversion.</param>
            /// <param name="destinationType">Destination type</param>
            /// <returns>True if conversion is possible</returns>
            /// -----------------------------------------------------------------------------
            public override bool CanConvertTo(ITypeDescriptorContext context, Type
                destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }
            
            /// -----------------------------------------------------------------------------
            /// <summary>
            /// Converts to another type
            /// </summary>
            /// <param name="context">ITypeDesciptorContext which provides the context for
            /// this conversion.</param>
            /// <param name="culture">Culture</param>
            /// <param name="value">Value to be converted</param>
            /// <param name="destinationType">Destination type</param>
            /// <returns>Converted value</returns>
            /// -----------------------------------------------------------------------------
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
                object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_17"));
                
                if (destinationType == typeof(InstanceDescriptor) && value is UltraTreeNode)
                {
                    Type tnodeType = value.GetType();
                    ConstructorInfo ctor = null;
                
                    Type[] ctorTypes = new Type[]
                                               {
                                               };
                
                    // Designer code is generated with the node's parameterless constructor. If the
                    // runtime type has none, the base conversion is used.
                    ctor = tnodeType.GetConstructor(ctorTypes);
                
                    if (null != ctor)
                    {
                        object[] ctorParams = new object[]
                                                  {
                                                  };
                        return new InstanceDescriptor(ctor, ctorParams, false);
                    }
                }
                
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion UltraTreeNodeTypeConverter Class

        #region NodeAccessibleObject
		/// <summary>
		/// Provides the UltraNode with additional accessibility members
		/// </summary>
		/// <remarks>
		/// <para>
		/// This class enhances the default <see cref="AccessibleObject"/> class by exposing 
		/// additional members for use in navigation and interoperation between Microsoft Active Accessibility
		/// and the affected object.
		/// </para>
		/// </remarks>
		public class NodeAccessibleObject : AccessibleObjectWrapper
		{
			private	UltraTreeNode node;

			/// <summary>
			/// Constructs a new node accessible object
			/// </summary>
			/// <param name="node">Node instance</param>
			/// <remarks>
			/// <p class="body">Node accessibility object provides Microsoft Active Accessibility client applications with
			/// information about the node. Using the node accessibility object, client applications
			/// can discover the role of the node, the current node state, what children are associated
			/// with the node control, as well as the keyboard shortcuts and on-line Help topic associated with the node control.</p>
			/// </remarks>
			public NodeAccessibleObject( UltraTreeNode node )
			{
                if ( null == node )
                    throw new ArgumentNullException( "node" );

                this.node				= node;
			}

			/// <summary>
			/// Gets the object's onscreen bounds
			/// </summary>
			/// <value>Object's onscreen bounds</value>
			/// <remarks>
			/// <p class="body">The <b>Bounds</b> property represents the object's location on the screen.</p>
			/// </remarks>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = node.UIElement;

					if ( element == null )
						return Rectangle.Empty;
				
					Control control = element.Control;

					if ( control == null )
						return Rectangle.Empty;

					return control.RectangleToScreen( element.ClipRect );
				}
			}

			/// <summary>
			/// Gets the object's current default action
			/// </summary>
			/// <value>Object's default action</value>
			/// <remarks>
			/// <p class="body">The <b>DefaultAction</b> describes the action performed by <see cref="DoDefaultAction"/>.</p>
			/// </remarks>
			public override string DefaultAction
			{
				get
				{
					// The expand and collapse default action applies only to nodes with more than
					// one child.
					if(node.HasNodes && node.Nodes.Count>1)
					{
						return node.Expanded?
							SR.GetString("DefaultAction_Collapse"):
							SR.GetString("DefaultAction_Expand");
					}

					return null;
				}
			}
        
			/// <summary>
			/// Gets a description of the object's visual appearance to the user
			/// </summary>
			/// <value>Object's description of the visual appearance</value>
			/// <remarks>
			/// <p class="body">The <b>Description</b> property provides a description of the visual
			/// appearance of the specified UI element. This implementation returns null.</p>
			/// </remarks>
			public override string Description
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Performs the default action associated with the node item.
			/// </summary>
			/// <remarks>
			/// <p class="body">The <b>DoDefaultAction</b> toggles the expansion state of the node.</p>
			/// </remarks>
			public override void DoDefaultAction()
			{
				if(node.HasNodes && node.Nodes.Count>1)
					node.Expanded=!node.Expanded;
			}

			/// <summary>
			/// Returns the child AccessibleObject associated with the node item.
			/// </summary>
			/// <param name="index">Zero-based index of the child to be retrieved</param>
			/// <returns>An AccessibleObject that represents the child at the 
			/// specified index location</returns>
			/// <remarks>
			/// <p class="body">The <b>GetChild</b> method returns the accessibility object of the
			/// editor while the active node is being edited.</p>
			/// </remarks>
			public override AccessibleObject GetChild( int index )
			{
                if (index == 0 && node.IsActive && node.IsEditing)
                    return node.EditorAccessibilityObject;

                return null;
			}

			/// <summary>
			/// Returns the number of child UI elements associated with the node.
			/// </summary>
			/// <returns>Count of the total number of child objects that belong to 
			/// the node</returns>
			public override int GetChildCount()
			{
			    return 0;
			}

			/// <summary>
			/// Gets the object that currently has the keyboard focus
			/// </summary>
			/// <returns>The AccessibleObject that represents the object with the keyboard focus</returns>
			public override AccessibleObject GetFocused()
			{
				// A focused editor's object is returned while editing, and this node otherwise.
				// Nothing is returned unless the node's state includes Focused.
				if ( ( State & AccessibleStates.Focused ) != AccessibleStates.Focused )
					return null;
				
				if(node.IsEditing && node.EditorAccessibilityObject!=null)
				{
					AccessibleObject	focused=node.EditorAccessibilityObject.GetFocused();
					if(focused!=null)
						return focused;
				}
				
				return AccessibleObject;
			}

			/// <summary>
			/// Gets the control associated with this accessible object instance
			/// </summary>
			/// <returns>UltraTree instance</returns>
			protected override Control GetMarshallingControl()
			{
				return node.Control;
			}

			/// <summary>
			/// Gets the currently selected child
			/// </summary>
			/// <returns>The AccessibleObject that represents the selection</returns>
			public override AccessibleObject GetSelected()
			{
				if(node.IsEditing && node.EditorAccessibilityObject!=null)
				{
					AccessibleObject	selected=node.EditorAccessibilityObject.GetSelected();
					if(selected!=null)
						return selected;
				}
				
				if ( ( State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return AccessibleObject; 
			}

			/// <summary>
			/// Gets the object's help description
			/// </summary>
			/// <value>The help description for the object</value>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Returns the child AccessibleObject that is at the location specified
			/// </summary>
			/// <param name="x">Horizontal screen coordinate.</param>
			/// <param name="y">Vertical screen coordinate.</param>
			/// <returns>An AccessibleObject identifying the child at the specified point</returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest( x, y );
			}

			/// <summary>
			/// Gets or sets the name of the node object.
			/// </summary>
			/// <value>Object's name</value>
			/// <remarks>
			/// <p class="body">The <b>Name</b> is typically used by accessibility client applications as a 
			/// reference when speaking or communicating with the user.</p>
			/// </remarks>
			public override string Name
			{
				get
				{
					// Use the Name if it was already set
					string name = base.Name;
					if ( null != name && name.Length > 0 )
						return name;

					EmbeddableEditorBase editor = this.node.EditorResolved;
					// With an editor, the name is the editor's display text for the value rather
					// than the raw Text.
					if ( null == editor || null == this.node.owningControl )
						return this.node.Text;

					return editor.DataValueToText( node.Text
						, this.node.owningControl.EditorOwner
						, this.node );
				}

				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another user interface element and retrieves the object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values</param>
			/// <returns>An AccessibleObject that represents the object.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir)
			{
				UltraTreeNode       return_node = null;

				switch ( navdir ) 
				{
					case AccessibleNavigation.FirstChild:
						// return the first visible child node
						if (node.Nodes.Count > 0 && node.Expanded )
						{
							return_node = node.Nodes[0];
							if (!return_node.Visible)
								return_node = this.GetVisibleSibling(return_node, NodePosition.Next);
						}
						break;

					case AccessibleNavigation.LastChild:
						// return the last visible child node
						if (node.Nodes.Count > 0 && node.Expanded )
						{
							return_node = node.Nodes[node.Nodes.Count-1];
							if (!return_node.Visible)
								return_node = this.GetVisibleSibling(return_node, NodePosition.Previous);
						}
						break;

					case AccessibleNavigation.Down:
						// return the next visible sibling node
						return_node = this.GetVisibleSibling(node, NodePosition.Next);
						break;

					case AccessibleNavigation.Up:
						// return the previous visible sibling node
						return_node = this.GetVisibleSibling(node, NodePosition.Previous);
						break;

					case AccessibleNavigation.Next:
						// get the visible node below the current node
						return_node = node.GetNextVisibleNode(false);
						break;

					case AccessibleNavigation.Previous:
						// get the visible node above the current node
						return_node = node.GetPrevVisibleNode(false);
						break;

					case AccessibleNavigation.Right:
						// return the first visible child node
						if (node.Expanded && node.Nodes.Count > 0)
						{
							return_node = node.Nodes[0];
							if (!return_node.Visible)
								return_node = GetVisibleSibling(node, NodePosition.Next);
						}
						break;

					case AccessibleNavigation.Left:
						// Return the parent
						return_node = node.Parent;
						break;

					default:
						break;
				}

				if (return_node != null)
					return return_node.AccessibilityObject;
				else
					return null;
			}

			/// <summary>
			/// Gets the node parent container object
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
				    return node.Control.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{ 
					switch(node.NodeStyleResolved)
					{
						case(NodeStyle.CheckBox):
						case(NodeStyle.CheckBoxTriState):
							return AccessibleRole.CheckButton;
						case(NodeStyle.OptionButton):
							return AccessibleRole.RadioButton;
						default:
							return AccessibleRole.OutlineItem;
					}
				}
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values.</param>
			/// <remarks>
			/// <p class="body">The <b>Select</b> method modifies the selection or moves the keyboard focus of 
			/// the current instance.</p>
			/// </remarks>
			public override void Select(AccessibleSelection flags)
			{
				if(!node.Enabled)
					return;
				
				// Flags are applied in order: remove, take, add or extend, then focus. Disabled
				// nodes ignore every selection request.
				if((AccessibleSelection.RemoveSelection & flags)==AccessibleSelection.RemoveSelection)
					node.Selected=false;

				if((AccessibleSelection.TakeSelection & flags)==AccessibleSelection.TakeSelection)
					node.Control.SelectNode(node, false, false);

				if((AccessibleSelection.AddSelection & flags)==AccessibleSelection.AddSelection
					||(AccessibleSelection.ExtendSelection & flags)==AccessibleSelection.ExtendSelection)
					node.Control.SelectNode(node, 
						(AccessibleSelection.ExtendSelection & flags)==AccessibleSelection.ExtendSelection, 
						(AccessibleSelection.AddSelection & flags)==AccessibleSelection.AddSelection);

				if((AccessibleSelection.TakeFocus & flags)==AccessibleSelection.TakeFocus 
					&& node.IsActive == false)
					node.Control.ActiveNode=node;
			}

			/// <summary>
			/// Gets the state of the node object
			/// </summary>
			/// <value>One of the AccessibleStates values</value>
			/// <remarks>
			/// <p class="body">The current <b>State</b> of an element can be an ORed combination of AccessibleStates values.</p>
			/// </remarks>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates	state=AccessibleStates.None;

					if(node.Expanded)
						state|=AccessibleStates.Expanded;
					else
						state|=AccessibleStates.Collapsed;

					// Disabled nodes are Unavailable. Other nodes are Selectable and Focusable
					// when visible, and Invisible otherwise. Active counts as Selected.
					if(!node.EnabledResolved)
						state|=AccessibleStates.Unavailable;
					else if(node.VisibleResolved)
					{
						state|=AccessibleStates.Selectable;
						state|=AccessibleStates.Focusable;
						if(node.IsHotTracking)
							state|=AccessibleStates.HotTracked;
						
						if(node.IsActive)
						{
							state|=AccessibleStates.Selected;
							if(node.Control.Focused)
								state|=AccessibleStates.Focused;
						}
					}
					else
						state|=AccessibleStates.Invisible;

					if(this.Bounds.IsEmpty)
						state|=AccessibleStates.Offscreen;

					if(this.Role==AccessibleRole.CheckButton ||this.Role==AccessibleRole.RadioButton)
					{
						if(node.CheckedState==CheckState.Checked)
							state|=AccessibleStates.Checked;
					}

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the object's value.
			/// </summary>
			/// <value>The level of the node.</value>
			public override string Value
			{
				get
				{
					// The accessible value reports the node's level as text, and set is ignored.
					return node.Level.ToString();
				}
				set
				{
				}
			}

			/// <summary>
			/// Returns the node associated with this object
			/// </summary>
			public UltraTreeNode Node
			{
				get { return this.node; }
			}
            
	        private UltraTreeNode GetVisibleSibling(UltraTreeNode node, NodePosition nodePosition)
	        {
		        UltraTreeNode returnNode = node.GetSibling(nodePosition);
		        // Hidden siblings are skipped until a visible one or the end is reached.
		        while (returnNode != null && !returnNode.Visible)
			        returnNode = returnNode.GetSibling(nodePosition);

		        return returnNode;
	        }
        }
        #endregion // NodeAccessibleObject
    }

    #endregion //UltraTreeNode
}
