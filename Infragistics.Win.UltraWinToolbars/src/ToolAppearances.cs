namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Diagnostics;
	using System.Collections;
    using System.ComponentModel;	
	using System.Windows.Forms;
	using System.Runtime.Serialization;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// Object that manages a tool's appearances.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class ToolAppearances : SubObjectBase, ISerializable
	{
		#region Private Variables

		/// <summary>
		/// Owner of this object. It is null after deserialization until Initialize sets it, and
		/// every path to the manager is null while it is missing.
		/// </summary>
		private ToolPropsBase toolPropsBase = null;
			
		// Core appearance properties
		private AppearanceHolder				appearanceHolder					= null;
		/// <summary>
		/// Each holder stays null until its property is first read or set, or until it is restored
		/// from saved data. Null means "never used", and the Has and ShouldSerialize members rely
		/// on that.
		/// </summary>
		private AppearanceHolder				appearanceOnMenuHolder				= null;
		private AppearanceHolder				appearanceOnToolbarHolder			= null;
		private AppearanceHolder				hotTrackAppearanceHolder			= null;
		private AppearanceHolder				hotTrackAppearanceOnMenuHolder		= null;
		private AppearanceHolder				hotTrackAppearanceOnToolbarHolder	= null;
		private AppearanceHolder				pressedAppearanceHolder				= null;
		private AppearanceHolder				pressedAppearanceOnMenuHolder		= null;
		private AppearanceHolder				pressedAppearanceOnToolbarHolder	= null;

		// Internal state
		private bool		isInitializing		= false;

		// Maps serialized property names to their indexes
		private static Hashtable propertyTable = null;

		/// <summary>
		/// Indexes of the serialized entries, used only to switch on after the name lookup. The
		/// numbers need only be distinct, because saved data carries the names, not these values.
		/// </summary>
		private enum SerializationIndex
		{
			Appearance = 0,
			AppearanceOnMenu = 1,
			AppearanceOnToolbar = 2,
			HotTrackAppearance = 3,
			HotTrackAppearanceOnMenu = 4,
			HotTrackAppearanceOnToolbar = 5,
			PressedAppearance = 6,
			PressedAppearanceOnMenu = 7,
			PressedAppearanceOnToolbar = 8,
			Tag = 9
		}

		#endregion Private Variables

		#region Constructor/Destructor

		/// <summary>
		/// Normal construction. Every holder starts null, and nothing is allocated until a style is
		/// first used.
		/// </summary>
		internal ToolAppearances( ToolPropsBase toolPropsBase )
		{
			this.toolPropsBase = toolPropsBase;
		}

		#region ISerializable methods

		/// <summary>
		/// Constructor for Infragistics.Win.UltraWinToolbars.Tool.Appearances that is called during deserialization of the object.
		/// </summary>
		/// <param name="info">An Infragistics.Shared.Serialization.UltraSerializationInfo instance filled with data associated with this tool's appearance object</param>
		/// <param name="context">The stream from which the object is being deserialized.</param>
		protected ToolAppearances( SerializationInfo info, StreamingContext context )
		{
			// initialize the property table
			//
			if ( null == ToolAppearances.propertyTable )
			{
				// The table is built once and shared by all instances. Its keys must stay equal to
				// the strings GetObjectData writes, or saved values would no longer be read back.
				// Hashtable.Add throws on a duplicate key, so every name may appear only once.
				Hashtable table = new Hashtable( 20, 0.5f );
				table.Add( "Appearance", (int)SerializationIndex.Appearance );
				table.Add( "AppearanceOnMenu", (int)SerializationIndex.AppearanceOnMenu );
				table.Add( "AppearanceOnToolbar", (int)SerializationIndex.AppearanceOnToolbar );
				table.Add( "HotTrackAppearance", (int)SerializationIndex.HotTrackAppearance );
				table.Add( "HotTrackAppearanceOnMenu", (int)SerializationIndex.HotTrackAppearanceOnMenu );
				table.Add( "HotTrackAppearanceOnToolbar", (int)SerializationIndex.HotTrackAppearanceOnToolbar );
				table.Add( "PressedAppearance", (int)SerializationIndex.PressedAppearance );
				table.Add( "PressedAppearanceOnMenu", (int)SerializationIndex.PressedAppearanceOnMenu );
				table.Add( "PressedAppearanceOnToolbar", (int)SerializationIndex.PressedAppearanceOnToolbar );
				table.Add( "Tag", (int)SerializationIndex.Tag );
				// The finished table is published only after it is fully filled. Another thread
				// that sees a non-null table therefore never sees it half built.
				ToolAppearances.propertyTable = table;
			}

			//Initialize the private members
			//
			this.toolPropsBase						= null;
			this.appearanceHolder					= null;
			this.appearanceOnMenuHolder				= null;
			this.appearanceOnToolbarHolder			= null;
			this.hotTrackAppearanceHolder			= null;
			this.hotTrackAppearanceOnMenuHolder		= null;
			this.hotTrackAppearanceOnToolbarHolder	= null;
			this.pressedAppearanceHolder			= null;
			this.pressedAppearanceOnMenuHolder		= null;
			this.pressedAppearanceOnToolbarHolder	= null;

			// A restored object starts outside a copy, so the setters notify normally.
			this.isInitializing = false;

			// Process all the serialization entries
			//
			foreach ( SerializationEntry entry in info )
			{
				string fieldName	= entry.Name;
				// A null name, or a name missing from the table, gives a null index, and the entry
				// is then ignored.
				Object	boxedIndex	= null != fieldName ? ToolAppearances.propertyTable[fieldName] : null;

				if ( null != boxedIndex )
				{
					// Get the integer index values of the string so we can switch off it
					//
					int index = (int)boxedIndex;
					// Each case fills one holder. An entry that appears twice overwrites the
					// earlier value, so the last one read wins.
					switch ( index )
					{
						case (int)SerializationIndex.Appearance:
							// The restored holder has no handler attached at this point. Until
							// Initialize runs, edits to it are not reported to the tool.
							this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.AppearanceOnMenu:
							this.appearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.AppearanceOnToolbar:
							this.appearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.HotTrackAppearance:
							this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.HotTrackAppearanceOnMenu:
							this.hotTrackAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.HotTrackAppearanceOnToolbar:
							this.hotTrackAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.PressedAppearance:
							this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.PressedAppearanceOnMenu:
							this.pressedAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.PressedAppearanceOnToolbar:
							this.pressedAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
							break;
						case (int)SerializationIndex.Tag:
							// The tag is read by the base class, which keeps it apart from the
							// nine styles.
							base.DeserializeTag( entry );
							break;
					}
				}
			}
		}

		/// <summary>
		/// Writes only the styles whose ShouldSerialize test passes. Styles never created, or left
		/// at their defaults, are omitted from the stream and come back as null when it is read.
		/// The names written here must match the keys of propertyTable.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // ShouldSerializeAppearance checks for the holder first, so a null holder is never
            // passed on to be serialized.
            if ( this.ShouldSerializeAppearance() )
                Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

            if ( this.ShouldSerializeAppearanceOnMenu() )
                Utils.SerializeProperty( info, "AppearanceOnMenu", this.appearanceOnMenuHolder );

            if ( this.ShouldSerializeAppearanceOnToolbar() )
                Utils.SerializeProperty( info, "AppearanceOnToolbar", this.appearanceOnToolbarHolder );

            if ( this.ShouldSerializeHotTrackAppearance() )
                Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

            if ( this.ShouldSerializeHotTrackAppearanceOnMenu() )
                Utils.SerializeProperty( info, "HotTrackAppearanceOnMenu", this.hotTrackAppearanceOnMenuHolder );

            if ( this.ShouldSerializeHotTrackAppearanceOnToolbar() )
                Utils.SerializeProperty( info, "HotTrackAppearanceOnToolbar", this.hotTrackAppearanceOnToolbarHolder );

            if ( this.ShouldSerializePressedAppearance() )
                Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

            if ( this.ShouldSerializePressedAppearanceOnMenu() )
                Utils.SerializeProperty( info, "PressedAppearanceOnMenu", this.pressedAppearanceOnMenuHolder );

            if ( this.ShouldSerializePressedAppearanceOnToolbar() )
                Utils.SerializeProperty( info, "PressedAppearanceOnToolbar", this.pressedAppearanceOnToolbarHolder );

            // The tag is written last, by the base class. Because entries are matched by name,
            // this position has no effect when the stream is read.
            base.SerializeTag( info );
		}
        #endregion //ISerializable methods
		#endregion Constructor/Destructor

        #region Base Class Overrides

        #region OnSubObjectPropChanged

        /// <summary>
        /// This method is called when a property of a sub object has been modified.
        /// </summary>
        /// <param name="propChange">Identifies what property of the sub-object has been modified</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Finds which of the nine styles raised the change by comparing root appearance
            // objects, then reports it under that style's id. The Has test comes first so that a
            // null holder is never dereferenced. A change whose source matches none of them is not
            // passed on. Only the first match is reported, so if two holders shared one root
            // object, only the earlier one in this list would be notified.
            if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.Appearance, propChange);
            else if (this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.AppearanceOnMenu, propChange);
            else if (this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.AppearanceOnToolbar, propChange);
            else if (this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.HotTrackAppearance, propChange);
            else if (this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu, propChange);
            else if (this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar, propChange);
            else if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.PressedAppearance, propChange);
            else if (this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu, propChange);
            else if (this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.RootAppearance == propChange.Source )
                this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar, propChange );			
        }

        #endregion //OnSubObjectPropChanged

        #region ToString

        /// <summary>
        /// Returns human readable string representation of the Appearances object.
        /// </summary>
        /// <returns>Human readable string representation of the Appearances object</returns>
        public override string ToString()
        {
            // Only overrode ToString because we are using ExpandableObjectConverter
            // TypeConverter and there we append our type name to whatever the
            // ToString returns.
            //	
            return string.Empty;
        }

        #endregion //ToString

        #endregion //Base Class Overrides

        #region Public methods

		#region Appearance

		/// <summary>
		/// Tool appearance. 
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance 
		{
			// Reading the style creates it. Just looking at it from a designer or from code makes
			// HasAppearance true, provided the holder then reports an appearance.
			get
			{
				// The handler is attached only when the holder is created, so one holder is never
				// subscribed twice by this getter.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is set again on every read so the holder follows whichever
				// manager the tool belongs to now. With no manager, the holder keeps whatever
				// collection it had before.
				if (null != this.ToolbarsManager)
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceHolder.Appearance;
			}
			// The assignment is skipped only when a holder already exists, already holds an
			// appearance, and that appearance is the same reference as value. Any other case
			// assigns and then notifies.
			set
			{
				// A holder with no appearance always takes the new value, even when it compares
				// equal to value.
				if (null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

					// The collection is set before the value so the holder takes the new
					// appearance against the manager's list.
					this.appearanceHolder.Appearance = value;

					// Suppressed only while InitializeFrom is copying styles.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if Appearance has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the Appearance property to get and set the Appearance for a UIElement - unlike other subobjects, subobject remain null until their corresponding Appearance property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding Appearance Index. In order to determine whether an Appearance has been allocated for a particular element, you can check this HasAppearance property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{               
				// Never allocates. It is false both when the holder is null and when the holder
				// exists without an appearance, so it is safe to call when enumerating.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if Appearance should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeAppearance() 
		{
			// The Has test comes first, so the holder is never null when its own ShouldSerialize
			// is called.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets Appearance to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance() 
		{
			// Does nothing, and raises no notification, when the style was never created. The
			// holder itself is kept after Reset, so it is not set back to null.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		#endregion // Appearance

        #region AppearanceOnMenu

        /// <summary>
        /// Tool appearance when placed on a menu. 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use AppearanceOnMenu property to customize the appearance of a Tool when it is displayed on a menu. All appearance settings are first checked in the AppearancesOnMenu from the Tool, then the Tool and then the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_AppearanceOnMenu")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase AppearanceOnMenu 
        {
			// Same lazy creation as Appearance: reading this creates the holder and attaches the
			// change handler once.
			get
			{
				if ( null == this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder = new AppearanceHolder();
					this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targets the holder to the current manager's shared list on every read. With
				// no manager, the previous collection stays.
				if (null != this.ToolbarsManager)
					this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceOnMenuHolder.Appearance;
			}
			set
			{
				// Assigns unless a holder already holds this very appearance reference.
				if (null == this.appearanceOnMenuHolder || !this.appearanceOnMenuHolder.HasAppearance || value != this.appearanceOnMenuHolder.Appearance)
				{
					if ( null == this.appearanceOnMenuHolder )
					{
						this.appearanceOnMenuHolder = new AppearanceHolder();
						this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceOnMenuHolder.Appearance = value;

					// Quiet only while a copy from another tool is running.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.AppearanceOnMenu);
				}
			}
        }

		/// <summary>
		/// Returns true if AppearanceOnMenu has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the AppearanceOnMenu property to get and set the AppearanceOnMenu for a UIElement - unlike other subobjects, subobject remain null until their corresponding AppearanceOnMenu property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding AppearanceOnMenu Index. In order to determine whether an AppearanceOnMenu has been allocated for a particular element, you can check this HasAppearanceOnMenu property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearanceOnMenu
		{
			get
			{
				// Reports a created style without creating one.
				return null != this.appearanceOnMenuHolder && this.appearanceOnMenuHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if AppearanceOnMenu should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeAppearanceOnMenu() 
		{
			// The Has test guards against a null holder.
			return this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets AppearanceOnMenu to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearanceOnMenu() 
		{
			// A style that was never created is left alone and raises no change.
			if (this.HasAppearanceOnMenu)
			{
				this.appearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.AppearanceOnMenu);
			}
		}

		#endregion // AppearanceOnMenu

        #region AppearanceOnToolbar

		/// <summary>
		/// Tool appearance when placed on a toolbar. 
		/// </summary>
        /// <remarks>
        /// <p class="body">Use AppearanceOnToolbar property to customize the appearance of a Tool when it is displayed on a toolbar. All appearance settings are first checked in the AppearanceOfToolbar from the Tool, then from the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_AppearanceOnToolbar")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase AppearanceOnToolbar 
		{
			// Lazily creates the holder and subscribes to it, once.
			get
			{
				if ( null == this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder = new AppearanceHolder();
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The shared collection follows the tool's current manager. It is left as it was
				// when there is no manager.
				if (null != this.ToolbarsManager)
					this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// Reassigning the same appearance reference to a populated holder is a no-op and
				// raises nothing.
				if (null == this.appearanceOnToolbarHolder || !this.appearanceOnToolbarHolder.HasAppearance || value != this.appearanceOnToolbarHolder.Appearance)
				{
					if ( null == this.appearanceOnToolbarHolder )
					{
						this.appearanceOnToolbarHolder = new AppearanceHolder();
						this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceOnToolbarHolder.Appearance = value;

					// No notification while InitializeFrom is copying styles.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.AppearanceOnToolbar);
				}
			}
        }

		/// <summary>
		/// Returns true if AppearanceOnToolbar has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the AppearanceOnToolbar property to get and set the AppearanceOnToolbar for a UIElement - unlike other subobjects, subobject remain null until their corresponding AppearanceOnToolbar property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding AppearanceOnToolbar Index. In order to determine whether an AppearanceOnToolbar has been allocated for a particular element, you can check this HasAppearanceOnToolbar property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearanceOnToolbar
		{
			get
			{				
				// Never allocates the holder.
				return null != this.appearanceOnToolbarHolder && this.appearanceOnToolbarHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if AppearanceOnToolbar should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeAppearanceOnToolbar() 
		{
			// Short-circuits on a missing holder.
			return this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets AppearanceOnToolbar to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearanceOnToolbar() 
		{
			// No effect and no notification when the style was never created.
			if (this.HasAppearanceOnToolbar)
			{
				this.appearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.AppearanceOnToolbar);
			}
		}

		#endregion // AppearanceOnToolbar

        #region HotTrackAppearance

        /// <summary>
        /// Tool appearance displayed when the tool is hot tracked (i.e. the mouse, hovering over the tool). 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use HotTrackAppearance property to customize the appearance of a Tool when the Tool is hot tracked (i.e. when the mouse hovers over the tool). All appearance settings are first checked in the HotTrackAppearance from the Tool, then from the Tool and then from the Toolbar manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase HotTrackAppearance 
		{
			// Lazy creation on first read, with a single handler subscription.
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Kept in step with the current manager's list on each read.
				if (null != this.ToolbarsManager)
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Skipped only for the same reference on a populated holder.
				if (null == this.hotTrackAppearanceHolder || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance)
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;

					// Silent during a copy from another tool.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearance);
				}
			}
        }

		/// <summary>
		/// Returns true if HotTrackAppearance has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the HotTrackAppearance property to get and set the HotTrackAppearance for a UIElement - unlike other subobjects, subobject remain null until their corresponding HotTrackAppearance property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding HotTrackAppearance Index. In order to determine whether an HotTrackAppearance has been allocated for a particular element, you can check this HasHotTrackAppearance property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if HotTrackAppearance should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance() 
		{
			// The Has test prevents a null dereference.
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearance to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearance() 
		{
			// Unused styles are skipped without notifying.
			if (this.HasHotTrackAppearance)
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearance);
			}
		}

		#endregion // HotTrackAppearance

        #region HotTrackAppearanceOnMenu

        /// <summary>
        /// Tool appearance when placed on a menu and tracked. 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use HotTrackAppearanceOnMenu property to customize the appearance of a Tool when it is displayed on a Menu and the tool is hot tracked (i.e. the mouse hovers over the tool). All appearance settings are first checked in the HotTrackAppearanceOnMenu from the Tool, then from the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnMenu")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase HotTrackAppearanceOnMenu 
		{
			// Lazy creation on first read, with one subscription.
			get
			{
				if ( null == this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targeted to the current manager on each read.
				if (null != this.ToolbarsManager)
					this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceOnMenuHolder.Appearance;
			}
			set
			{
				// Skipped only when the holder already holds this exact reference.
				if (null == this.hotTrackAppearanceOnMenuHolder || !this.hotTrackAppearanceOnMenuHolder.HasAppearance || value != this.hotTrackAppearanceOnMenuHolder.Appearance)
				{
					if ( null == this.hotTrackAppearanceOnMenuHolder )
					{
						this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();
						this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceOnMenuHolder.Appearance = value;

					// Silent during InitializeFrom.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu);
				}
			}
        }

		/// <summary>
		/// Returns true if HotTrackAppearanceOnMenu has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the HotTrackAppearanceOnMenu property to get and set the HotTrackAppearanceOnMenu for a UIElement - unlike other subobjects, subobject remain null until their corresponding HotTrackAppearanceOnMenu property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding HotTrackAppearanceOnMenu Index. In order to determine whether an HotTrackAppearanceOnMenu has been allocated for a particular element, you can check this HasHotTrackAppearanceOnMenu property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearanceOnMenu
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.hotTrackAppearanceOnMenuHolder && this.hotTrackAppearanceOnMenuHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if HotTrackAppearanceOnMenu should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnMenu() 
		{
			// Guarded by the Has test.
			return this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearanceOnMenu to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearanceOnMenu() 
		{
			// No effect when the style was never created.
			if (this.HasHotTrackAppearanceOnMenu)
			{
				this.hotTrackAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu);
			}
		}

		#endregion // HotTrackAppearanceOnMenu

        #region HotTrackAppearanceOnToolbar

        /// <summary>
        /// Tool appearance when placed on a toolbar and tracked. 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use HotTrackAppearanceOnToolbar property to customize the appearance of a Tool when it is displayed on a Toolbar and the tool is hot tracked (i.e. the mouse hovers over the tool). All appearance settings are first checked in the HotTrackAppearanceOnToolbar from the Tool, then from the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnToolbar")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase HotTrackAppearanceOnToolbar 
		{
			// Lazy creation on first read, with one subscription.
			get
			{
				if ( null == this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targeted to the current manager on each read.
				if (null != this.ToolbarsManager)
					this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// Skipped only for the same reference on a populated holder.
				if (null == this.hotTrackAppearanceOnToolbarHolder || !this.hotTrackAppearanceOnToolbarHolder.HasAppearance || value != this.hotTrackAppearanceOnToolbarHolder.Appearance)
				{
					if ( null == this.hotTrackAppearanceOnToolbarHolder )
					{
						this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();
						this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceOnToolbarHolder.Appearance = value;

					// Silent during InitializeFrom.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar);
				}
			}
        }
        
		/// <summary>
		/// Returns true if HotTrackAppearanceOnToolbar has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the HotTrackAppearanceOnToolbar property to get and set the HotTrackAppearanceOnToolbar for a UIElement - unlike other subobjects, subobject remain null until their corresponding HotTrackAppearanceOnToolbar property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding HotTrackAppearanceOnToolbar Index. In order to determine whether an HotTrackAppearanceOnToolbar has been allocated for a particular element, you can check this HasHotTrackAppearanceOnToolbar property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearanceOnToolbar
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.hotTrackAppearanceOnToolbarHolder && this.hotTrackAppearanceOnToolbarHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if HotTrackAppearanceOnToolbar should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnToolbar() 
		{
			// Guarded by the Has test.
			return this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearanceOnToolbar to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearanceOnToolbar() 
		{
			// No effect when the style was never created.
			if (this.HasHotTrackAppearanceOnToolbar)
			{
				this.hotTrackAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar);
			}
		}

		#endregion // HotTrackAppearanceOnToolbar

        #region PressedAppearance

        /// <summary>
        /// Tool appearance displayed when the tool is pressed. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the PressedAppearance property to customize the appearance of a Tool when it is pressed (applies to toggle style and state buttons, state buttons in particular). All appearance settings are first checked in the PressedAppearance from the Tool, then from the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_PressedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase PressedAppearance 
		{
			// Lazy creation on first read, with one subscription.
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targeted to the current manager on each read.
				if (null != this.ToolbarsManager)
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				// Skipped only for the same reference on a populated holder.
				if (null == this.pressedAppearanceHolder || !this.pressedAppearanceHolder.HasAppearance || value != this.pressedAppearanceHolder.Appearance)
				{
					if ( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceHolder.Appearance = value;

					// Silent during InitializeFrom.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearance);
				}
			}
        }

		/// <summary>
		/// Returns true if PressedAppearance has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the PressedAppearance property to get and set the PressedAppearance for a UIElement - unlike other subobjects, subobject remain null until their corresponding PressedAppearance property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding PressedAppearance Index. In order to determine whether an PressedAppearance has been allocated for a particular element, you can check this HasPressedAppearance property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if PressedAppearance should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializePressedAppearance() 
		{
			// Guarded by the Has test.
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearance to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearance() 
		{
			// No effect when the style was never created.
			if (this.HasPressedAppearance)
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearance);
			}
		}

		#endregion // PressedAppearance

        #region PressedAppearanceOnMenu

        /// <summary>
        /// Tool appearance displayed when the tool is pressed and placed on a menu. 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use PressedAppearanceOnMenu property to customize the appearance of a Tool when it is displayed on a Menu and it is pressed (i.e. the mouse clicked and the mouse button is not released or the keyboard key is held down). All appearance settings are first checked in the PressedAppearanceOnMenu from the Tool, then from the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnMenu")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase PressedAppearanceOnMenu 
		{
			// Lazy creation on first read, with one subscription.
			get
			{
				if ( null == this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder = new AppearanceHolder();
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targeted to the current manager on each read.
				if (null != this.ToolbarsManager)
					this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceOnMenuHolder.Appearance;
			}
			set
			{
				// Skipped only for the same reference on a populated holder.
				if (null == this.pressedAppearanceOnMenuHolder || !this.pressedAppearanceOnMenuHolder.HasAppearance || value != this.pressedAppearanceOnMenuHolder.Appearance)
				{
					if ( null == this.pressedAppearanceOnMenuHolder )
					{
						this.pressedAppearanceOnMenuHolder = new AppearanceHolder();
						this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceOnMenuHolder.Appearance = value;

					// Silent during InitializeFrom.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu);
				}
			}
        }
        
		/// <summary>
		/// Returns true if PressedAppearanceOnMenu has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the PressedAppearanceOnMenu property to get and set the PressedAppearanceOnMenu for a UIElement - unlike other subobjects, subobject remain null until their corresponding PressedAppearanceOnMenu property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding PressedAppearanceOnMenu Index. In order to determine whether an PressedAppearanceOnMenu has been allocated for a particular element, you can check this HasPressedAppearanceOnMenu property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnToolbar"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearanceOnMenu
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.pressedAppearanceOnMenuHolder && this.pressedAppearanceOnMenuHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if PressedAppearanceOnMenu should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnMenu() 
		{
			// Guarded by the Has test.
			return this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearanceOnMenu to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearanceOnMenu() 
		{
			// No effect when the style was never created.
			if (this.HasPressedAppearanceOnMenu)
			{
				this.pressedAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu);
			}
		}

		#endregion // PressedAppearanceOnMenu

        #region PressedAppearanceOnToolbar

        /// <summary>
        /// Tool appearance displayed when the tool is pressed and placed on a toolbar. 
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use PressedAppearanceOnToolbar property to customize the appearance of a Tool when it is displayed on a Toolbar and it is pressed (i.e. the mouse clicked and the mouse button is not released or the keyboard key is held down). All appearance settings are first checked in the PressedAppearanceOnToolbar from the Tool, then the Tool and then from the Toolbars manager. The appearance objects are resolved on a property by property basis.</p>
        /// </remarks>
        [LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnToolbar")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase PressedAppearanceOnToolbar 
		{
			// Lazy creation on first read, with one subscription.
			get
			{
				if ( null == this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Re-targeted to the current manager on each read.
				if (null != this.ToolbarsManager)
					this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// Skipped only for the same reference on a populated holder.
				if (null == this.pressedAppearanceOnToolbarHolder || !this.pressedAppearanceOnToolbarHolder.HasAppearance || value != this.pressedAppearanceOnToolbarHolder.Appearance)
				{
					if ( null == this.pressedAppearanceOnToolbarHolder )
					{
						this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();
						this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if (null != this.ToolbarsManager)
						this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceOnToolbarHolder.Appearance = value;

					// Silent during InitializeFrom.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar);
				}
			}
        }

		/// <summary>
		/// Returns true if PressedAppearanceOnToolbar has been allocated (it is lazily allocated for performance reasons)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used in conjunction with the PressedAppearanceOnToolbar property to get and set the PressedAppearanceOnToolbar for a UIElement - unlike other subobjects, subobject remain null until their corresponding PressedAppearanceOnToolbar property is first referenced for performance reasons. Once the property is referenced, is allocated with default values and can be enumerated from the collection with its corresponding PressedAppearanceOnToolbar Index. In order to determine whether an PressedAppearanceOnToolbar has been allocated for a particular element, you can check this HasPressedAppearanceOnToolbar property (which is read only).</p>
		/// <p class="body">We provide read only properties so that enumerating them from the collection does not allocate up unnecessary memory for it.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearanceOnMenu"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearanceOnToolbar
		{
			get
			{				
				// Null-safe, and never allocates.
				return null != this.pressedAppearanceOnToolbarHolder && this.pressedAppearanceOnToolbarHolder.HasAppearance;
			}
		}			

		/// <summary>
		/// Returns true if PressedAppearanceOnToolbar should be serialized at design-time
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnToolbar() 
		{
			// Guarded by the Has test.
			return this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearanceOnToolbar to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearanceOnToolbar() 
		{
			// No effect when the style was never created.
			if (this.HasPressedAppearanceOnToolbar)
			{
				this.pressedAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar);
			}
		}

		#endregion // PressedAppearanceOnToolbar    
    
        #endregion //Public methods

        #region Non-Public methods

        #region ToolbarsManager

        /// <summary>
        /// Null while there is no owner, for example right after deserialization and before
        /// Initialize runs.
        /// </summary>
        internal ToolBase Tool
        {
            get { return null != toolPropsBase ? toolPropsBase.Tool : null; }
        }

        /// <summary>
        /// Null when there is no owner, or when the tool is not attached to a manager. Every caller
        /// in this class checks for null before using the result.
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get 
            { 
			    if ( null != this.Tool )
				    return this.Tool.ToolbarsManager;

                return null;
            }
        }
 
        #endregion ToolbarsManager

        #region Reset

        /// <summary>
        /// Resets all properties of the ToolAppearances object.
        /// </summary>		
        public virtual void Reset()
        {
            this.ResetAppearance();
            this.ResetAppearanceOnMenu();
            this.ResetAppearanceOnToolbar();
            this.ResetHotTrackAppearance();
            this.ResetHotTrackAppearanceOnMenu();
            this.ResetHotTrackAppearanceOnToolbar();
            this.ResetPressedAppearance();
            this.ResetPressedAppearanceOnMenu();
            this.ResetPressedAppearanceOnToolbar();

            // The tag is reset last, by the base class, after all nine styles.
            this.ResetTag();
        }

        #endregion Reset

		#region ShouldSerialize
		
		/// <summary>
		/// Returns true if any property need to be serialized
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			// True as soon as any one style or the tag needs saving. The || operator stops at the
			// first true result, so the remaining checks are skipped.
			return this.ShouldSerializeAppearance() ||
                this.ShouldSerializeAppearanceOnMenu() ||
				this.ShouldSerializeAppearanceOnToolbar() ||
				this.ShouldSerializeHotTrackAppearance() ||
				this.ShouldSerializeHotTrackAppearanceOnMenu() ||
				this.ShouldSerializeHotTrackAppearanceOnToolbar() ||
				this.ShouldSerializePressedAppearance() ||
                this.ShouldSerializePressedAppearanceOnMenu() ||
                this.ShouldSerializePressedAppearanceOnToolbar() || 
                this.ShouldSerializeTag();
		}

		#endregion // ShouldSerialize

		#region Initialize

		/// <summary>
		/// Attaches a deserialized or re-parented object to its tool. Holders created by the
		/// deserialization constructor have no shared collection and no change handler, so both are
		/// attached here. Nothing is done when the tool has no manager yet, which leaves the
		/// holders detached until a later call finds one.
		/// </summary>
		internal void Initialize( ToolPropsBase toolPropsBase )
		{
			// The owner is stored first because ToolbarsManager below is reached through it.
			// Checking the manager before this assignment would use the old owner.
			this.toolPropsBase = toolPropsBase;

			// Only holders that already exist are wired up. Styles never used stay null, so this
			// step allocates nothing for them.
			if ( null != this.ToolbarsManager )
			{
				// Appearance
				//
				if ( null != this.appearanceHolder )
				{
					// Points the holder at the manager's shared appearance list so it resolves
					// against the same list the other tools use.
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
					// Subscribes so that edits inside this style reach OnSubObjectPropChanged and
					// are reported as an Appearance change.
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// AppearanceOnMenu
				//
				if ( null != this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// AppearanceOnToolbar
    			//
				if ( null != this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// HotTrackAppearance
				//
				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// HotTrackAppearanceOnMenu
				//
				if ( null != this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// HotTrackAppearanceOnToolbar
				//
				if ( null != this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// PressedAppearance
				//
				if ( null != this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// PressedAppearanceOnMenu
				//
				if ( null != this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// PressedAppearanceOnToolbar
				//
				if ( null != this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

			}
		}
		#endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Copies every style that the source has actually created, as a clone, so the two tools
		/// never share one appearance object and editing one leaves the other unchanged. Styles the
		/// source never created are left untouched here rather than reset, so any style this object
		/// already holds stays as it was. isInitializing is raised for the whole copy so the nine
		/// setters raise no change notification of their own, and the finally block lowers the flag
		/// again even if a Clone call throws partway.
		/// </summary>
		internal void InitializeFrom( ToolAppearances source )
		{
			// While this flag is set, each property setter skips NotifyPropChange. A copy
			// therefore happens quietly rather than firing up to nine separate notifications.
			this.isInitializing = true;

			try
			{
				// Appearance
				//
				if ( source.HasAppearance )
					this.Appearance = source.Appearance.Clone();

				// AppearanceOnMenu
				//
				if ( source.HasAppearanceOnMenu )
					this.AppearanceOnMenu = source.AppearanceOnMenu.Clone();

				// AppearanceOnToolbar
				//
				if ( source.HasAppearanceOnToolbar )
					this.AppearanceOnToolbar = source.AppearanceOnToolbar.Clone();

				// HotTrackAppearance
				//
				if ( source.HasHotTrackAppearance )
					this.HotTrackAppearance = source.HotTrackAppearance.Clone();

				// HotTrackAppearanceOnMenu
				//
				if ( source.HasHotTrackAppearanceOnMenu )
					this.HotTrackAppearanceOnMenu = source.HotTrackAppearanceOnMenu.Clone();

				// HotTrackAppearanceOnToolbar
				//
				if ( source.HasHotTrackAppearanceOnToolbar )
					this.HotTrackAppearanceOnToolbar = source.HotTrackAppearanceOnToolbar.Clone();

				// PressedAppearance
				//
				if ( source.HasPressedAppearance )
					this.PressedAppearance = source.PressedAppearance.Clone();

				// PressedAppearanceOnMenu
				//
				if ( source.HasPressedAppearanceOnMenu )
					this.PressedAppearanceOnMenu = source.PressedAppearanceOnMenu.Clone();

				// PressedAppearanceOnToolbar
				//
				if ( source.HasPressedAppearanceOnToolbar )
					this.PressedAppearanceOnToolbar = source.PressedAppearanceOnToolbar.Clone();

			}
			finally
			{
				// This must run even after a failure. A flag left set would silence every later
				// setter notification on this object.
				this.isInitializing = false;
			}
		}
		#endregion //InitializeFrom

		#endregion Non-Public methods
	}
}
