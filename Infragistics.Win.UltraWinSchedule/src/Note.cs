using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Infragistics.Shared; 

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a note, enabling you to add non-scheduled items to the UltraCalendarInfo object. 
	/// </summary>
    /// <remarks>
    /// <p class="body">Use the Appearance property to set the formatting of the appearance of the note.</p>
    /// <p class="body">Set the Description property to describe the note.</p>
	/// </remarks>
	[Serializable(), TypeConverter( typeof(Note.NoteTypeConverter) )]
	public partial class Note: SubObjectBase, ISerializable, ISelectableItem, IEditableActivity, ICloneable, IDeserializationCallback
	{
		
		#region Private Variables
		
		/// <summary>
		/// This default is read once when the type loads, so a note built on a later day still
		/// resets and compares against the load day.
		/// </summary>
		private static readonly DateTime	dateDefault = DateTime.Today;
		private static readonly string		descriptionDefault = string.Empty;
		private const bool lockedDefault = false;
		private const bool visibleDefault = true;
		private string						ownerKey;
		private Owner						owner;
		private int							ownersCollectionVersion;
		private UltraCalendarInfo			owningCalendarInfo = null;
		private AppearanceHolder			appearanceHolder = null;
		private Day							day = null;
		private DateTime					date = dateDefault;
		private string						description = descriptionDefault;
		private bool						locked = lockedDefault;
		private bool						visible = visibleDefault;
		/// <summary>
		/// The edit-mode size and the tooltip length cap are shared limits that other classes read.
		/// </summary>
		internal static readonly int		EDIT_MODE_RECT_WIDTH = 200;
		internal static readonly int		EDIT_MODE_RECT_HEIGHT = 100;
		internal static readonly int		MAX_TOOLTIPTEXT_LENGTH = 1024;
		private UltraScheduleControlBase	editModeControl = null;
		private object						editorContext = null;  
		private int							originalIndex = 0;		

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="date">Date of the note.</param>
		public Note( System.DateTime date )
		{
			// The public constructor keeps only the date part, so any time of day is dropped.
			this.date = date.Date;
		}

		internal Note( UltraCalendarInfo owningCalendarInfo, System.DateTime date )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime( date );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owningCalendarInfo">Calendar info that owns the note.</param>
		/// <param name="date">Date of the note.</param>
		/// <param name="description">Text of the note.</param>
		internal Note( UltraCalendarInfo owningCalendarInfo, System.DateTime date, string description )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime( date );
			this.description = description;
		}

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public void Reset( )
		{
			// Reset goes through the public setters and reset methods, so each value that changes
			// raises its own property change notice.
			ResetAppearance( );
			ResetDescription( );
			ResetTag( );
			ResetLocked( );
			ResetVisible( );
			ResetDay( );
		}

		
		/// <summary>
		/// Indicates whether a property should be persisted.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return ShouldSerializeAppearance( ) || ShouldSerializeLocked( ) ||
				ShouldSerializeTag( ) || ShouldSerializeVisible( ) || ShouldSerializeDescription( ) || ShouldSerializeDay();
		}

		#endregion Private Variables	
		
		#region Serialize/Deserialize

		#region Constants
		
		private const string serializeAppearance = "Appearance";
		private const string serializeTag = "Tag";
		private const string serializeDescription = "Description";
		private const string serializeLocked = "Locked";
		private const string serializeVisible = "Visible";
		private const string serializeDay = "Date";

		#endregion // Constants

		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info">Serialization object for deserializing the component.</param>
		/// <param name="context">Serialization context.</param>
		protected Note( SerializationInfo info, StreamingContext context )
		{
			// All fields are set back to their defaults before the entries are read, so any entry
			// missing from the stream keeps its default.
			owningCalendarInfo = null;
			appearanceHolder = null;
			day = null;
			date = dateDefault;
			description = descriptionDefault;
			locked = lockedDefault;
			visible = visibleDefault;
			editModeControl = null;
			editorContext = null;
			originalIndex = 0;			
			Reset( );

			// Iterate the values that are to be deserialized
			//
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "OriginalIndex":
						// Each DeserializeProperty call is passed the current value, so an entry
						// that cannot be read leaves that field unchanged.
						originalIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), originalIndex );
						break;
					case serializeAppearance :
						appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), appearanceHolder );						
						break;
					case serializeTag :
						DeserializeTag( entry );
						break;
					case serializeDescription :
						description = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), description );
						break;
					case serializeLocked :
						locked = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), locked );
						break;
					case serializeVisible :
						visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), visible );	
						break;
					case serializeDay:
						// The cached Day is dropped so that Day is looked up again from the
						// restored date the next time it is read.
						day = null;
						date = UltraCalendarInfo.RemoveTime( 
							(DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DateTime ), date ) );
						break;												

						#region Added
						// Added the handling of the new properties
						//
					case "OwnerKey":
						// Only the key is restored; the Owner object is found by the Owner getter
						// once a calendar info is attached.
						ownerKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), ownerKey );
						break;
						#endregion // Added
				}
			}
		}

		/// <summary>
		/// Serializes the properties of the note.
		/// </summary>
		/// <param name="info">Serialization object for serializing the component.</param>
		/// <param name="context">Serialization context.</param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Now add the entries to SerializationInfo.
			//

			if ( ShouldSerializeAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeAppearance, this.appearanceHolder );

			// Only values that differ from their defaults are written, which keeps saved streams
			// small; the reader falls back to defaults for anything absent.
			if ( ShouldSerializeLocked( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeLocked, this.locked );

			if ( ShouldSerializeVisible( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeVisible, this.visible );

			SerializeTag( info );

			if ( ShouldSerializeDescription( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeDescription, this.description );

			if ( ShouldSerializeDay( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeDay, this.date );

			// OriginalIndex is always written, even when it is zero.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "OriginalIndex", OriginalIndex );
			
			#region ADDED
			string key = ownerKey;
			if ( key != null && key.Length > 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "OwnerKey", key );
			#endregion // ADDED


			// Derived classes add their own entries through this virtual hook after the base
			// entries have been written.
			GetObjectData( info, context );
		}

		#endregion
		
		

		#region UltraCalendarInfo
			
		///<summary>Gets the calendar information in the control.</summary>
		/// UltraCalendarInfo object which contains information such as a list of months and the current year
		/// displayed in the control.<p></p>
		/// <p><b>Note:</b> Nullable only at design time.</p>
		/// <remarks>
		/// <p class="body">You can set the CalendarInfo property of the UltraScheduleControlBase object to share the data among two UltraScheduleControlBase objects. 
        /// You can also set the CalendarInfo property at design time or at run time.</p>
		/// <para class="code">[C#] public <see cref="UltraCalendarInfo"/> CalendarInfo{get;}<br />
		/// [VB] Public Property CalendarInfo As <see cref="UltraCalendarInfo"/></para>
		/// </remarks>
		[
			EditorBrowsable( EditorBrowsableState.Advanced ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return owningCalendarInfo;	
			}
		}

		
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Event subscriptions are not restored by deserialization, so the appearance holder
			// has to be hooked up again here.
			if ( null != appearanceHolder )
				appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			// Initialize the CalendarInfo member variable.
			//
			this.owningCalendarInfo = calendarInfo;

			// Associate appearance holder with the calendar info's appearances collection.
			//
			if ( null != this.owningCalendarInfo && null != appearanceHolder )
				appearanceHolder.Collection = owningCalendarInfo.Appearances;
		}
		#endregion
		
		/// <summary>
		/// Change notices from the owner only refresh the saved owner key and are not passed on;
		/// appearance changes are passed on under the Appearance id.
		/// </summary>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			#region ADDED
			// If the owner object changed then save away its key.
			//
			if ( null != owner && propChange.Source == owner )
			{
				if ( propChange.PropId is SubObjectBase.NotifyId && 
					SubObjectBase.NotifyId.Key == (SubObjectBase.NotifyId)propChange.PropId )
				{
					// The owner's key changed: the copy is taken again to keep the saved key
					// matching the owner.
					ownerKey = owner.Key;
				} 
				return;
			}
			#endregion // ADDED



			if ( this.HasAppearance &&
				appearanceHolder.RootAppearance == propChange.Source )
			{				
				NotifyPropChange( PropertyIds.Appearance, propChange );
			}
		}

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the note item.
		/// </summary>
		/// <remarks>
		/// <p class="body">These settings determine the default appearance of this note item, and you can use this property to override the settings in the appearances of UltraCalendar and UltraCalendarInfo objects.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{				
				// Reading Appearance creates the holder on demand, so checking HasAppearance
				// avoids allocating one just to test for it.
				if ( null == appearanceHolder ) 
				{
					appearanceHolder = new AppearanceHolder( );
					
					appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}				

				// If the owning calendar info is set then set the collection.

				if ( CalendarInfo != null )
				{
					appearanceHolder.Collection = this.CalendarInfo.Appearances;
				}
				return appearanceHolder.Appearance;	
			}
			set
			{
				// The holder is set when none exists, when it holds no appearance, or when the
				// value differs, and only then is a change notice raised.
				if ( null == appearanceHolder || !appearanceHolder.HasAppearance ||
					value != appearanceHolder.Appearance )
				{
					if ( null == appearanceHolder )
					{
						appearanceHolder = new AppearanceHolder( );
					
						appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// If the owning calendar info is set then set the collection.

					if ( CalendarInfo != null )
					{
						appearanceHolder.Collection = this.CalendarInfo.Appearances;
					}
				
					appearanceHolder.Appearance = value;
					NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
        /// Indicates whether the note item has an associated Appearance.
		/// </summary>
		/// <see cref="ResetAppearance"/>
		/// <see cref="Appearance"/>
		[
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public bool HasAppearance
		{
			get
			{
				return null != appearanceHolder && appearanceHolder.HasAppearance;
			}
		}

		///<summary>Indicates whether Appearance property should be serialized.</summary>
		protected bool ShouldSerializeAppearance( )
		{
			return HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}


		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		/// <see cref="HasAppearance"/>
		/// <see cref="Appearance"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAppearance()
		{
			if ( HasAppearance )
			{
				appearanceHolder.Reset( );
				NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion //Appearance

		#region Locked

		/// <summary>
		/// Gets or sets a value that indicates whether you can change the note.
		/// </summary>
		/// <remarks>
		/// True if you can edit properties of note item(such as the description) at run time.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Locked
		{
			get
			{
				return locked;
			}
			set
			{
				if ( locked != value )
				{
					locked = value;
					NotifyPropChange( PropertyIds.Locked );
				}
			}
		}
 

		/// <summary>
		/// Resets the Locked property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLocked()
		{
			Locked=lockedDefault;
		}


		/// <summary>
		/// Checks if the Locked property for the note item is true, or if its owner's Locked property is true.
		/// </summary>
        /// <remarks>
        /// <p class="body">The LockedResolved read-only property is true if this note item or its owning Owner object is locked.</p>
        /// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LockedResolved
		{
			get
			{
				// A note counts as locked when it is locked itself or when its resolved owner is
				// locked.
				return locked || (Owner != null && Owner.Locked);
			}
		}

		#endregion Locked

		#region Visible
		
		/// <summary>
		/// Gets and sets a value indicating if the note item should be visible.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the Visible property to suppress the display of a note item. 
		/// Set the property to false to hide the note item.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if ( visible != value )
				{
					visible = value;
					NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		///<summary>Indicates whether Visible property should be serialized.</summary>
		protected bool ShouldSerializeVisible( )
		{
			return visible != visibleDefault;
		}
 
		/// <summary>
		/// Resets the Visible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			Visible = visibleDefault;
		}
		#endregion Visible

		
		#region Description
		/// <summary>
		/// Gets or sets the text of the activity.
		/// </summary>
		/// <remarks>From the Description property, you can retrieve the text of the note item. 
		/// Set the Description property to change the text.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				if ( description != value )
				{
					description = value;
					NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		///<summary>Indicates whether Description property should be serialized.</summary>
		protected bool ShouldSerializeDescription( )
		{
			return description != descriptionDefault;
		}
 
		/// <summary>
		/// Returns or sets the Description property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDescription()
		{
			Description = descriptionDefault;
		}
		#endregion
				
		#region Day
		/// <summary>
		/// Gets or sets the Day object the note is associated with.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Day Day
		{
			get
			{
				if ( day == null )
				{
					if ( CalendarInfo == null )
						return null;

					// The Day is looked up from the calendar info on first read and cached; the
					// Date setter, ResetDay and deserialization clear the cache.
					this.day = this.CalendarInfo.GetDay( date, true );
				}

				return day;
			}
			set
			{
				// Day cannot be set to null; use ResetDay to go back to the default date.
				if ( value == null )
					throw new System.ArgumentNullException( SR.GetString("LE_ArgumentNullException_21"), SR.GetString("LE_ArgumentNullException_9" ) );

				// Setting Day changes both the cached Day and the date, and the time of day is
				// dropped from the date.
				if ( this.day != value || 
					( this.day == null && this.date != value.Date ) )
				{
					this.day  = value;
					this.date = value.Date.Date;
					NotifyPropChange( PropertyIds.Day );
				}
			}
		}

		///<summary>Indicates whether Day property should be serialized.</summary>
		protected bool ShouldSerializeDay( )
		{
			// The date is always saved because its default is the day the type loaded, which is
			// not a stable value.
			return true;
		}

		/// <summary>
		/// Returns or sets the Day object to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDay()
		{
			// Like the default itself, the reset date is the day the type loaded, not the current
			// day.
			if (this.date != dateDefault)
			{
				this.date = dateDefault;
				this.day = null;

				NotifyPropChange( PropertyIds.Day );
			}
		}

		#endregion
			
		#region IsSelected

		/// <summary>
		/// Indicates whether the note is selected.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public bool IsSelected
		{
			get
			{
				// This reads through the owning calendar info without a null check, so it needs a
				// calendar info to be attached.
				return this.owningCalendarInfo.SelectedNotes.Exists( this );
			}
		}
		#endregion

		#region Date
		/// <summary>
		/// Gets or sets the day on which the note is to occur.
		/// </summary>
        /// <remarks>
        /// <p class="body">Use the Date property to get or set the day on which the note item
        /// is to occur.</p>  
        /// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				// Values are compared after the time is removed, so moving within the same day
				// raises no change notice.
				if ( date != UltraCalendarInfo.RemoveTime( value ) )
				{
					this.day	= null;
					this.date	= UltraCalendarInfo.RemoveTime( value );
					NotifyPropChange( PropertyIds.Date );
				}
			}
		}

		/// <summary>
		/// Moves the item by the specified amount.
		/// </summary>
		/// <param name="timeChange">Time amount used when moving the activity.</param>
		public void OffsetDate( System.TimeSpan timeChange )
		{
			try
			{
				// The offset is rounded to whole days; for example 1.6 days moves the note by 2
				// days and 0.4 days leaves it where it is.
				Date = date.AddDays( Math.Round( timeChange.TotalDays ) );
			}
			catch( System.ArgumentException e )
			{
				// An argument error from AddDays, such as going past the DateTime range, is
				// wrapped in a general exception with a localized message.
				throw new Exception( SR.GetString("LE_Exception_13"), e );
			}
		}

		#endregion

		#region Selected

		/// <summary>
		/// Gets or sets a value that determines whether the note item is currently selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the Selected property to determine whether one or more note items
		/// are selected.</p>
		/// </remarks>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public virtual bool Selected
		{
			get
			{
				// Selection is stored in the calendar info's SelectedNotes collection, so getting
				// or setting it needs a calendar info.
				return this.CalendarInfo.SelectedNotes.Exists( this );
			}
			set
			{
				if ( value )
				{	
					// The Exists checks keep a note from being added twice or removed when it is
					// not there.
					if ( !this.CalendarInfo.SelectedNotes.Exists( this ) )
                        this.CalendarInfo.SelectedNotes.Add( this );
				}
				else
				{
                    if ( this.CalendarInfo.SelectedNotes.Exists( this ) )
                        this.CalendarInfo.SelectedNotes.Remove( this );
				}
			}
		}

		#endregion

		#region ISelectableItem members...

		bool Infragistics.Shared.ISelectableItem.IsSelectable
		{
			get
			{
				if ( !this.LockedResolved && Visible )
					return true;

				return false;
			}
		}

		// Implements ISelectableItem interface for Note
		//
		bool Infragistics.Shared.ISelectableItem.IsTabStop
		{
			get
			{
				return true;
			}
		}

		// Implements ISelectableItem interface for Note
		//
		bool Infragistics.Shared.ISelectableItem.IsDraggable
		{
			get
			{
				return true;
			}
		}

		// Implements ISelectableItem interface for Note
		//
		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		#endregion ISelectableItem members...

		#region Clone
		
		/// <summary>Makes a copy of the activity.</summary>

		object System.ICloneable.Clone()
		{
			return Clone();
		}
		
		internal Note Clone()
		{
			// The copy keeps the same calendar info but gets its own cloned appearance holder with
			// its own handler; the owner and OriginalIndex are not copied.
			Note note = new Note( CalendarInfo, this.Date, this.Description );

			if ( null != this.appearanceHolder )
			{
				note.appearanceHolder = this.appearanceHolder.Clone( );
				note.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( note.SubObjectPropChangeHandler );
			}

			note.locked  = this.Locked;
			note.visible = this.Visible;
			note.tagValue = this.Tag;			

			return note;
		}
		#endregion

		#region Sorting
		internal int OriginalIndex{ get{ return originalIndex; } set{ originalIndex = value; } }
		internal bool IsDescriptionMultiline
		{
			get
			{
				string v = this.Description;
				// Only a line feed makes the description count as multiline, so a lone carriage
				// return does not.
				for( int i = 0; i < v.Length; i++ )
				{
					if ( v[ i ] == '\n' )
						return true;
				}
					
				return false;
			}
		}
		#endregion

		//	Note editing

		#region IEditableActivity Members

		ActivityTypeEnum IEditableActivity.ActivityType
		{
			get { return ActivityTypeEnum.Note; }
		}
		bool IEditableActivity.IsInEditMode
		{
			get { return ( null != editModeControl ); }
		}
		bool IEditableActivity.IsReadOnly
		{
			get { return ( this.LockedResolved ); }
		}



		void IEditableActivity.ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == infoProvider )
				return;

			// check if this item is in edit mode
			if ( infoProvider.IsActivityInEditMode( this ) )
			{
				infoProvider.ResolveEditAppearance( this, true, ref appearance, ref requestedProps );
			}
			else
			{
				infoProvider.ResolveEditAppearance( this, false, ref appearance, ref requestedProps );
			}
		}
		UltraScheduleControlBase IEditableActivity.EditModeControl
		{
			set { editModeControl = value; }
			get { return editModeControl; }
		}
		object IEditableActivity.EditorContext
		{
			set { editorContext = value; }
			get { return editorContext; }
		}

		#endregion IEditableActivity Members

		#region GetObjectData

		/// <summary>
		/// Serializes the activity data for the given instance.
		/// </summary>
		/// <param name="info">Serialization object for serializing the component.</param>
		/// <param name="context">Serialization context.</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		#endregion GetObjectData

		#region Owner

		/// <summary>
		/// Gets the owner that is associated with the note item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Owner that is associated with this note item.</p>
		/// </remarks>
        /// <seealso cref="UltraCalendarInfo.Owners"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public Owner Owner
		{
			get
			{
				// While no owner object is resolved, the stored key is looked up again only when
				// the owner key version has changed since the last try.
				if ( owner == null )
				{
					UltraCalendarInfo ci = this.CalendarInfo;

					// If this note item hasn't reference to the owner object, but the owner key is set
					// then try to get to the owner object.
					//
					if ( null == ci )
						return owner;

					if ( null != ownerKey && ownerKey.Length > 0 &&
						null != ci.Owners && ci.Owners.VersionOwnerKeys != ownersCollectionVersion )
					{
						ownersCollectionVersion = ci.Owners.VersionOwnerKeys;

						if ( null != ownerKey && ownerKey.Length > 0 &&
							ci.Owners != null )
						{
							int index = ci.Owners.IndexOf( ownerKey );
							if ( index >= 0 )
							{
								owner = ci.Owners[ index ];
								// The key is taken again from the owner that was found, so the
								// stored copy matches the owner's own key.
								ownerKey = owner.Key;
								owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
								return owner;
							}
						}
					}

					// Otherwise, return the unassigned owner object.
					//
					return ci.Owners.UnassignedOwner;
				}
				return owner;
			}
			set
			{
				// The comparison goes through the resolving getter, so setting the unassigned
				// owner when none is assigned changes nothing.
				if ( Owner != value )
				{
					UltraCalendarInfo ci = this.CalendarInfo;
					// An owner from another calendar info is rejected; when this note has no
					// calendar info the check is skipped.
					if ( ci != null && value != null && ci != value.CalendarInfo )
						throw new ArgumentException( "Can't assign an Owner from a different CalendarInfo." );

					InternalSetOwner( value );
					NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		internal void InternalSetOwner( Owner newOwner )
		{
			// The handler is taken off the old owner before switching, so each owner has this note
			// hooked up at most once.
			if ( newOwner != owner )
			{
				if ( null != owner )
					owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Null and the unassigned owner are both stored as no owner, which clears both the
				// key and the reference.
				if ( null == newOwner || true == newOwner.IsUnassigned )
				{
					ownerKey = null;
					owner = null;
					return;
				}

				ownerKey = newOwner.Key;
				owner = newOwner;
				owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Using this property you can set or get the owner key for the owner assoicated with this note.
		/// </summary>
		public string OwnerKey
		{
			get
			{
				if ( Owner != null )
					return Owner.Key;

				if ( ownerKey == null )
					return string.Empty;

				return ownerKey;
			}
			set
			{
				if ( OwnerKey != value )
				{
					// This key is treated as the unassigned owner and stored as null.
					if ( value == "{unassigned_owner}" )
						ownerKey = null;
					else
						ownerKey = value;

					// Changing the key drops the resolved owner, so the Owner getter looks it up
					// again from the new key.
					if ( owner != null )
					{
						owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						owner = null;
					}

					NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		/// <summary>
		/// Returns true if the note item is visible and its owner if any is visible.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public bool VisibleResolved
		{
			get
			{
				if ( !visible )
					return false;

				Owner o = Owner;
				if ( o == null )
					return true;

				return o.Visible;
			}
		}

		internal bool IsAssociatedWithOwners( Owner[ ] owners )
		{
			// A null array means no owner filter, so every note matches.
			if ( owners == null )
				return true;

			Owner myOwner = Owner;

			for ( int i = 0; i < owners.Length; i++ )
			{
				if ( myOwner == null )
				{
					// A note with no resolved owner matches a null entry or the unassigned owner.
					if ( owners[ i ] == null || owners[ i ].IsUnassigned )
						return true;
				}
				else
				{
					if ( owners[ i ] != null )
					{
						if ( owners[ i ] == myOwner )
							return true;
						else if ( owners[ i ].IsUnassigned && myOwner.IsUnassigned )
							return true;
					}
				}
			}

			return false;
		}

		internal bool IsAssociatedWithOwner( Owner owner )
		{
			if ( owner == null )
				return IsAssociatedWithOwners( null );

			Owner[ ] owners = new Owner[ ] { owner };
			return IsAssociatedWithOwners( owners );
		}

		#endregion Owner

		#region NoteTypeConverter Class
		/// <summary>
		/// Used to control how the Note page appears in the property window.
		/// </summary>
		public sealed class NoteTypeConverter : TypeConverter
		{
			/// <summary>
			/// Determines whether this converter supports a particular conversion.
			/// </summary>
			/// <param name="context">Provides context information that can be used for this conversion.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the destination type.</param>
			/// <returns>True is the conversion is supported.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Reporting InstanceDescriptor support lets the designer write the note as a
				// constructor call.
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;
				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the specified value to another type.
			/// </summary>
			/// <param name="context">Provides context information that can be used for this conversion.</param>
			/// <param name="culture">The culture to use for conversion.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert to.</param>
			/// <returns>An object of the specified type.</returns>
			/// <exception cref="ArgumentNullException">If the destination type is null.</exception>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
				else if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Note)
				{
					Note note     = (Note)value;
					System.Type type = value.GetType();
					// The descriptor only uses the DateTime constructor, so only the date goes
					// into designer code and the other properties must be written separately; the
					// false flag marks the result as incomplete.
					System.Reflection.ConstructorInfo valueConstructor =  
						type.GetConstructor(new Type[] { typeof( System.DateTime ) } );

					if ( valueConstructor != null )
					{
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( valueConstructor, new object[]{ note.date }, false );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion // NoteTypeConverter Class
	}
}
