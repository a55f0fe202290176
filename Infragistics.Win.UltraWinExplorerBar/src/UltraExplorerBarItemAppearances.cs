using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// This object contains all of the apperance information for an <see cref="UltraExplorerBarItem"/>.
	/// </summary>
	/// <seealso cref="UltraExplorerBarItemSettings.Appearances"/>
	[ TypeConverter( typeof(ExpandableObjectConverter) ) ]
	[Serializable()]
	public class UltraExplorerBarItemAppearances : SubObjectBase, ISerializable
	{
		#region Private Variables

		// the UltraExplorerBarItemSettings that this object
		// is associated with
		private UltraExplorerBarItemSettings itemSettings = null;

		// the Appearance is stored in an AppearanceHolder
		private AppearanceHolder	activeAppearanceHolder	= null;
		private AppearanceHolder	appearanceHolder		= null;	    
		private AppearanceHolder	editAppearanceHolder	= null;
		private AppearanceHolder	hotTrackAppearanceHolder= null;
		// AS 5/28/03 WTB980
		private AppearanceHolder	checkedAppearanceHolder	= null;
		
        // AS 2/3/03 WTB888
        private bool isInitializing = false;

		#endregion	Private Variables	

		#region Constructor/Destructor
		// SSP 4/18/03 - Optimizations
		// Added a ctor to make creation of UltraExplorerBarItemAppearances instances
		// cheaper so group app state save/restore smoother.
		//
		internal UltraExplorerBarItemAppearances( ) { }

		// SSP 4/18/03
		// Added a ctor that takes UltraExplorerBarItemSettings. Had to do this so
		// group app state save/restore can recreate the grouap and it's items and all
		// the item settings.
		//
		internal UltraExplorerBarItemAppearances( UltraExplorerBarItemSettings itemSettings )
		{
			this.itemSettings = itemSettings;
		}

		#endregion Constructor/Destructor

		#region ISerializable implementation
		/// <summary>
		/// Used for serialization and clone.
		/// </summary>
		protected UltraExplorerBarItemAppearances( SerializationInfo info, StreamingContext context )
		{
			// Entries are read by name in whatever order they were written, so a missing name
			// leaves that holder null and the getter creates it on first use; names not listed
			// here are ignored.
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{ 
					case "ActiveAppearance":
					{
						// Holders read here have no owning settings yet, so they are not attached
						// to the explorer bar's appearance collection and no change handler is
						// hooked; Initialize does both once the owner is known.
						this.activeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}
					case "Appearance":
					{
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}
					case "EditAppearance":
					{
						this.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}
					case "HotTrackAppearance":
					{
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}
					// AS 5/28/03 WTB980
					case "CheckedAppearance":
					{
						this.checkedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					}
					// The tag is read here so a round trip keeps it alongside the appearances.
					case "Tag":
					{
						this.DeserializeTag( entry );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only appearances that report something worth saving are written, so a default holder
		/// adds no entry and the deserializing constructor leaves its field null.
		/// </summary>
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			if( this.ShouldSerializeActiveAppearance())
				Utils.SerializeProperty( info, "ActiveAppearance", activeAppearanceHolder );
			if( this.ShouldSerializeAppearance())
				Utils.SerializeProperty( info, "Appearance", appearanceHolder );
			if( this.ShouldSerializeEditAppearance())
				Utils.SerializeProperty( info, "EditAppearance", editAppearanceHolder );
			if( this.ShouldSerializeHotTrackAppearance())
				Utils.SerializeProperty( info, "HotTrackAppearance", hotTrackAppearanceHolder );
			// AS 5/28/03 WTB980
			if( this.ShouldSerializeCheckedAppearance())
				Utils.SerializeProperty( info, "CheckedAppearance", checkedAppearanceHolder );

			// The tag is written last, after the appearances, and always goes through
			// SerializeTag.
			this.SerializeTag( info );
		}
		#endregion ISerializable implementation
		
		#region SubObjectPropChanged handler

		/// <summary>
		/// Called when a sub object has been changed.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// A change is passed on under the id of the first holder whose root appearance raised
			// it, and at most one notification is sent. The Has checks come first so a holder that
			// is null or empty is never dereferenced.
			if ( HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				NotifyPropChange( PropertyIds.Appearance, propChange) ; 
				return;
			}

			if ( HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChange.Source )
			{
				NotifyPropChange( PropertyIds.ActiveAppearance, propChange ) ; 
				return;
			}

			if ( HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
			{
				NotifyPropChange( PropertyIds.EditAppearance, propChange ) ; 
				return;
			}

			if ( HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				NotifyPropChange( PropertyIds.HotTrackAppearance, propChange ) ; 
				return;
			}

			// AS 5/28/03 WTB980
			if ( HasCheckedAppearance && this.checkedAppearanceHolder.RootAppearance == propChange.Source )
			{
				NotifyPropChange( PropertyIds.CheckedAppearance, propChange ) ; 
				return;
			}
			
		}

		#endregion //SubObjectPropChanged handler

		#region ToString
		/// <summary>
		/// Returns an empty string. See <see cref="SubObjectBase.ToString()"/> for more info.
		/// </summary>
		public override string ToString()
		{
			// An empty string keeps the property grid from showing a text summary for the
			// expandable object.
			return String.Empty;
		}
		
		#endregion // ToString

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of an <b>UltraExplorerBarItem</b>.
		/// </summary>
		/// <value>
		/// <p class="body">The Appearance property is used to get or set the Appearance attributes used to display the item. 
		/// If the Appearance isn't explicitly set, it will use the Appearance property of the associated container.</p>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		/// </value>
		[LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily so reading the property is enough to get an
				// appearance to edit. The handler is hooked only when the holder is created, so
				// each holder is subscribed once.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				// The collection is set again on every read because the owner may have gained an
				// explorer bar since the holder was made. Without a bar, the holder is left with
				// whatever collection it already had.
				if ( this.ExplorerBar != null )				
				    this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning is skipped only when the holder already holds this exact appearance. A
				// first assignment, or one to a holder with no appearance, always goes through,
				// even if the value matches.
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					if ( this.ExplorerBar != null )
                        this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
				    
					// The collection is attached before the value is assigned, so the holder can
					// work against the bar's appearances when it takes the new value.
					this.appearanceHolder.Appearance = value;

                    // AS 2/3/03 WTB888
                    // We don't want to fire a prop changed to the control
                    // while initializing the object since the individual prop
                    // notifications are combined into one. Currently, the only
                    // properties that need this are the groups in the Explorerbar.
                    // Because the individual group properties are hidden in the 
                    // editor, we check for isInitializing before firing prop changes.
                    //
                    if (!this.isInitializing)
                        NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value that indicates whether the <see cref="Appearance"/> property is set.
		/// </summary>
		/// <value>
		/// <p class="body">The HasAppearance property returns True if the <see cref="Appearance"/> property has been set.
        /// Set this property to True to apply the property settings of the Appearance object to the current object. 
        /// Set the property to False and the object will use the appearance settings of its container.</p>
		/// <seealso cref="ResetAppearance"/>
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			// A holder that was created by a read but never given an appearance still counts as
			// not set.
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by the property serialization to determine whether to persit the <b>Appearance</b> property.
		/// </summary>
		/// <returns>Returns true if the Appearance has changed from its default value (HasAppearance is true and the appearance has <seealso cref="AppearanceBase.ShouldSerialize"/> as true).</returns>
		protected bool ShouldSerializeAppearance()
		{
			// Both conditions are needed: the holder must hold an appearance, and that appearance
			// must differ from its defaults. Otherwise nothing is persisted.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Resetting an unset appearance does nothing and sends no notification.
			if( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region ActiveAppearance

		/// <summary>
		/// Returns or sets the active appearance for an <b>UltraExplorerBarItem</b>.
		/// </summary>
		/// <value>
		/// <p class="body">The ActiveAppearance property is used to get or set the Appearance attributes used to display the item. 
		/// If the Appearance isn't explicitly set, it will use the Appearance property of the Appearance object.</p>
		/// <seealso cref="HasActiveAppearance"/>
		/// <seealso cref="ResetActiveAppearance"/>
		/// </value>
		[LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_ActiveAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				if ( this.activeAppearanceHolder == null )
				{
					this.activeAppearanceHolder = new AppearanceHolder();

					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( this.ExplorerBar != null )
                    this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
				return this.activeAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as Appearance: the set is skipped only when the same appearance is
				// already held.
				if ( this.activeAppearanceHolder == null ||
					!this.activeAppearanceHolder.HasAppearance ||
					value != this.activeAppearanceHolder.Appearance )
				{
					if ( this.activeAppearanceHolder == null )
					{
						this.activeAppearanceHolder = new AppearanceHolder();
 
						this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if ( this.ExplorerBar != null )
						this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // While InitializeFrom is copying, this assignment sends no notification of
                    // its own.
                    this.activeAppearanceHolder.Appearance = value;

                    // AS 2/3/03 WTB888
                    // We don't want to fire a prop changed to the control
                    // while initializing the object since the individual prop
                    // notifications are combined into one. Currently, the only
                    // properties that need this are the groups in the Explorerbar.
                    // Because the individual group properties are hidden in the 
                    // editor, we check for isInitializing before firing prop changes.
                    //
                    if (!this.isInitializing)
                        NotifyPropChange(PropertyIds.ActiveAppearance);
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether 
		/// the <see cref="ActiveAppearance"/> property is set.
		/// </summary>
		/// <value>
		/// <p class="body">The HasActiveAppearance property returns True if the <see cref="ActiveAppearance"/> property has been set.
		/// Set this property to True to apply the property settings of the Appearance object to the current object. 
		/// Set the property to False and the object will use the appearance settings of its container.</p>
		/// <seealso cref="ResetActiveAppearance"/>
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance
		{
			get { return this.activeAppearanceHolder != null && this.activeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by the property serialization to determine whether to persit the <b>Appearance</b> property.
		/// </summary>
		/// <returns>Returns true if the Appearance has changed from its default value (HasAppearance is true and the appearance has <seealso cref="AppearanceBase.ShouldSerialize"/> as true).</returns>
		protected bool ShouldSerializeActiveAppearance()
		{
		
			return this.HasActiveAppearance && this.activeAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ActiveAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAppearance()
		{
			if( this.HasActiveAppearance )
			{
				this.activeAppearanceHolder.Reset();
				NotifyPropChange( PropertyIds.ActiveAppearance );
			}
		}

		#endregion // ActiveAppearance

		#region EditAppearance

		/// <summary>
		/// Returns or sets the appearance for an <b>UltraExplorerBarItem</b> when it is in edit mode.
		/// </summary>
		/// <value>
		/// <p class="body">The EditAppearance property is used to get or set the Appearance attributes used to display the item. 
		/// If the Appearance isn't explicitly set, it will use the Appearance property of the associated container.</p>
		/// <seealso cref="HasEditAppearance"/>
		/// <seealso cref="ResetEditAppearance"/>
		/// </value>
		[LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_EditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase EditAppearance
		{
			get
			{
				if ( this.editAppearanceHolder == null )
				{
					this.editAppearanceHolder = new AppearanceHolder();

					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( this.ExplorerBar != null )
                    this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.editAppearanceHolder == null ||
					!this.editAppearanceHolder.HasAppearance ||
					value != this.editAppearanceHolder.Appearance )
				{
					if ( this.editAppearanceHolder == null )
					{
						this.editAppearanceHolder = new AppearanceHolder();

						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if ( this.ExplorerBar != null )
                        this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.Appearance = value;

                    // AS 2/3/03 WTB888
                    // We don't want to fire a prop changed to the control
                    // while initializing the object since the individual prop
                    // notifications are combined into one. Currently, the only
                    // properties that need this are the groups in the Explorerbar.
                    // Because the individual group properties are hidden in the 
                    // editor, we check for isInitializing before firing prop changes.
                    //
                    if (!this.isInitializing)
                        NotifyPropChange(PropertyIds.EditAppearance);
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether 
		/// the <see cref="EditAppearance"/> property is set.
		/// </summary>
		/// <value>
		/// <p class="body">The HasEditAppearance property returns True if the <see cref="EditAppearance"/> property has been set.
		/// Set this property to True to apply the property settings of the Appearance object to the current object. 
		/// Set the property to False and the object will use the appearance settings of its container.</p>
		/// <seealso cref="ResetEditAppearance"/>
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasEditAppearance
		{
			get { return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by the property serialization to determine whether to persist the <b>Appearance</b> property.
		/// </summary>
		/// <returns>Returns true if the Appearance has changed from its default value (HasAppearance is true and the appearance has <seealso cref="AppearanceBase.ShouldSerialize"/> as true).</returns>
		protected bool ShouldSerializeEditAppearance()
		{
		
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="EditAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditAppearance()
		{
			if( this.HasEditAppearance )
			{
				this.editAppearanceHolder.Reset();
				NotifyPropChange( PropertyIds.EditAppearance );
			}
		}

		#endregion // EditAppearance

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the hot track appearance for an <b>UltraExplorerBarItem</b>.
		/// </summary>
		/// <value>
		/// <p class="body">The HotTrackAppearance property is used to get or set the Appearance attributes used to display the item. 
		/// If the Appearance isn't explicitly set, it will use the Appearance property of the associated container.</p>
		/// <seealso cref="HasHotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		/// </value>
		[LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( this.hotTrackAppearanceHolder == null )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();

					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( this.ExplorerBar != null )
                    this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.hotTrackAppearanceHolder == null ||
					!this.hotTrackAppearanceHolder.HasAppearance ||
					value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( this.hotTrackAppearanceHolder == null )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();

						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if ( this.ExplorerBar != null )
                        this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.Appearance = value;

                    // AS 2/3/03 WTB888
                    // We don't want to fire a prop changed to the control
                    // while initializing the object since the individual prop
                    // notifications are combined into one. Currently, the only
                    // properties that need this are the groups in the Explorerbar.
                    // Because the individual group properties are hidden in the 
                    // editor, we check for isInitializing before firing prop changes.
                    //
                    if (!this.isInitializing)
                        NotifyPropChange(PropertyIds.HotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether 
		/// the <see cref="HotTrackAppearance"/> property is set.
		/// </summary>
		/// <value>
		/// <p class="body">The HasHotTrackAppearance property returns True if the <see cref="HotTrackAppearance"/> property has been set.
		/// Set this property to True to apply the property settings of the Appearance object to the current object. 
		/// Set the property to False and the object will use the appearance settings of its container.</p>
		/// <seealso cref="ResetHotTrackAppearance"/>
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHotTrackAppearance
		{
			get { return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by the property serialization to determine whether to persit the <b>Appearance</b> property.
		/// </summary>
		/// <returns>Returns true if the Appearance has changed from its default value (HasAppearance is true and the appearance has <seealso cref="AppearanceBase.ShouldSerialize"/> as true).</returns>
		protected bool ShouldSerializeHotTrackAppearance()
		{
		
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			if( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset();
				NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion // HotTrackAppearance

		// AS 5/28/03 WTB980
		#region CheckedAppearance

		/// <summary>
		/// Returns or sets the checked appearance for an <b>UltraExplorerBarItem</b>.
		/// </summary>
		/// <value>
		/// <p class="body">The CheckedAppearance property is used to get or set the Appearance attributes used to display the item when it is checked. 
		/// If the Appearance isn't explicitly set, it will use the Appearance property of the associated container.</p>
		/// <seealso cref="HasCheckedAppearance"/>
		/// <seealso cref="ResetCheckedAppearance"/>
		/// </value>
		[LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				if ( this.checkedAppearanceHolder == null )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();

					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( this.ExplorerBar != null )
					this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
				return this.checkedAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.checkedAppearanceHolder == null ||
					!this.checkedAppearanceHolder.HasAppearance ||
					value != this.checkedAppearanceHolder.Appearance )
				{
					if ( this.checkedAppearanceHolder == null )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();

						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					if ( this.ExplorerBar != null )
						this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
				    
					this.checkedAppearanceHolder.Appearance = value;


					// Notifications are held back during InitializeFrom so that copying a whole
					// object does not raise one notification per property.
					if (!this.isInitializing)
						NotifyPropChange(PropertyIds.CheckedAppearance);
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value that indicates whether the <see cref="CheckedAppearance"/> property is set.
		/// </summary>
		/// <value>
		/// <p class="body">The HasCheckedAppearance property returns True if the <see cref="CheckedAppearance"/> property has been set.
		/// Set this property to True to apply the property settings of the Appearance object to the current object. 
		/// Set the property to False and the object will use the appearance settings of its container.</p>
		/// <seealso cref="ResetCheckedAppearance"/>
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCheckedAppearance
		{
			get { return this.checkedAppearanceHolder != null && this.checkedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by the property serialization to determine whether to persit the <b>CheckedAppearance</b> property.
		/// </summary>
		protected bool ShouldSerializeCheckedAppearance()
		{
			return this.HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="CheckedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset();
				NotifyPropChange( PropertyIds.CheckedAppearance );
			}
		}

		#endregion // CheckedAppearance

		#endregion // Public Properties

		#region Internal Properties

		/// <summary>
		/// Returns the owning ItemSettings object.
		/// </summary>
		internal UltraExplorerBarItemSettings ItemSettings
		{
			get { return this.itemSettings; }
		}
		/// <summary>
		/// The Item that this AppearanceObject belongs to.
		/// </summary>
		internal UltraExplorerBarItem Item
		{
			// This has no null guard, unlike ExplorerBar, so it throws on an instance built with
			// the parameterless constructor until Initialize supplies the settings.
			get { return this.ItemSettings.Item; }
		}

		/// <summary>
		/// The Explorer Bar containing the Item that this AppearanceObject belongs to.
		/// </summary>
		internal UltraExplorerBar ExplorerBar
		{
			// This returns null until owning settings are supplied, and while the settings have no
			// bar. The property getters and setters then skip attaching the collection.
			get { return null != this.itemSettings ? this.itemSettings.ExplorerBar : null; }
		}
    
		#endregion // Internal Properties

		#region Public Methods

		/// <summary>
		/// Resets all appearance settings to their default values.
		/// </summary>
		public virtual void Reset()
		{
			// Each reset below notifies only for an appearance that was actually set, so resetting
			// an all-default object sends no appearance notifications.
			this.ResetAppearance();
			this.ResetActiveAppearance();
			this.ResetEditAppearance();
			this.ResetHotTrackAppearance();
			// AS 5/28/03 WTB980
			this.ResetCheckedAppearance();
			this.ResetTag();
		}
		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Used by the property serialization to determine whether the UltraExplorerBarAppearances properties should be persisted.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			// Only one saved appearance or a saved tag is needed for the whole object to be
			// persisted.
			return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeActiveAppearance() ||
				this.ShouldSerializeEditAppearance() ||
				this.ShouldSerializeHotTrackAppearance() || 
				// AS 5/28/03 WTB980
				this.ShouldSerializeCheckedAppearance() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// The copy has no owning settings and gets deep copies of the set appearances only. Its
		/// tag is not copied here.
		/// </summary>
		internal UltraExplorerBarItemAppearances Clone()
		{
			// The parameterless constructor is used so no owner is attached; the caller must call
			// Initialize before the copy can reach the explorer bar.
			UltraExplorerBarItemAppearances newAppearanceObject = new UltraExplorerBarItemAppearances();

			newAppearanceObject.InitializeFrom( this );
			
			return newAppearanceObject;
		}

		#endregion //Internal Methods	

		#region Initialize

		/// <summary>
		/// This attaches holders that already exist, for example from deserialization or cloning,
		/// to the new owner's bar. Calling it twice on the same holders hooks the change handler a
		/// second time.
		/// </summary>
		internal void Initialize( UltraExplorerBarItemSettings itemSettings )
		{
			// Cache the reference to the owning object
			//
			this.itemSettings = itemSettings;

			// Without a bar, only the owner is stored; holders stay unattached and unhooked.
			if ( this.ExplorerBar != null )
			{
				if ( this.appearanceHolder != null )
				{
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
					// Holders created by a getter or setter were already hooked when they were
					// created, so this adds a second subscription for them.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.activeAppearanceHolder != null )
				{
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.editAppearanceHolder != null )
				{
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.hotTrackAppearanceHolder != null )
				{
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// AS 5/28/03 WTB980
				if ( this.checkedAppearanceHolder != null )
				{
					this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

        // AS 2/3/03 WTB888
        internal void InitializeFrom(UltraExplorerBarItemAppearances source)
        {
            // set the flag to true so the individual prop changes are
            // not fired to the control
            // 
            this.isInitializing = true;

            // The finally block clears the flag even if a clone or a set throws, so later sets
            // still notify.
            try
            {
                // Only appearances that are set on the source are copied. Appearances already set
                // on this object are kept, not cleared.
                if (source.HasAppearance)
			{
                    // The source appearance is cloned and not shared, so later edits to either
                    // object do not affect the other.
                    this.Appearance = source.Appearance.Clone();
			}

                if (source.HasActiveAppearance)
			{
                    this.ActiveAppearance = source.ActiveAppearance.Clone();
			}

                if (source.HasEditAppearance)
			{
                    this.EditAppearance = source.EditAppearance.Clone();
			}

                if (source.HasHotTrackAppearance)
			{
                    this.HotTrackAppearance = source.HotTrackAppearance.Clone();
			}

				// AS 5/28/03 WTB980
				if (source.HasCheckedAppearance)
				{
					this.CheckedAppearance = source.CheckedAppearance.Clone();
				}
            }
            finally
            {
                this.isInitializing = false;
            }
        }

		#endregion // Initialize
	}
}
