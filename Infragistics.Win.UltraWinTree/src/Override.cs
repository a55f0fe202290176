using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Overridable Node Properties
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof(Override.OverrideTypeConverter) )]
	public partial class Override : SubObjectBase, 
		ISerializable, 
		IDeserializationCallback
	{
		/// <summary>
		/// The appearance array has one slot per value of OverrideAppearanceIndex, so this must
		/// equal the highest value in that enum. With the current values (0 to 5) it is 5, which
		/// gives a six-slot array and a NumOfAppearances of 6. Adding an appearance means raising
		/// this constant, adding the enum value and adding an entry to AppearancePropIds, all at
		/// once.
		/// </summary>
		private const int LastOverrideAppearanceIndex = 5;

		/// <summary>
		/// Internal class for overriding type converter to filter
		/// out the appropriate properties for the Override object.
		/// </summary>
		/// <remarks>
		/// <p class="body">Only the designer uses this class. It is for
		/// internal use only.</p>
		/// </remarks>
		public sealed class OverrideTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Indicates if the converter can convert an object
			/// to a given type.
			/// </summary>
			/// <remarks>
			/// <p class="body"><see cref="ExpandableObjectConverter" /> instances include a
			/// cache in which they store property descriptors for objects of
			/// the same type. Since the Override object is only used internally
			/// by the Grid and UltraTreeNodeColumn instances, the descriptors would
			/// always follow the Grid that produced the Override descriptors
			/// and consume more memory than necessary. For this reason, we
			/// need to use an overriding type converter to prevent the
			/// Override descriptors from being cached. This method indicates
			/// that the Override object cannot be converted to objects of other
			/// types different from the source object. This way, the
			/// <see cref="ExpandableObjectConverter.GetProperties" /> has to generate an
			/// unique descriptor per Override instance and the cache is untouched.
			/// </p>
			/// </remarks>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if the converter can perform the conversion; false otherwise.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// We want Property Serialization to still be inportant.
				//
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <remarks>
			/// <p class="body">This is the actual conversion mechanism provided by 
			/// the Override type converter. This is the place to add 
			/// properties to the filter (if they are not automatically filtered
			/// by the CanConvertTo method).</p>
			/// </remarks>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// A null target type is rejected before any of the type comparisons below.
				if(destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_12")); // SSP 11/29/01 UWG755 Changed the casing from null to nothing.
				}
					// We want Property Serialization to still be inportant.
					//
				else if (destinationType == typeof(InstanceDescriptor) && value is Override)
				{
					// The instance is not used; the descriptor refers only to the parameterless
					// constructor.
					Override instance = (Override)value;
                
					Type t = value.GetType();
					ConstructorInfo ctr;
					// The empty argument list selects the public parameterless constructor. The
					// designer builds the object with it and then sets the serialized properties
					// one by one.
					Type[] args = new Type[] { };
					ctr = t.GetConstructor(args);
					if (ctr != null) 
					{
						object[] values = new object[] 
							{
							};
						// Passing false marks the description as incomplete, so the designer also
						// generates code for the individual properties instead of relying on the
						// constructor alone.
						return new InstanceDescriptor(ctr, values, false);
					}
				}

				// Any other target type, or a value that is not an Override, goes to the base
				// converter.
				return base.ConvertTo(context, culture, value, destinationType);
			}

		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public Override()
		{
			this.InitDefaults();
		}

		#region BorderStyleNode
		/// <summary>
		/// Returns or sets the border style of the node images.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is 'Solid'. If set to 'Dotted' or 'Dashed'
		/// then the node images will be drawn using the dotted or dashed border style
		/// around the image.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_BorderStyleNode")]
		public UIElementBorderStyle BorderStyleNode
		{
			get	{ return this.borderStyleNode; }

			set
			{
				if ( value != this.borderStyleNode )
				{
					// Undefined enum values are rejected. The check runs only when the value
					// changes, so assigning the current value never throws.
					if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ))
						throw new System.ArgumentException(SR.GetString("LE_ArgumentException_9")); // SSP 11/29/01 UWG755 Changed the casing from null to nothing.
					
					this.borderStyleNode = value;
					NotifyPropChange( PropertyIds.BorderStyleNode );
				}
			}
		}

		/// <summary>
		/// Method that indicates if the BorderStyleNode property should be persisted.
		/// </summary>
		/// <returns>true if the property should be persisted, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">Property can't be persisted when it is equal to 
		/// the default value which is returned by the ResetBorderStyleNode method.</p></remarks>
		public bool ShouldSerializeBorderStyleNode()
		{
			// The default is stored as Default rather than Solid, so only an explicit choice is
			// persisted.
			return this.borderStyleNode != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the default value of the property.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyleNode()
		{
			// This goes through the setter, so resetting raises a notification when the value
			// changes.
			this.BorderStyleNode = UIElementBorderStyle.Default;
		}

		#endregion //BorderStyleNode	

		#region ItemHeight
		/// <summary>
		/// Returns or sets the height of the nodes in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property sets the default for all the node 
		/// items in the control. The label of the nodes is centered vertically 
		/// in the item. If set to -1 then over-ride uses the control's <see cref="UltraTree.ItemHeight" />
		/// property setting.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_ItemHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemHeight
		{
			get	{ return this.itemHeight; }

			set
			{
				// No range is enforced; -1 means the control's ItemHeight is used.
				if ( value != this.itemHeight )
				{
					this.itemHeight = value;
					NotifyPropChange( PropertyIds.ItemHeight );
				}
			}
		}

		// SSP 8/16/05 BR05560
		// Overrode ShouldSerialize instead of ShouldSerializeItemHeight and changed
		// its behavior to return true if any property needs to be serialized. This
		// fixes the designer serialization issue in the designer where when none
		// of the properties are serialized we add an unneccesary constructor with 
		// .ItemHeight = -1.
		//
		/// <summary>
		/// Determines if the Override state should be serialized.
		/// </summary>
		/// <returns>true if the properties need to be serialized.</returns>
		public bool ShouldSerialize()
		{
			// This is true if any single property differs from its default. Designer code
			// generation uses it so that an untouched Override is not emitted, rather than
			// emitting a construction that only sets defaults. A new persisted property must be
			// added here, or it will not be written when it is the only one set.
			return 
				this.ShouldSerializeActiveNodeAppearance( ) ||
				this.ShouldSerializeAllowAutoDragExpand( ) ||
				this.ShouldSerializeAllowDelete( ) ||
				this.ShouldSerializeAllowCopy( ) ||
				this.ShouldSerializeAllowCut( ) ||
				this.ShouldSerializeAllowPaste( ) ||
				this.ShouldSerializeBorderStyleNode( ) ||
				this.ShouldSerializeDrawImageBackground( ) ||
				this.ShouldSerializeLabelEditAppearance( ) ||
				this.ShouldSerializeEditorControl( ) ||
				this.ShouldSerializeExpandedNodeAppearance( ) ||
				this.ShouldSerializeHotTracking( ) ||
				this.ShouldSerializeHotTrackingNodeAppearance( ) ||
				this.ShouldSerializeImageSize( ) ||
				this.ShouldSerializeItemHeight( ) ||
				this.ShouldSerializeLabelEdit( ) ||
				this.ShouldSerializeNodeAppearance( ) ||
				this.ShouldSerializeNodeDoubleClickAction( ) ||
				this.ShouldSerializeNodeSpacingAfter( ) ||
				this.ShouldSerializeNodeSpacingBefore( ) ||
				this.ShouldSerializeMaxLabelWidth( ) ||
				this.ShouldSerializeMaxLabelHeight( ) ||
				this.ShouldSerializeMultiline( ) ||
				this.ShouldSerializeShowEditorButtons( ) ||
				this.ShouldSerializeUseEditor( ) ||				
				this.ShouldSerializeNodeStyle( ) ||
				this.ShouldSerializeReserveCheckBoxSpace( ) ||
				this.ShouldSerializeReserveImageSpace( ) ||
				this.ShouldSerializeSelectedNodeAppearance( ) ||
				this.ShouldSerializeSelectionType( ) ||
				this.ShouldSerializeShowExpansionIndicator( ) ||
				this.ShouldSerializeSort( ) ||
				this.ShouldSerializeSortComparer( ) ||
				this.ShouldSerializeTag( ) ||
				this.ShouldSerializeTipStyleNode( );
		}

		/// <summary>
		/// Resets all properties to their default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void Reset()
		{
			// Each property is reset separately. Some resets write fields directly and raise no
			// notification, while others go through their setters and do notify.
			this.ResetItemHeight( );
			this.ResetActiveNodeAppearance( );
			this.ResetExpandedNodeAppearance( );
			this.ResetHotTrackingNodeAppearance( );
			this.ResetNodeAppearance( );
			this.ResetSelectedNodeAppearance( );
			// The appearance slots are reset again as a group, so slots the named calls above do
			// not cover are also cleared.
			this.ResetAppearances( ); // Appearances
			this.ResetAppearanceHolders( ); // Appearance holders
			this.ResetSelectionType();
			this.ResetNodeStyle();
			this.ResetBorderStyleNode();
			this.ResetImageSize();
			this.ResetLabelEdit();
			this.ResetReserveCheckBoxSpace();
			this.ResetReserveImageSpace();
			this.ResetSortComparer();
			this.ResetShowExpansionIndicator();
			this.ResetHotTracking();
			this.ResetNodeDoubleClickAction();
			this.ResetSort();
			this.ResetAllowAutoDragExpand();
			this.ResetTipStyleNode();
			this.ResetDrawImageBackground();
			this.ResetAllowDelete();
			this.ResetAllowCopy();
			this.ResetAllowCut();
			this.ResetAllowPaste();
			this.ResetEditor();
			this.ResetEditorControl();
			this.ResetNodeSpacingAfter();
			this.ResetNodeSpacingBefore();
			this.ResetMaxLabelWidth();
			this.ResetMaxLabelHeight();
			this.ResetMultiline();
			this.ResetShowEditorButtons();
			this.ResetUseEditor();
		}

		protected override void OnDispose ()
		{
			// Each holder is unsubscribed and reset before being dropped, so no change from a
			// holder can reach this object after disposal.
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] )
					{
						this.appearanceHolders[i].SubObjectPropChanged -=
							this.SubObjectPropChangeHandler;

						this.appearanceHolders[i].Reset( );
						this.appearanceHolders[i] = null;
					}
				}
			}
			
			base.OnDispose( );
		}
		#endregion //ItemHeight

		/// <summary>
		/// Retrieves the string representation of this object
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method overrides the base class to 
		/// return the empty string because returning 
		/// the default would be confusing as to what
		/// instance of Override is being represented.
		/// </p>
		/// </remarks>
		public override string ToString()
		{
			// Returning an empty string keeps property grids from showing a type name for this
			// expandable object.
			return "";
		}

		/// <summary>
		/// Returns true if any of the Appearance Holders need to be serialized
		/// </summary>
		protected bool ShouldSerializeAppearanceHolders()
		{
			if (this.appearanceHolders != null)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					// Empty slots are skipped. One holder that needs saving is enough for the
					// result to be true.
					if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize() )
					{
						return true;
					}
				}
			}
			return false;
		}

		#region ResetAppearanceHolders
		/// <summary>
		/// Resets all Appearance Holder properties to their default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAppearanceHolders()
		{
			if (this.appearanceHolders != null)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					if ( null != this.appearanceHolders[i] )
						this.appearanceHolders[i].Reset();
				}
			}
		}
		#endregion ResetAppearanceHolders

		#region ResetAppearances
		/// <summary>
		/// Resets all Appearance properties to their default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAppearances()
		{
			if (this.appearanceHolders != null)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					// Only slots that exist are reset, and each reset raises its own Appearance
					// notification.
					if ( null != this.appearanceHolders[i] )
						this.ResetAppearance( (OverrideAppearanceIndex)i);
				}
			}
		}
		#endregion ResetAppearances

		#region AppearanceHolders

		/// <summary>
		/// Array of appearances that allows for lazy initialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private AppearanceHolder[] AppearanceHolders
		{
			get
			{
				if (this.appearanceHolders == null)
				{
					// The array is created on first access, so an Override with no appearances set
					// carries no array. Every direct read of the appearanceHolders field must
					// therefore handle null. Only this accessor creates the array.
					this.appearanceHolders = new AppearanceHolder[LastOverrideAppearanceIndex + 1];
				}

				return this.appearanceHolders;
			}
		}

		/// <summary>
		/// Returns a true deep clone of this Override
		/// </summary>
		internal Override Clone()
		{
			// MemberwiseClone copies every field, so reference fields such as the editor, the
			// comparer and the tag are shared with the source. Only the appearance holders are
			// replaced with copies below.
			Override cloneOverride = (Override)this.MemberwiseClone();

			cloneOverride.itemHeight = this.itemHeight;

			#region Clone other data members
			cloneOverride.selectType = this.selectType;
			#endregion Clone other data members

			#region Clone AppearanceHolders
			if ( null != this.appearanceHolders )
			{
				// Each holder gets its own copy, so changing an appearance on the clone leaves the
				// source unaffected. Empty slots stay empty.
				cloneOverride.appearanceHolders = new AppearanceHolder[this.appearanceHolders.Length];

				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					if (this.appearanceHolders[i] != null)
					{
						cloneOverride.appearanceHolders[i] = this.appearanceHolders[i].Clone();
					}
					else
					{
						cloneOverride.appearanceHolders[i] = null;
					}
				}
			}
			#endregion Clone AppearanceHolders

			return cloneOverride;
		}

		/// <summary>
		/// Copies the value of all persistable properites of the clone override to this instance.
		/// </summary>
		/// <param name="cloneOverride">Clone override whose properties to clone</param>
		internal void CloneFrom(Override cloneOverride)
		{
			// Properties that go through their setters here raise change notifications when their
			// values differ. Validation happens only where the setter has it.
			AllowDelete = cloneOverride.AllowDelete;
			BorderStyleNode = cloneOverride.BorderStyleNode;
			HotTracking = cloneOverride.HotTracking;
			ImageSize = cloneOverride.ImageSize;
			ItemHeight = cloneOverride.ItemHeight;
			LabelEdit = cloneOverride.LabelEdit;
			NodeDoubleClickAction = cloneOverride.NodeDoubleClickAction;
			NodeStyle = cloneOverride.NodeStyle;
			ReserveCheckBoxSpace = cloneOverride.ReserveCheckBoxSpace;
			ReserveImageSpace = cloneOverride.ReserveImageSpace;
			// The cached selection strategy is copied as an object. The SelectionType assignment
			// that follows clears it again only if the type actually changes.
			this.selectionStrategy = cloneOverride.SelectionStrategy;
			SelectionType = cloneOverride.SelectionType;
			ShowExpansionIndicator = cloneOverride.ShowExpansionIndicator;
			Sort = cloneOverride.Sort;
			Tag = cloneOverride.Tag;
			AllowAutoDragExpand = cloneOverride.AllowAutoDragExpand;
			DrawImageBackground = cloneOverride.DrawImageBackground;
			TipStyleNode = cloneOverride.TipStyleNode;
			// These fields are copied directly, so no notifications are raised for the editor,
			// spacing, label size or clipboard settings.
			this.editor = cloneOverride.editor;
			this.editorControl = cloneOverride.editorControl;
			this.editorControlName = cloneOverride.editorControlName;
			this.nodeSpacingAfter = cloneOverride.nodeSpacingAfter;
			this.nodeSpacingBefore = cloneOverride.nodeSpacingBefore;
			this.maxLabelWidth = cloneOverride.maxLabelWidth;
			this.maxLabelHeight = cloneOverride.maxLabelHeight;
			this.multiline = cloneOverride.multiline;
			this.showEditorButtons = cloneOverride.showEditorButtons;
			this.useEditor = cloneOverride.useEditor;
			this.allowCopy = cloneOverride.allowCopy;
			this.allowCut = cloneOverride.allowCut;
			this.allowPaste = cloneOverride.allowPaste;
			
			// If the source has no appearance array, the appearance holders of this instance are
			// left as they are.
			if ( null == cloneOverride.appearanceHolders )
				return;

			// A new array replaces the existing one without detaching its holders' handlers. Each
			// copied holder is subscribed to this instance.
			this.appearanceHolders = new AppearanceHolder[cloneOverride.appearanceHolders.Length];

			for ( int i = 0; i < cloneOverride.appearanceHolders.Length; i++ )
			{
				if ( null != cloneOverride.appearanceHolders[i] )
				{
					this.appearanceHolders[i] = cloneOverride.appearanceHolders[i].Clone();
					this.appearanceHolders[i].SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}
				else
				{
					this.appearanceHolders[i] = null;
				}
			}
		}

		// SSP 8/11/01 UWG153
		//
		// ---------------------------------------------------------------------
		/// <summary>
		/// Indicates if an appearance holder exists at the given index.
		/// </summary>
		internal bool HasAppearance(OverrideAppearanceIndex index)
		{
			// This checks the field directly, so it never allocates the array or a holder. An
			// empty slot reports false.
			return this.appearanceHolders != null && 
				   this.appearanceHolders[(int)index] != null && 
				   this.appearanceHolders[(int)index].HasAppearance;
		}
		// ---------------------------------------------------------------------
		#endregion // HasAppearance

		#region ShouldSerializeAppearance
		/// <summary>
		/// Returns true if the appearance holder at index should be serialized
		/// </summary>
		internal bool ShouldSerializeAppearance(OverrideAppearanceIndex index)
		{
			// HasAppearance is checked first so that GetAppearance, which allocates, is reached
			// only for a slot that already has an appearance.
			return this.HasAppearance(index) && this.GetAppearance(index).ShouldSerialize();
		}
		#endregion

		#region ResetAppearance
		/// <summary>
		/// Resets the Appearance Holder at the given index.
		/// </summary>
		/// <param name="index">The index of the Appearance in the AppearanceHolders array</param>
		internal void ResetAppearance( OverrideAppearanceIndex index )
		{
			if ( null != this.appearanceHolders &&
				null != this.appearanceHolders[(int)index] )
			{	
				// Resetting the holder does not raise a change by itself, so the notification is
				// raised here. A reset that finds no holder raises nothing.
				this.appearanceHolders[(int)index].Reset();
				
				// MD 8/11/08 - Cell Level Overrides
				// This will not automatically invoke the prop changed events anymore in the
				// AppearanceHolder, so do it here.
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion ResetAppearance

		#region GetAppearance
		/// <summary>
		/// Returns the appearance from the AppearanceHolder at the given index. If the requested Appearance has
		/// not been intialized, this method will create a new one.
		/// </summary>
		/// <param name="index">The index of the Appearance in the AppearanceHolders array</param>
		/// <returns>The appearance at the given index. If the requested Appearance has not been 
		/// intialized, this method will create a new one.</returns>
		internal AppearanceBase GetAppearance( OverrideAppearanceIndex index )
		{
			// The first access to a slot creates an empty holder, so reading an appearance
			// property allocates it. HasAppearance and ShouldSerializeAppearance read the field
			// instead, which lets them answer without allocating.
			if ( null == this.AppearanceHolders[(int)index] )
			{
				this.AppearanceHolders[(int)index] = new AppearanceHolder( );

				// MD 8/11/08 - Cell Level Overrides
				// Moved from OnAppearanceChange over to here.
				// Hook up the PropChange event so we can make sure Rows are repainted when 
				// the Appearance is updated. Cache the handler so we can unhook it later.
				this.appearanceHolders[(int)index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// SSP 5/31/02
			// Associate the appearance collection with the appearance holder so that
			// it can take inherit the properties from the parent appearance in the
			// collection.
			//
			if ( this.treeControl != null )
				this.appearanceHolders[(int)index].Collection = this.treeControl.Appearances;
			
			return this.AppearanceHolders[(int)index].Appearance;
		}
		#endregion GetAppearance

		#region SetAppearance
		/// <summary>
		/// Sets the Appearance into the AppearanceHolder at the given index.
		/// </summary>
		/// <param name="index">The index of the appearance in the AppearanceHolders array</param>
		/// <param name="appearance">The appearance to be stored at the given index</param>
		private void SetAppearance(OverrideAppearanceIndex index, AppearanceBase appearance)
		{
			// Work is done only when the slot is empty, holds no appearance yet, or receives a
			// different appearance object. Assigning the same instance again raises no
			// notification.
			if (null == this.AppearanceHolders[(int)index] || 
				!this.AppearanceHolders[(int)index].HasAppearance ||
				appearance != this.AppearanceHolders[(int)index].Appearance )
			{
				if (null == this.AppearanceHolders[(int)index] )
				{
					this.AppearanceHolders[(int)index] = new AppearanceHolder( );

					// Hook up the PropChange event so we can make sure Rows are repainted when 
					// the Appearance is updated. Cache the handler so we can unhook it later.
					this.appearanceHolders[(int)index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 5/31/02
				// Associate the appearance collection with the appearance holder so that
				// it can take inherit the properties from the parent appearance in the
				// collection.
				//
				if ( this.treeControl != null )
					this.appearanceHolders[(int)index].Collection = this.treeControl.Appearances;

				// The holder is created and linked to the collection before the appearance is
				// stored. That way the appearance is resolved against the tree's collection as
				// soon as it is set.
				this.AppearanceHolders[(int)index].Appearance = appearance;

				// The id comes from AppearancePropIds by slot number. A null change info is passed
				// because the change is the assignment itself, not a nested property change.
				NotifyPropChange(AppearancePropIds[(int)index], null);
			}
		}
		#endregion SetAppearance

		#region ActiveNodeAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_ActiveNodeAppearance")]
		public AppearanceBase ActiveNodeAppearance
		{
			get { return GetAppearance(OverrideAppearanceIndex.ActiveNode); }

			set { SetAppearance(OverrideAppearanceIndex.ActiveNode, value); }
		}

		#region HasActiveNodeAppearance
		/// <summary>
		/// Returns True if an ActiveNodeAppearance has already been allocated.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_Override_P_HasActiveNodeAppearance")]
		public bool HasActiveNodeAppearance 
		{
			get 
			{ return this.HasAppearance( OverrideAppearanceIndex.ActiveNode ); }
		}

		/// <summary>
		/// Returns true if the ActiveNodeAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeActiveNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.ActiveNode ); 
		}

		#region ResetActiveNodeAppearance
		/// <summary>
		/// Called to reset ActiveNodeAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetActiveNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.ActiveNode );
		}
	
		#endregion ResetActiveNodeAppearance
		#endregion HasActiveNodeAppearance
		#endregion ActiveNodeAppearance

		#region ExpandedNodeAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_ExpandedNodeAppearance")]
		public AppearanceBase ExpandedNodeAppearance
		{
			get	{ return this.GetAppearance(OverrideAppearanceIndex.ExpandedNode); }

			set	{ this.SetAppearance(OverrideAppearanceIndex.ExpandedNode, value); }
		}

		#region HasExpandedNodeAppearance
		/// <summary>
		/// Returns True if an ExpandedNodeAppearance has already been allocated.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_Override_P_HasExpandedNodeAppearance")]
		public bool HasExpandedNodeAppearance
		{
			get	{ return this.HasAppearance(OverrideAppearanceIndex.ExpandedNode); }
		}

		/// <summary>
		/// Returns true if the ExpandedNodeAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeExpandedNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.ExpandedNode ); 
		}

		#region ResetExpandedNodeAppearance
		/// <summary>
		/// Called to reset ExpandedNodeAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetExpandedNodeAppearance()
		{
			this.ResetAppearance(OverrideAppearanceIndex.ExpandedNode);
		}
		#endregion ResetExpandedNodeAppearance
		#endregion HasExpandedNodeAppearance

		#endregion ExpandedNodeAppearance

		#region HotTrackingNodeAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_HotTrackingNodeAppearance")]
		public AppearanceBase HotTrackingNodeAppearance
		{
			get	{ return this.GetAppearance(OverrideAppearanceIndex.HotTrackingNode); }

			set	{ this.SetAppearance(OverrideAppearanceIndex.HotTrackingNode, value); }
		}

		#region HasHotTrackingNodeAppearance
		/// <summary>
		/// Returns True if a HotTrackingNodeAppearance has already been allocated.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_Override_P_HasHotTrackingNodeAppearance")]
		public bool HasHotTrackingNodeAppearance
		{
			get	{ return this.HasAppearance(OverrideAppearanceIndex.HotTrackingNode); }
		} 

		/// <summary>
		/// Returns true if the HotTrackingNodeAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeHotTrackingNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.HotTrackingNode ); 
		}

		#region ResetHotTrackingNodeAppearance
		/// <summary>
		/// Called to reset HotTrackingNodeAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetHotTrackingNodeAppearance()
		{
			this.ResetAppearance(OverrideAppearanceIndex.HotTrackingNode);
		}
		#endregion ResetHotTrackingNodeAppearance
		#endregion HasHotTrackingNodeAppearance
		#endregion HotTrackingNodeAppearance

		#region SelectedNodeAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance 
		/// properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Override_P_SelectedNodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedNodeAppearance
		{
			get	{ return this.GetAppearance(OverrideAppearanceIndex.SelectedNode); }

			set	{ this.SetAppearance(OverrideAppearanceIndex.SelectedNode, value); }
		}

		#region HasSelectedNodeAppearance
		/// <summary>
		/// Returns True if an SelectedNodeAppearance has already been allocated.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_Override_P_HasSelectedNodeAppearance")]
		public bool HasSelectedNodeAppearance
		{
			get	{ return this.HasAppearance(OverrideAppearanceIndex.SelectedNode); }
		}

		/// <summary>
		/// Returns true if the SelectedNodeAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeSelectedNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.SelectedNode ); 
		}

		#region ResetSelectedNodeAppearance
		/// <summary>
		/// Called to reset SelectedNodeAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSelectedNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.SelectedNode );
		}
		#endregion ResetSelectedNodeAppearance
		#endregion HasSelectedNodeAppearance
		#endregion SelectedNodeAppearance

		#region NodeAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance 
		/// properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_NodeAppearance")]
		public AppearanceBase NodeAppearance
		{
			get	{ return this.GetAppearance(OverrideAppearanceIndex.Node); }

			set	{ this.SetAppearance(OverrideAppearanceIndex.Node, value); }
		}

		#region HasNodeAppearance
		/// <summary>
		/// Returns True if an NodeAppearance has already been allocated.
		/// </summary>
		[Browsable(false)]
		[LocalizedDescription("LD_Override_P_HasNodeAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory("LC_Data")]
		public bool HasNodeAppearance
		{
			get	{ return this.HasAppearance(OverrideAppearanceIndex.Node); }
		}

		/// <summary>
		/// Returns true if the NodeAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.Node ); 
		}

		#region ResetNodeAppearance
		/// <summary>
		/// Called to reset NodeAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNodeAppearance()
		{
			this.ResetAppearance(OverrideAppearanceIndex.Node);
		}
		#endregion ResetNodeAppearance
		#endregion HasNodeAppearance
		#endregion NodeAppearance

		#region LabelEditAppearance
		/// <summary>
		/// The use of this property sets up shortcuts to the appearance properties of this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_LabelEditAppearance")]
		public AppearanceBase LabelEditAppearance
		{
			get	{ return this.GetAppearance(OverrideAppearanceIndex.LabelEdit); }

			set	{ this.SetAppearance(OverrideAppearanceIndex.LabelEdit, value); }
		}

		#region HasLabelEditAppearance
		/// <summary>
		/// Returns True if an LabelEditAppearance has already been allocated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_Override_P_HasLabelEditAppearance")]
		[LocalizedCategory("LC_Data")]
		public bool HasLabelEditAppearance
		{
			get	{ return this.HasAppearance(OverrideAppearanceIndex.LabelEdit); }
		}

		/// <summary>
		/// Returns true if the LabelEditAppearance should be serialized
		/// </summary>
		public bool ShouldSerializeLabelEditAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.LabelEdit ); 
		}

		#region ResetLabelEditAppearance
		/// <summary>
		/// Called to reset LabelEditAppearance to its default values.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLabelEditAppearance()
		{
			this.ResetAppearance(OverrideAppearanceIndex.LabelEdit);
		}
		#endregion ResetLabelEditAppearance
		#endregion HasLabelEditAppearance
		#endregion LabelEditAppearance

		#region ShouldSerializeItemHeight
		/// <summary>
		/// Returns true if ItemHeight has been set to a value other than -1, false otherwise.
		/// </summary>
		/// <remarks>
		/// <p class="body">When false is returned then property won't be persisted in Code or in Resource.</p>
		/// </remarks>
		public bool ShouldSerializeItemHeight()
		{
			// -1 is the "not set" value, so any other number, including 0, is persisted.
			return this.itemHeight != -1;
		}

		/// <summary>
		/// Method that resets the property to its default value of -1.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetItemHeight()
		{
			// The reset goes through the setter, so it raises a notification.
			this.ItemHeight = -1;
		}
		#endregion ShouldSerializeItemHeight

		#region SelectionType
		/// <summary>
		/// Returns or sets the Node property which determines if end-user is 
		/// able to select items in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Selection is the ability of the end-user to 
		/// select items in the control. Selection is very basic to most Windows 
		/// based applications and most users will expect some rudimentary 
		/// support of this feature.</p>
		/// <p class="body">Default value is 'Extended' which indicates multi-selection is 
		/// enabled so that the end-user can select a consecutive set by holding down 
		/// the shift key and clicking items or by clicking and dragging. Use the 
		/// ctrl  key to select individual items. If value is set to 'Single' then multi-selection is 
		/// disabled and only one item can be selected at a time. When set to 'SingleAutoDrag' then 
		/// in addition to having behavior of 'Single', drag and drop is started after the mouse has 
		/// stationary for sometime while the mouse button was down. When set to 'ExtendedAutoDrag'
		/// then in addition to having behavior of 'Extended', drag and drop is started after the mouse 
		/// has stationary for sometime while the mouse button was down. In all cases, if the 
		/// mouse is moved without the button being down or the button is released, any drag and 
		/// drop operation is cancelled.</p> 
		/// <p class="body">If changed at run-time then all selected items will be unselected.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_SelectionType")]
		[LocalizedCategory("LC_Behavior")]
		public SelectType SelectionType
		{
			get { return this.selectType; }

			set 
			{
				if ( value != this.selectType )
				{
					if ( !Enum.IsDefined( typeof(SelectType), value) )
						throw new System.ArgumentException(SR.GetString("LE_ArgumentException_10")); // SSP 11/29/01 UWG755 Changed the casing from null to nothing.

					this.selectType = value;

					// The cached strategy belongs to the old selection type. Clearing it makes
					// SelectionStrategy build a new one on its next read.
					this.selectionStrategy = null;

					this.NotifyPropChange( PropertyIds.SelectType );
				}
			}
		}

		/// <summary>
		/// Method that indicates if the SelectType property should be persisted.
		/// </summary>
		/// <returns>true if the property should be persisted, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">Property can't be persisted when it is equal to 
		/// the default value which is returned by the ResetSelectType method.</p></remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeSelectionType()
		{
			return this.selectType != SelectType.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the default value of the property.</p>
		/// </remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSelectionType()
		{
			// This writes the fields directly, so the change notification is skipped. Reset
			// relies on this to avoid one notification per property.
			this.selectType = SelectType.Default;
			this.selectionStrategy = null;
		}
		#endregion SelectionType 

		#region SelectionStrategy
		/// <summary>
		/// The strategy is built lazily from selectType and cached. The SelectionType setter clears
		/// the cache so that the next read builds the matching strategy. A selectType not listed
		/// below, such as Default, leaves the cache null and returns null.
		/// </summary>
		internal SelectionStrategyBase SelectionStrategy
		{
			get
			{
				if ( null == this.selectionStrategy )
				{
					if ( this.selectType == SelectType.Extended )
						this.selectionStrategy = new SelectionStrategyExtended( this.treeControl );
					else if ( this.selectType == SelectType.Single )
						this.selectionStrategy = new SelectionStrategySingle( this.treeControl );
					else if ( this.selectType == SelectType.SingleAutoDrag )
						this.selectionStrategy = new SelectionStrategySingleAutoDrag( this.treeControl );
					else if ( this.selectType == SelectType.ExtendedAutoDrag )
						this.selectionStrategy = new SelectionStrategyExtendedAutoDrag( this.treeControl );
					else if ( this.selectType == SelectType.None )
						this.selectionStrategy = new SelectionStrategyNone( this.treeControl );
				}

				return this.selectionStrategy;
			}
		}
		#endregion

		#region GetObjectData
		#region ISerializable
		/// <summary>
		/// Implements the ISerializable contract to provide custom serialization.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			#region BorderStyleNode
			// Each property is written only when it differs from its default, so absent names mean
			// default values.
			if ( this.ShouldSerializeBorderStyleNode( ) )
			{
				Utils.SerializeProperty( info, "BorderStyleNode", this.BorderStyleNode );
			}
			#endregion //BorderStyleNode
		
			// AS - 10 Oct 02
			// Change based on suggestion of many users who wanted their tag preserved.
			// Though this changes serialization format of the grid overrides
			//
			#region ImageSize
			if ( this.ShouldSerializeImageSize( ) )
			{
				Utils.SerializeProperty( info, "ImageSize", this.ImageSize );
			}
			#endregion //ImageSize

			#region ItemHeight
			if ( this.ShouldSerializeItemHeight( ) )
			{
				// The -1 default is never written, so a stored ItemHeight is always an explicitly
				// set value.
				Utils.SerializeProperty( info, "ItemHeight", this.itemHeight );
			}
			#endregion //ItemHeight

			#region LabelEdit
			if ( this.ShouldSerializeLabelEdit( ) )
			{
				Utils.SerializeProperty( info, "LabelEdit", this.LabelEdit );
			}
			#endregion //LabelEdit

			#region NodeStyle
			if ( this.ShouldSerializeNodeStyle( ) )
			{
				Utils.SerializeProperty( info, "NodeStyle", this.NodeStyle );
			}
			#endregion //NodeStyle

			#region ReserveCheckBoxSpace
			if ( this.ShouldSerializeReserveCheckBoxSpace( ) )
			{
				Utils.SerializeProperty( info, "ReserveCheckBoxSpace", this.ReserveCheckBoxSpace );
			}
			#endregion //ReserveCheckBoxSpace

			#region ReserveImageSpace
			if ( this.ShouldSerializeReserveImageSpace( ) )
			{
				Utils.SerializeProperty( info, "ReserveImageSpace", this.ReserveImageSpace );
			}
			#endregion //ReserveImageSpace

			#region SelectionType
			if ( this.ShouldSerializeSelectionType( ) )
			{
				Utils.SerializeProperty( info, "SelectionType", this.SelectionType );
			}
			#endregion //SelectionType

			#region Sort
			if ( this.ShouldSerializeSort( ) )
			{
				Utils.SerializeProperty( info, "Sort", this.Sort );
			}
			#endregion //Sort

			#region Tag
			// The tag is written through the base-class helper, which decides for itself whether
			// anything is stored.
			this.SerializeTag( info );
			#endregion Tag

			#region HotTracking
	
			if ( this.ShouldSerializeHotTracking( ) )
			{
				Utils.SerializeProperty( info, "HotTracking", this.HotTracking );
			}

			#endregion //HotTracking

			#region AllowDelete

			if ( this.ShouldSerializeAllowDelete( ) )
			{
				Utils.SerializeProperty( info, "AllowDelete", this.AllowDelete );
			}

			#endregion //AllowDelete

			#region AllowCopy

			if ( this.ShouldSerializeAllowCopy( ) )
			{
				Utils.SerializeProperty( info, "AllowCopy", this.allowCopy );
			}

			#endregion //AllowCopy

			#region AllowCut

			if ( this.ShouldSerializeAllowCut( ) )
			{
				Utils.SerializeProperty( info, "AllowCut", this.allowCut );
			}

			#endregion //AllowCut

			#region AllowPaste

			if ( this.ShouldSerializeAllowPaste( ) )
			{
				Utils.SerializeProperty( info, "AllowPaste", this.allowPaste );
			}

			#endregion //AllowPaste

			#region AppearanceHolders
			// Each appearance holder is stored under its slot number as its name. The slot numbers
			// in OverrideAppearanceIndex are therefore part of the stored format and cannot be
			// renumbered without breaking saved data.
			if (this.appearanceHolders != null)
				{
					for (int i = 0; i < this.appearanceHolders.Length; i++)
					{
						if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize()  )
						{
							Utils.SerializeProperty( info, i.ToString(), this.appearanceHolders[i] );
						}
					}
				}
			#endregion AppearanceHolders

			#region AllowAutoDragExpand
			
			if ( this.ShouldSerializeAllowAutoDragExpand( ) )
			{
				Utils.SerializeProperty( info, "AllowAutoDragExpand", this.AllowAutoDragExpand );
			}


			#endregion //AllowAutoDragExpand

			#region DrawImageBackground

			if ( this.ShouldSerializeDrawImageBackground( ) )
			{
				Utils.SerializeProperty( info, "DrawImageBackground", this.DrawImageBackground );
			}

			#endregion //DrawImageBackground

			#region NodeDoubleClickAction

			if ( this.ShouldSerializeNodeDoubleClickAction( ) )
			{
				Utils.SerializeProperty( info, "NodeDoubleClickAction", this.NodeDoubleClickAction );
			}

			#endregion //NodeDoubleClickAction

			#region ShowExpansionIndicator

			if ( this.ShouldSerializeShowExpansionIndicator( ) )
			{
				Utils.SerializeProperty( info, "ShowExpansionIndicator", this.ShowExpansionIndicator );
			}

			#endregion //ShowExpansionIndicator

			#region TipStyleNode

			if ( this.ShouldSerializeTipStyleNode( ) )
			{
				Utils.SerializeProperty( info, "TipStyleNode", this.TipStyleNode );
			}

			#endregion //TipStyleNode

			#region EditorControlName
			// A resolved control is saved by its name. A name that was deserialized but never
			// resolved is saved as it is, so the setting survives a round trip even if no owner
			// ever resolved it. Reading EditorControl here may trigger that resolution first.
			if ( this.ShouldSerializeEditorControl( ) )
				Utils.SerializeProperty( info, "EditorControlName", this.EditorControl.Name );
			else if ( this.editorControlName != null && this.editorControlName.Length > 0 )
				Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );
			#endregion EditorControlName	
        
			#region NodeSpacingBefore/NodeSpacingAfter
			if ( this.ShouldSerializeNodeSpacingBefore( ) )
				Utils.SerializeProperty( info, "NodeSpacingBefore", this.nodeSpacingBefore );
        
			if ( this.ShouldSerializeNodeSpacingAfter( ) )
				Utils.SerializeProperty( info, "NodeSpacingAfter", this.nodeSpacingAfter );
			#endregion NodeSpacingBefore/NodeSpacingAfter

			#region MaxLabelWidth/MaxLabelHeight
			if ( this.ShouldSerializeMaxLabelWidth( ) )
				Utils.SerializeProperty( info, "MaxLabelWidth", this.maxLabelWidth );
        
			if ( this.ShouldSerializeMaxLabelHeight( ) )
				Utils.SerializeProperty( info, "MaxLabelHeight", this.maxLabelHeight );
			#endregion MaxLabelWidth/MaxLabelHeight
        
			#region Multiline
			if ( this.ShouldSerializeMultiline( ) )
				Utils.SerializeProperty( info, "Multiline", this.multiline );
			#endregion Multiline

			#region ShowEditorButtons
			if ( this.ShouldSerializeShowEditorButtons( ) )
				Utils.SerializeProperty( info, "ShowEditorButtons", this.showEditorButtons );
			#endregion ShowEditorButtons

			#region UseEditor
			if ( this.ShouldSerializeUseEditor( ) )
				Utils.SerializeProperty( info, "UseEditor", this.useEditor );
			#endregion UseEditor
			// The protected virtual hook runs last, so derived classes add their data after all
			// the names written here.
			this.GetObjectData( info, context );
		}
        #endregion // ISerializable
		#endregion // GetObjectData

		#region NodeStyle
		/// <summary>
		/// Returns or sets the style used to draw the tree nodes.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is = 'Standard'. Other styles include 
		/// 'FileExplorerXP' which looks like the Microsoft FileExplorer in
		/// Windows XP or 'FileExplorerWhidbey' which looks like the Microsoft
		/// FileExplorer in FileOpen and SaveAs common dialogs of Whidbey.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Override_P_NodeStyle")]
		public NodeStyle NodeStyle
		{
			get { return this.nodeStyle; }
			set
			{
				if ( this.nodeStyle != value )
				{
					this.nodeStyle = value;
					NotifyPropChange( PropertyIds.NodeStyle );
				}
			}
		}

		/// <summary>
		/// Method that indicates if the NodeStyle property should be persisted.
		/// </summary>
		/// <returns>true if the property should be persisted, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">Property can't be persisted when it is equal to 
		/// the default value which is returned by the ResetNodeStyle method.</p></remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeNodeStyle()
		{
			return this.nodeStyle != NodeStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the default value of the property.</p>
		/// </remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNodeStyle()
		{
			this.nodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Default;
		}

		#endregion NodeStyle

		#region ImageSize
		/// <summary>
		/// Returns or sets the default size of images in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of 0, 0 or -1, -1 results in image
		/// being displayed using its native size. Number and type of
		/// images per Node is still limited by 16 bit and Icon type use
		/// further limited by TotalSizeForAllIcons.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_ImageSize")]
		public System.Drawing.Size ImageSize
		{
			get	{ return this.imageSize; }

			set
			{
				if ( this.imageSize != value )
				{
					this.imageSize = value;
					NotifyPropChange( PropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the image size specified is other than  (-1,-1)
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeImageSize()
		{
			// The size is treated as unset only when both sides are -1. A size of 0, 0 is still
			// persisted even though it also means native size.
			return this.imageSize.Height != -1 || this.imageSize.Width != -1;
		}
		#endregion //ImageSize

		#region LabelEdit
		/// <summary>
		/// Returns or sets a property setting that indicates if the end-user can edit node labels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default is = 'False' which indicates that the end-user will not be able to
		/// initiate the label editing interface. Label edit is typically initiated by clicking on the label of
		/// the currently selected node item.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Override_P_LabelEdit")]
		public DefaultableBoolean LabelEdit
		{
			get	{ return this.labelEdit; }

			set
			{
				if ( this.labelEdit != value )
				{
					this.labelEdit = value;
					NotifyPropChange( PropertyIds.LabelEdit );
				}
			}
		}


		/// <summary>
		/// Returns true if the labeledit state specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeLabelEdit()
		{
			return this.labelEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset the labeledit  property DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLabelEdit()
		{
			this.labelEdit = DefaultableBoolean.Default;
		}

		#endregion //LabelEdit

		#region ReserveCheckBoxSpace

		/// <summary>
		/// Returns or sets a non zero width gap should be reserved
		/// for checkbox.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to True then
		/// extra blanking region as wide as the checkbox is reserved
		/// irrespective of the fact whether any of the nodes
		/// has a checkbox or not. For example, this would ensure 
		/// that the checkbox((which is often drawn at top level)
		/// and sub nodes (which may not have checkbox associated)
		/// would still be aligned nicely.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_ReserveCheckBoxSpace")]
		public DefaultableBoolean ReserveCheckBoxSpace
		{
			get	{ return this.reserveCheckBoxSpace; }

			set
			{
				if ( this.reserveCheckBoxSpace != value )
				{
					this.reserveCheckBoxSpace = value;
					NotifyPropChange( PropertyIds.ReserveCheckBoxSpace );
				}
			}
		}


		/// <summary>
		/// Returns true if the reserve checkbox value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeReserveCheckBoxSpace()
		{
			return this.reserveCheckBoxSpace != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset the reserve chechbox space to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetReserveCheckBoxSpace()
		{
			this.reserveCheckBoxSpace = DefaultableBoolean.Default;
		}
		#endregion //ReserveCheckBoxSpace

		#region DrawImageBackground
		/// <summary>
		/// Returns or sets a value indicating whether the Draw image in node area is filled.
		/// </summary>
		public DefaultableBoolean DrawImageBackground
		{
			get	{ return this.drawImageBackground; }

			set
			{
				if ( this.drawImageBackground != value )
				{
					this.drawImageBackground = value;
					NotifyPropChange( PropertyIds.DrawImageBackground );
				}
			}
		}

		/// <summary>
		/// Returns true if the draw image background value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeDrawImageBackground()
		{
			return this.drawImageBackground != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the DrawImageBackground property to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetDrawImageBackground()
		{
			this.drawImageBackground = DefaultableBoolean.Default;
		}
		#endregion // DrawImageBackground		

		#region ReserveImageSpace

		/// <summary>
		/// Returns or sets a true zero size space is reserved
		/// at the place where image region is drawn when
		/// no image is into to be drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to True then
		/// an extra blanking region as wide as image area is reserved
		/// irrespective of the fact whether any of the nodes
		/// has an image or not. For example, this would ensure 
		/// that the images (which are often drawn at top level)
		/// and child nodes (which may not have an image associated)
		/// would still be aligned nicely.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Override_P_ReserveImageSpace")]
		public DefaultableBoolean ReserveImageSpace
		{
			get	{ return this.reserveImageSpace; }

			set
			{
				if ( this.reserveImageSpace != value )
				{
					this.reserveImageSpace = value;
					NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}
		}



		/// <summary>
		/// Returns true if the reserve image space  value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeReserveImageSpace()
		{
			return (this.reserveImageSpace != DefaultableBoolean.Default);
		}
		/// <summary>
		/// Reset the reserve image space to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetReserveImageSpace()
		{
			this.reserveImageSpace = DefaultableBoolean.Default;
		}
		#endregion //ReserveImageSpace

		#region Sort
		/// <summary>
		/// Returns or sets a constant that determines if the child nodes are sorted.
		/// </summary>
		/// <remarks>
		/// <p class="body">Value of 'None' is default and indicates that nodes<br>
		/// are placed in the order specified by the programmer (either
		/// by the order they are in the Nodes collection or as explicitly
		/// specified through the second Add method overload in the SubItems collection).</br>
		/// 'Ascending' indicates that nodes<br> are sorted on their label text using a 
		/// case insensitive sorting method. 'Descending' indicates case insensitive 
		/// sort in descending order of labels.</br>'External' indicates that a custom comparer is
		/// used to determine sorting. </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Override_P_Sort")]
		public SortType Sort
		{
			get	{ return this.sort; }
			set
			{
				if ( this.sort != value )
				{
					this.sort = value;
					NotifyPropChange( PropertyIds.Sort );
				}
			}
		}


		/// <summary>
		/// Returns true if the Sort  value specified is other than SortType.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeSort()
		{
			// The getter is used here but the field in the reset; both read the same field.
			return this.Sort !=  SortType.Default;
		}

		/// <summary>
		/// REset the Sort property to SortType.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSort()
		{
			this.sort = SortType.Default;
		}

		/// <summary>
		/// Returns or sets a comparer that performs the actual comparison 
		/// when Sort property is set to External.
		/// </summary>
		[LocalizedDescription("LD_Override_P_SortComparer")]
		[LocalizedCategory("LC_Behavior")]
		public IComparer SortComparer
		{
			get	{return this.sortComparer;}
			set
			{
				if ( this.sortComparer != value )
				{
					this.sortComparer = value;
					NotifyPropChange( PropertyIds.SortComparer );
				}
			}
		}

		/// <summary>
		/// Returns true if the Sort Comparer  value specified is non-null
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeSortComparer()
		{
			// Any non-null comparer counts as set.
			return (null != this.sortComparer);
		}
		/// <summary>
		/// Reset the sort comparer property to null
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSortComparer()
		{
			// The field is cleared directly, without notification.
			this.sortComparer = null;
		}
		#endregion Sort

		#region SetOwningControl
		/// <summary>
		/// Internal routine used by the UltraTree object to set the Owning
		/// control for this Override object.
		/// </summary>
		/// <param name="owningControl">The owning ultratree control</param>
		internal void InternalSetOwningControl( UltraTree owningControl )
		{
			// Only the owner reference is stored. Existing appearance holders are not relinked to
			// the owner's collection; InitControl does that.
			this.treeControl = owningControl;
		}
		#endregion  SetOwningControl


		#region OnSubObjectPropChanged

		/// <summary>
		/// Notification that an object whose class inherits from the SubObjectBase
		/// class had one of its properties changed. This method is implemented by
		/// objects or classes which need to be notified when one its 'sub-objects'
		/// has had a property changed. For instance, the Layout object implements
		/// this method to be notified when any of its child objects such as one of
		/// the object in the Layout's Bands collection has a property changed.
		/// </summary>
		/// <param name="propChange">Contains information about the object that fired the event as well as the ID of the property that was changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					// Only a holder with an appearance is compared, and the comparison is against
					// its root appearance, because that is the source reported by a nested change.
					// The first match wins, so two slots sharing one root appearance forward under
					// the first slot's id only.
					if ( null != this.appearanceHolders[i] &&
						this.appearanceHolders[i].HasAppearance &&
						propChange.Source == this.appearanceHolders[i].RootAppearance )
					{
						// The incoming change info is passed on as the nested cause, so listeners
						// can see which appearance property actually changed.
						this.NotifyPropChange( AppearancePropIds[i], propChange );

						break;
					}
				}
			}
		}
		#endregion OnSubObjectPropChanged

		#region InitControl
		/// <summary>
		/// Initializes the control with various overrides.
		/// </summary>
		internal void InitControl( UltraTree treeControl )
		{
			// The owner is assigned before the holders are linked, because linking reads the
			// owner's appearance collection.
			this.treeControl = treeControl;
			InitAppearanceHolders();
		}

		#region InitAppearanceHolders
		internal void InitAppearanceHolders()
		{
			// With no array or no owner there is nothing to link. Holders created later are linked
			// in GetAppearance and SetAppearance.
			if ( this.appearanceHolders != null &&
				this.treeControl != null )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( this.appearanceHolders[i] != null  )
					{
						// MD 8/11/08 - Cell Level Overrides
						this.appearanceHolders[i].Collection = this.treeControl.Appearances;
					}
				}
			}
		}
		#endregion InitAppearanceHolders

		#endregion // InitControl

		#region ShowExpansionIndicator
		/// <summary>
		/// Returns or sets a value that determines when the expansion indicator
		/// of the nodes is shown.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Override_P_ShowExpansionIndicator")]
		public ShowExpansionIndicator ShowExpansionIndicator
		{
			get	{ return this.showExpansionIndicator; }

			set
			{
				if ( this.showExpansionIndicator != value )
				{
					this.showExpansionIndicator = value;
					NotifyPropChange( PropertyIds.ShowExpansionIndicator );
				}
			}
		}

		/// <summary>
		/// Returns true if the Show Expansion Indicator  value specified is other than ShowExpansionIndicator.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeShowExpansionIndicator()
		{
			return ShowExpansionIndicator.Default != this.showExpansionIndicator;
		}

		/// <summary>
		/// Reset the ShowExpansionIndicator property to ShowExpansionIndicator.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetShowExpansionIndicator()
		{
			this.showExpansionIndicator = UltraWinTree.ShowExpansionIndicator.Default;
		}
		#endregion ShowExpansionIndicator

		#region HotTracking
		/// <summary>
		/// Returns or sets a value indicating whether the node item is highlighted when pointer is moved over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default is = 'False' which indicates that the end-user does not see any visual
		/// feedback as the mouse pointer is moved over the items in the control other than the shape 
		/// of pointer devie changing. If set to 'True', then, as pointer device moves over the control 
		/// the  item under it will changed drawn using the settings in the HotTrackingNodeAppearance property.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Override_P_HotTracking")]
		public DefaultableBoolean HotTracking
		{
			get	{ return this.hotTracking; }

			set
			{
				if ( this.hotTracking != value )
				{
					this.hotTracking = value;
					NotifyPropChange( PropertyIds.HotTracking );
				}
			}
		}

		/// <summary>
		/// Returns true if the Hot tracking  value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset the HotTracking Propperty to DefaultableBoolean.Default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetHotTracking()
		{
			this.hotTracking = DefaultableBoolean.Default;
		}
		#endregion //HotTracking

		#region NodeDoubleClickAction
		/// <summary>
		/// Returns or sets the action that is taken when the end-user
		/// double-clicks a node.
		/// </summary>
		[LocalizedDescription("LD_Override_P_NodeDoubleClickAction")]
		[LocalizedCategory("LC_Behavior")]
		public NodeDoubleClickAction NodeDoubleClickAction
		{
			get	{return this.nodeDoubleClickAction;}
			set	
			{
				if ( this.nodeDoubleClickAction != value )
				{
					this.nodeDoubleClickAction = value;
					NotifyPropChange( PropertyIds.NodeDoubleClickAction );
				}
			}
		}

		/// <summary>
		/// Returns true if the Node double click action  value specified is other than NodeDoubleClickAction.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeNodeDoubleClickAction()
		{
			return this.nodeDoubleClickAction != Infragistics.Win.UltraWinTree.NodeDoubleClickAction.Default;
		}

		/// <summary>
		/// Reset the NodeDoubleClickAction property to NodeDoubleClickAction.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNodeDoubleClickAction()
		{
			this.nodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.Default;
		}
		#endregion NodeDoubleClickAction

		#region AllowDelete
		/// <summary>
		/// Returns or sets a whether Del key is handled internally by the UltraTreeControl
		/// to delete selected leaf nodes.
		/// </summary>
		[LocalizedDescription("LD_Override_P_AllowDelete")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }

			set
			{
				if ( this.allowDelete  != value )
				{
					this.allowDelete  = value;
					this.NotifyPropChange( PropertyIds.AllowDelete );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowDelete   value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAllowDelete()
		{
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset AllowDelete Property to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowDelete()
		{
			this.allowDelete = DefaultableBoolean.Default;
		}

		#endregion //AllowDelete

		#region AllowAutoDragExpand

		/// <summary>
		/// Returns or sets a whether the drop target will be expanded automatically when dragged over during a drag drop operation.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to <b>True</b> then a node will automaticalyl be expanded when the end-user has dragged over the node during a drag-drop operation. If set to <b>False</b> then the behavior is similar to that of Window Explorer - the node contnets are never automatically expanded as a result of a drag drop operation.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_AllowAutoDragExpand")]
		[LocalizedCategory("LC_Behavior")]
		public AllowAutoDragExpand AllowAutoDragExpand
		{
			get { return this.allowAutoDragExpand; }

			set
			{
				if ( this.allowAutoDragExpand != value )
				{
					this.allowAutoDragExpand = value;
					this.NotifyPropChange( PropertyIds.AllowAutoDragExpand );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowAutoDragExpand   value is other than AllowAutoDragExpand.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAllowAutoDragExpand()
		{
			return this.allowAutoDragExpand != Infragistics.Win.UltraWinTree.AllowAutoDragExpand.Default;
		}

		/// <summary>
		/// Resets the AllowAutoDragExpand to AllowAutoDragExpand.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowAutoDragExpand()
		{
			this.allowAutoDragExpand = Infragistics.Win.UltraWinTree.AllowAutoDragExpand.Default;
		}

		#endregion //AllowAutoDragExpand

		#region TipStyleNode

		/// <summary>
		/// Determines if and when node ToolTips will be displayed.
		/// </summary>
		///  <remarks>
		/// <p class="body">If ToolTips are enabled (TipStyleNode is not Hide), the Tag property of node items may be used to 
		/// specify a ToolTip for either the node's tag or the node. In a pre-Onnode effect,  any associated 
		/// ToolTip text is displayed. If the pointer continues to hover over a node item in the UltraTreeControl, 
		/// the tooltip will be displayed beyond the bounds of the control. If the Node has a Tooltip associated with it
		/// then the control derives its own tip from the node label.</p>
		/// <p class="body">Default is Hide which indicates that there will be no ToolTips displayed.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_TipStyleNode")]
		[LocalizedCategory("LC_Behavior")]
		public TipStyleNode TipStyleNode
		{
			get
			{
				return this.tipStyleNode;
			}

			set
			{
				if ( this.tipStyleNode != value )
				{
					// Undefined values are rejected only on an actual change.
					if ( !Enum.IsDefined( typeof( TipStyleNode ), value ) )
						throw new ArgumentException(SR.GetString("LE_ArgumentException_11") ); 

					this.tipStyleNode = value;
					this.NotifyPropChange( PropertyIds.TipStyleNode );
				}
			}
		}

		/// <summary>
		/// returns true if TipStyleNode is other than TipStyleNode.Default.
		/// </summary>
		/// <returns>True if settings the TipStyle is different from its default value</returns>
		public bool ShouldSerializeTipStyleNode()
		{
			return TipStyleNode.Default != this.TipStyleNode;
		}

		/// <summary>
		/// Resets the TipStyleNode property to its default value: TipStyleNode.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetTipStyleNode()
		{
			this.tipStyleNode = Infragistics.Win.UltraWinTree.TipStyleNode.Default;
		}
		#endregion //TipStyleNode

		#region Private vars for adding Appearance objects
		private AppearanceHolder[] appearanceHolders;

		private UltraTree treeControl;
		#endregion // Private vars for adding Appearance objects

		#region Private Vars
		private UIElementBorderStyle borderStyleNode;
		private int itemHeight;
		private DefaultableBoolean labelEdit;
		private DefaultableBoolean reserveCheckBoxSpace;
		private DefaultableBoolean reserveImageSpace;
		private SortType sort;
		private NodeStyle nodeStyle;
		private SelectType selectType;
		private SelectionStrategyBase selectionStrategy;
		private System.Drawing.Size imageSize;
		private System.Collections.IComparer sortComparer;
		private ShowExpansionIndicator showExpansionIndicator;
		private DefaultableBoolean hotTracking;
		private NodeDoubleClickAction nodeDoubleClickAction;
		private DefaultableBoolean allowDelete;
		private DefaultableBoolean allowCut;
		private DefaultableBoolean allowCopy;
		private DefaultableBoolean allowPaste;
		private AllowAutoDragExpand allowAutoDragExpand;
		private TipStyleNode tipStyleNode;
		private DefaultableBoolean drawImageBackground;
		private EmbeddableEditorBase editor;
		private System.Windows.Forms.Control editorControl;
		private string editorControlName;
		private int nodeSpacingBefore;
		private int nodeSpacingAfter;
		private int maxLabelWidth;
		private int maxLabelHeight;
		private DefaultableBoolean multiline;
		private DefaultableBoolean useEditor;
		private ShowEditorButtons showEditorButtons;

		/// <summary>
		/// The notification id for appearance slot i is read from this table by position.
		/// SetAppearance and OnSubObjectPropChanged both index it with the slot number, so its
		/// length and order decide which property id is raised for a change in each slot.
		/// </summary>
		private static readonly PropertyIds[] AppearancePropIds = new PropertyIds[]
			{
				PropertyIds.ActiveNodeAppearance,
				PropertyIds.ExpandedNodeAppearance,
				PropertyIds.HotTrackingNodeAppearance,
				PropertyIds.NodeAppearance,
				PropertyIds.SelectedNodeAppearance,
				PropertyIds.LabelEditAppearance
			};
		#endregion // Private Vars
	

		#region SerializationRoutines code region






		#region GetObjectData
		/// <summary>
		/// Gets a SerializationInfo used to serialize the Override.
		/// </summary>
		/// <param name="info">The SerializationInfo to be populated with serialization information.</param>
		/// <param name="context">The destination context for this serialization.</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{}


		#endregion // GetObjectData

		#region OnDeserialization
		/// <summary>
		/// This is implemented explicitly so that the runtime calls it after the whole object graph
		/// has been deserialized, and then forwards to the protected virtual hook.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			#region Hook up handlers
			// Event subscriptions are not carried through serialization, so the restored holders
			// are resubscribed here. Without this, edits to a deserialized appearance would never
			// reach this object's listeners. Empty slots are skipped.
			if ( null != this.appearanceHolders )
				foreach ( AppearanceHolder a in this.appearanceHolders)
					if ( null != a)
						a.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			#endregion // Hook up handlers

			// The derived-class hook runs after the handlers are attached, so an override of it
			// can rely on change notifications working.
			OnDeserialization( sender );
		}

		/// <summary>
		/// Called when the Deserialization of the Override object has finished.
		/// </summary>
		/// <param name="sender">The sender object that raised the IDeserialization callback.</param>
		protected virtual void OnDeserialization(object sender)		{}
		#endregion //OnDeserialization
		#endregion // SerializationRoutines

		#region Editor
		/// <summary>
		/// The editor object to be used
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public EmbeddableEditorBase Editor
		{
			get 
			{
				return this.editor;
			}
			set
			{
				if ( value != this.editor )
				{
					this.editor = value;
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}
		#endregion //Editor

		#region EditorControl
		/// <summary>
		/// The embeddable editor control from which to consume the Editor object to use.
		/// </summary>
		/// <remarks>
		/// If the Editor property is directly set then it takes precedence over this property.
		/// However, if both the Editor and EditorControl properties are null, then the Editor object
		/// from the control set to the EditorControl property is used.
		/// </remarks>
		[LocalizedDescription("LD_OverrideTypeConverter_P_EditorControl")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		public System.Windows.Forms.Control EditorControl
		{
			get
			{
				// SSP 1/17/05 - Return the EditorControl from the GridEditorControl collection.
				// Restore the EditorControl from the control name.
				//
				// ----------------------------------------------------------------------
				if ( null == this.editorControl && null != this.editorControlName
					&& null != this.treeControl && !this.treeControl.Initializing && !this.treeControl.Disposing && !this.treeControl.IsDisposed )
				{
					try
					{
						// Looking up controls in the container needs window access, so that
						// permission is asserted for the lookup. A SecurityException leaves the
						// stored name in place, so a later read can try again.
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						uiPermission.Assert();

						Control container = this.treeControl.EditorControlContainer;
						Control currentControl = null;

						if ( null != container )
							currentControl = Infragistics.Win.Utilities.FindContainedControlByName( container, this.editorControlName );

						// Only a control that provides an embeddable editor is accepted. Any other
						// match, or no match, leaves editorControl null.
						if ( currentControl is IProvidesEmbeddableEditor )
							this.editorControl = currentControl;

						// The name is cleared after one lookup attempt, whether or not it
						// succeeded. This keeps the getter from searching the container again on
						// every read.
						this.editorControlName = null;
					}
					catch ( SecurityException )
					{}
				}
				// ----------------------------------------------------------------------

				return this.editorControl;
			}
			set
			{
				if ( value != this.editorControl )
				{
					// SSP 1/17/05 - Return the EditorControl from the GridEditorControl collection.
					// Restore the EditorControl from the control name.
					// Moved the check for the IProvidesEmbeddableEditor down to restoring
					// the control from the control name.
					//
					// ------------------------------------------------------------------------
					if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
						throw new System.ArgumentException( SR.GetString("LER_Exception_ControlMustImplementIProvidesEmbeddableEditor") );
					// ------------------------------------------------------------------------

					this.editorControl = value;

					// An explicit assignment overrides any name still waiting to be resolved from
					// deserialization.
					this.editorControlName = null;

					this.NotifyPropChange( PropertyIds.EditorControl );
				}
			}
		}

		/// <summary>
		/// Returns true if editor control should be serialized.
		/// </summary>
		/// <returns>True if editor control should be serialized.</returns>
		public bool ShouldSerializeEditorControl()
		{
			// This goes through the getter, so asking whether to serialize can resolve a pending
			// control name as a side effect.
			return null != this.EditorControl;
		}

		/// <summary>
		/// Resets the Editor property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetEditor()
		{
			this.Editor = null;
		}

		/// <summary>
		/// Resets the EditorControl property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}
		#endregion // EditorControl

		#region EditorResolved
		// SSP 1/17/05 - Return the EditorControl from the GridEditorControl collection.
		// Added EditorResolved property.
		// 
		internal EmbeddableEditorBase EditorResolved
		{
			get
			{
				// An editor that was set directly takes precedence. Otherwise the editor comes
				// from EditorControl, which may resolve a pending name. If neither is present the
				// result is null.
				if ( null != this.editor )
					return this.editor;

				IProvidesEmbeddableEditor providesEditor = this.EditorControl as IProvidesEmbeddableEditor;
				if ( null != providesEditor )
					return providesEditor.Editor;

				return null;
			}
		}
		#endregion // EditorResolved

		#region NodeSpacingBefore

		/// <summary>
		/// Returns or sets the amount of spacing before a tree nodes
		/// default value is -1, when the value is -1 the value defaults 
		/// to the value of the Tree.NodeSpacingBefore
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_OverrideTypeConverter_P_NodeSpacingBefore")]
		public int NodeSpacingBefore
		{
			get { return this.nodeSpacingBefore; }
			set 
			{  
				// -1 means "use the tree's value". Anything below -1 throws, and 0 or more is an
				// explicit spacing. The check runs before the equality test, so an invalid value
				// throws even if the same value were stored.
				if ( value < -1 )
				{
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V3_Exception_34"), value, SR.GetString("LE_V3_Exception_35") );
				}

				if ( value != this.nodeSpacingBefore )
				{
					this.nodeSpacingBefore = value;
					this.NotifyPropChange( PropertyIds.NodeSpacingBefore );
				}
			}
		}

		/// <summary>
		/// This method returns True if the NodeSpacingBefore method value has been changed from its default (-1)
		/// </summary>
		public bool ShouldSerializeNodeSpacingBefore()
		{
			// Only values of 0 or more are persisted, which matches the -1 default.
			return this.NodeSpacingBefore >= 0;
		}

		/// <summary>
		/// Resets the property to its default value (-1).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNodeSpacingBefore()
		{
			// This goes through the setter, so -1 passes validation and raises a notification when
			// the value changes.
			this.NodeSpacingBefore = -1;
		}
		#endregion NodeSpacingBefore

		#region NodeSpacingAfter
		/// <summary>
		/// Returns or sets the amount of spacing after a tree node
		/// default value is -1, when the value is -1 the value defaults 
		/// to the value of the Tree.NodeSpacingAfter
		/// </summary>
		[LocalizedDescription("LD_OverrideTypeConverter_P_NodeSpacingAfter")]
		[LocalizedCategory("LC_Appearance")]
		public int NodeSpacingAfter
		{
			get { return this.nodeSpacingAfter; }
			set 
			{ 
				// The same rule as NodeSpacingBefore applies: -1 defers to the tree and values
				// below -1 throw.
				if ( value < -1 )
				{
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V3_Exception_36"), value, SR.GetString("LE_V3_Exception_35") );
				}
				
				if ( value != this.nodeSpacingAfter )
				{
					this.nodeSpacingAfter = value;
					this.NotifyPropChange( PropertyIds.NodeSpacingAfter );
				}
			}
		}

		/// <summary>
		/// This method returns True if the NodeSpacingAfter method value has been changed from its default (-1)
		/// </summary>
		public bool ShouldSerializeNodeSpacingAfter()
		{
			return this.NodeSpacingAfter >= 0;
		}

		/// <summary>
		/// Resets the property to its default value (-1).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNodeSpacingAfter()
		{
			this.NodeSpacingAfter = -1;
		}
		#endregion NodeSpacingAfter

		#region MaxLabelHeight
		/// <summary>
		/// Returns or sets the maximum label height for node labels. -1 means
		/// use the control's MaxLabelHeight property instead
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_OverrideTypeConverter_P_MaxLabelHeight")]
		public int MaxLabelHeight 
		{ 
			get 
			{ 
				return this.maxLabelHeight; 
			}
			set 
			{ 
				// -1 defers to the control's MaxLabelHeight, and lower values throw.
				if ( value < -1 )
				{
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V3_Exception_37"), value, SR.GetString("LE_V3_Exception_35") );
				}

				if ( value != this.maxLabelHeight )
				{
					this.maxLabelHeight = value;
					this.NotifyPropChange( PropertyIds.MaxLabelHeight );
				}
			}
		}

		/// <summary>
		/// This method returns True if the MaxLabelHeight method value has been changed from its default (-1)
		/// </summary>
		public bool ShouldSerializeMaxLabelHeight()
		{
			return this.MaxLabelHeight >= 0;
		}

		/// <summary>
		/// Resets the property to its default value (-1).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetMaxLabelHeight()
		{
			this.MaxLabelHeight = -1;
		}
		#endregion MaxLabelHeight

		#region MaxLabelWidth
		/// <summary>
		/// Returns or sets the maximum label width for node labels. -1 means
		/// use the control's MaxLabelWidth property instead
		/// </summary>
		[LocalizedDescription("LD_OverrideTypeConverter_P_MaxLabelWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxLabelWidth 
		{ 
			get 
			{ 
				return this.maxLabelWidth; 
			}
			set 
			{ 
				// -1 defers to the control's MaxLabelWidth, and lower values throw.
				if ( value < -1 )
				{
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V3_Exception_38"), value, SR.GetString("LE_V3_Exception_35") );
				}

				if ( value != this.maxLabelWidth )
				{
					this.maxLabelWidth = value;
					this.NotifyPropChange( PropertyIds.MaxLabelWidth );
				}
			}
		}

		/// <summary>
		/// This method returns True if the MaxLabelWidth method value has been changed from its default (-1)
		/// </summary>
		public bool ShouldSerializeMaxLabelWidth()
		{
			return this.MaxLabelWidth >= 0;
		}

		/// <summary>
		/// Resets the property to its default value (-1).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetMaxLabelWidth()
		{
			this.MaxLabelWidth = -1;
		}
		#endregion MaxLabelWidth

		#region Multiline
		/// <summary>
		/// Determines if node label text is wrapped to fit the nodes.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_OverrideTypeConverter_P_Multiline")]
		public DefaultableBoolean Multiline
		{
			get { return this.multiline; }
			set 
			{ 
				if ( value != this.multiline )
				{
					// The enum check runs only when the value differs from the current one.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V3_Exception_39") );

					this.multiline = value;
					this.NotifyPropChange( PropertyIds.Multiline );
				}
			}
		}

		/// <summary>
		/// Returns true if the Multiline property has been set (will be persisted)
		/// </summary>
		public bool ShouldSerializeMultiline()
		{
			return this.multiline != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value (DefaultableBoolean.Default).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetMultiline()
		{
			// This goes through the setter, so a reset raises a notification if the value was set.
			this.Multiline = DefaultableBoolean.Default;
		}
		#endregion Multiline

		#region ShowEditorButtons
		/// <summary>
		/// Determines if the node label edit buttons are shown.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_OverrideTypeConverter_P_ShowEditorButtons")]
		public ShowEditorButtons ShowEditorButtons
		{
			get { return this.showEditorButtons; }
			set 
			{ 
				if ( value != this.showEditorButtons )
				{
					// The enum check runs only when the value differs from the current one.
					if ( !Enum.IsDefined( typeof( ShowEditorButtons ), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V3_Exception_40") );

					this.showEditorButtons = value;
					this.NotifyPropChange( PropertyIds.ShowEditorButtons );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowEditorButtons property has been set (will be persisted)
		/// </summary>
		public bool ShouldSerializeShowEditorButtons()
		{
			return this.showEditorButtons != ShowEditorButtons.Default;
		}

		/// <summary>
		/// Resets the property to its default value (ShowEditorButtons.Default).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetShowEditorButtons()
		{
			this.ShowEditorButtons = ShowEditorButtons.Default;
		}
		#endregion ShowEditorButtons

		#region UseEditor
		/// <summary>
		/// Determines when to use editor embeddable UI to modify the label of a node.
		/// </summary>
		[LocalizedDescription("LD_OverrideTypeConverter_P_UseEditor")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean UseEditor
		{
			get { return this.useEditor; }
			set 
			{ 
				if ( value != this.useEditor )
				{
					// The enum check runs only when the value differs from the current one.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V3_Exception_41") );

					this.useEditor = value;
					this.NotifyPropChange( PropertyIds.UseEditor );
				}
			}
		}

		/// <summary>
		/// Returns true if the UseEditor property has been set (will be persisted)
		/// </summary>
		public bool ShouldSerializeUseEditor()
		{
			return this.useEditor != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value (DefaultableBoolean.Default).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetUseEditor()
		{
			this.UseEditor = DefaultableBoolean.Default;
		}
		#endregion UseEditor

		#region AllowCopy

		/// <summary>
		/// DefaultableBoolean property that indicates whether user is allowed to copy nodes into clipboard for this node.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default is = <b>False</b> which indicates that the end-user will not be able to copy nodes into Clipboard.</p>
		/// </remarks>
		[LocalizedDescription("LD_OverrideTypeConverter_P_AllowCopy")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowCopy
		{
			get { return this.allowCopy; }

			set
			{
				if ( this.allowCopy != value )
				{
					this.allowCopy = value;
					this.NotifyPropChange( PropertyIds.AllowCopy );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowCopy   value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAllowCopy()
		{
			// Clipboard rights are persisted only when explicitly True or False.
			return this.allowCopy != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset AllowCopy Property to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowCopy()
		{
			this.allowCopy = DefaultableBoolean.Default;
		}

		#endregion //AllowCopy

		#region AllowCut

		/// <summary>
		/// DefaultableBoolean property that indicates whether user is allowed to Cut nodes into clipboard for this node.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default is = <b>False</b> which indicates that the end-user will not be able to Cut nodes into Clipboard.</p>
		/// </remarks>
		[LocalizedDescription("LD_OverrideTypeConverter_P_AllowCut")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowCut
		{
			get { return this.allowCut; }

			set
			{
				if ( this.allowCut != value )
				{
					this.allowCut = value;
					this.NotifyPropChange( PropertyIds.AllowCut );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowCut   value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAllowCut()
		{
			return this.allowCut != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset AllowCut Property to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowCut()
		{
			this.allowCut = DefaultableBoolean.Default;
		}

		#endregion //AllowCut

		#region AllowPaste

		/// <summary>
		/// DefaultableBoolean property that indicates whether user is allowed to paste nodes from clipboard for this node.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default is = <b>False</b> which indicates that the end-user will not be able to paste nodes from Clipboard.</p>
		/// </remarks>
		[LocalizedDescription("LD_OverrideTypeConverter_P_AllowPaste")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowPaste
		{
			get { return this.allowPaste; }

			set
			{
				if ( this.allowPaste != value )
				{
					this.allowPaste = value;
					this.NotifyPropChange( PropertyIds.AllowPaste );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowPaste   value specified is other than DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAllowPaste()
		{
			return this.allowPaste != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Reset AllowPaste Property to DefaultableBoolean.Default
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowPaste()
		{
			this.allowPaste = DefaultableBoolean.Default;
		}

		#endregion //AllowPaste
    
		#region NumOfAppearances Property
		internal int NumOfAppearances
		{
			get
			{
				// This is derived from the constant rather than from the array, so it gives the
				// slot count even while the lazily created array is still null. With
				// LastOverrideAppearanceIndex = 5 it returns 6.
				return LastOverrideAppearanceIndex + 1;
			}
		}
		#endregion // NumOfAppearances Property

		#region OverrideAppearanceIndex
		/// <summary>
		/// Indexes of the appearances held by the Override.
		/// </summary>
		internal enum OverrideAppearanceIndex : int
		{
			/// <summary>
			/// These values are used directly as array indexes into the appearance holders and into
			/// AppearancePropIds. They must stay zero-based and contiguous, and the last one must
			/// match LastOverrideAppearanceIndex.
			/// </summary>
			ActiveNode = 0,
			ExpandedNode = 1,
			HotTrackingNode = 2,
			Node = 3,
			SelectedNode = 4,
			LabelEdit = 5,
		}
		#endregion // OverrideAppearanceIndex
	}
}
