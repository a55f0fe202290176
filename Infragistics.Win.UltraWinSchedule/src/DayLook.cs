#region Using directives

using System;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;



#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayLook
	
	/// <summary>
	/// Object that controls the look of a particular day of the week.
	/// </summary>
	/// <remarks>
	/// <para class="body">This object will look for <see cref="AppearanceHolder"/> objects in its <see cref="AppearancesCollection"/>. If the specified holder is null then it will look in the owning 
	/// <see cref="UltraCalendarLook"/> which will either return a holder with the correct settings or it will create a new holder and add it 
	/// to the <b>AppearancesCollection</b> and then return the holder.</para>
	/// </remarks>
	/// <seealso cref="UltraCalendarLook"/>
	[Serializable()]
	[TypeConverter(typeof(DayLook.DayLookTypeConverter))]
	public class DayLook : SubObjectBase, ISerializable
	{
		#region DayLookTypeConverter

		/// <summary>
		/// TypeConverter class for the DayLook class
		/// </summary>
		public sealed class DayLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// CanConvertTo override. We're returning InstanceDescriptor as a valid destination
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Returning InstanceDescriptor lets the designer write the look as a constructor
				// call in generated code.
				if(destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo (context, destinationType);
			}
			
			/// <summary>
			/// ConvertTo override.  Returns an InstanceDescriptor for the DayLook object
			/// by calling the DayNumber constructor with a value pulled from the obj to be converted
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
				if(destinationType == typeof(InstanceDescriptor) && value is DayLook)
				{
					DayLook dayLook = (DayLook)value;

					Type[] types;
					Type type = typeof(DayLook);
					ConstructorInfo constructor;

					types = new Type[1];
					types[0] = typeof(int);

					// Looks up the public DayLook(int) constructor; the owning look is not passed
					// and must be attached later through InitCalendarLook.
					constructor = type.GetConstructor(types);

					if(null != constructor)
						return new InstanceDescriptor(constructor, new object[]{dayLook.DayNumber}, false);
				}
				// Other destination types, and values that are not a DayLook, fall back to the
				// expandable converter.
				return base.ConvertTo (context, culture, value, destinationType);

			}
		}
		#endregion DayLookTypeConverter

		#region Base
		
		// STATICS AND CONSTS
		//
		private const string serializeTag		= "Tag";
		/// <summary>
		/// These names are the keys in the serialized data; renaming one stops older saved data
		/// from loading into that property.
		/// </summary>
		private const string serializeAppearance		= "Appearance";
		private const string serializeHeaderAppearance  = "HeaderAppearance";
		private const string serializeDayNumber  = "DayNumber";
		
		// SETTINGS AND DATA MEMBERS
		//
		private UltraCalendarLook owningCalendarLook = null;
		private AppearanceHolder  appearance		 = null;
		private AppearanceHolder  headerAppearance   = null;
		/// <summary>
		/// Day numbers run 0 to 6, from Sunday through Saturday, as described on DayNumber.
		/// </summary>
		private int				  dayNumber			 = 0;

		// CONSTRUCTORS AND INITS
		//
		/// <summary>
		/// Constructor for a day look object.
		/// </summary>
		public DayLook( int dayNumber )
		{
			this.dayNumber = dayNumber;
		}
		
		internal DayLook( UltraCalendarLook owningCalendarLook, int dayNumber )
		{
			this.dayNumber = dayNumber;
			this.owningCalendarLook = owningCalendarLook;
		}
		
		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
			// reset settings
			this.ResetTag();
			// Each appearance reset only acts, and only notifies, if a holder with an appearance
			// already exists.
			this.ResetAppearance();
			this.ResetHeaderAppearance();
		}

		#endregion	//Base
		
		#region Serialization

		/// <summary>
		/// De-serialization constructor.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		protected DayLook( SerializationInfo info, StreamingContext context )
		{
			// Start with the defaults...
			//
			this.Reset();
			
			// Now go through serialized values and replace ones not containing
			// the defaults.
			//
			foreach (SerializationEntry myEntry in info)
			{
				switch (myEntry.Name)
				{
					case DayLook.serializeDayNumber:
						this.dayNumber = (int)Utils.DeserializeProperty( myEntry, typeof( int ), this.dayNumber );
						break;
						
					case DayLook.serializeAppearance:
						// The restored holder is not linked to the look's appearance collection
						// until InitCalendarLook or the next property access sets it.
						this.appearance =  (AppearanceHolder)Utils.DeserializeProperty( myEntry,  typeof( AppearanceHolder ),  this.appearance );
						break;
						
					case DayLook.serializeHeaderAppearance:
						this.headerAppearance =  (AppearanceHolder)Utils.DeserializeProperty( myEntry,  typeof( AppearanceHolder ),  this.headerAppearance );
						break;

					case DayLook.serializeTag:
						base.DeserializeTag( myEntry );
						break;
					
					default:
						StringBuilder stb = new StringBuilder();
						stb.Append("Invalid entry in de-serialization constructor.\n\r");       
						stb.Append("Object being de-serialized:" + this.GetType().Name +"\n\r");
						// This reports the entry's value type rather than its name, and it only
						// fails in debug builds.
						stb.Append("Invalid Entry:" + myEntry.ObjectType.Name + "\n\r");
					
						System.Diagnostics.Debug.Fail(stb.ToString());
						break;
				}
			}
			return;
		}
		
		/// <summary>
		/// ISerializable Interface implementation. Provides custom serialization function for object
		/// to be serialized.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Serialize only values not containing the default value	
			//			
			// base properties
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, DayLook.serializeDayNumber, this.dayNumber );

			// Serialize the tag property
			this.SerializeTag( info );
			
			// We need to know the owning collection in order to
			// determine when we should be serializing and when we
			// should be resetting.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, DayLook.serializeAppearance, this.appearance );
			
			if ( this.ShouldSerializeHeaderAppearance() )
				Utils.SerializeProperty( info, DayLook.serializeHeaderAppearance, this.headerAppearance );
		}
		#endregion	//Serialization
		
		#region Initializations
		
		/// <summary>
		/// Once an owner exists, both holders are pointed at its Appearances collection; with a
		/// null owner they are left as they are.
		/// </summary>
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook )
		{
			this.owningCalendarLook		= owningCalendarLook;
			
			if ( null != this.owningCalendarLook )
			{
				if ( this.appearance != null ) 
					this.appearance.Collection = this.CalendarLook.Appearances;
				
				if ( this.headerAppearance != null )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
			return;
		}
		#endregion Initializations

		#region Public Properties

		#region CalendarLook

		/// <summary>
		/// Returns the owning collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				return this.owningCalendarLook;
			}
		}

		#endregion	//CalendarLook

		#region Appearance
		
		/// <summary>
		/// The appearance associated with this look object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_DayLook_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// if the holder is null then we must create it now
				//
				if ( null == this.appearance )
				{
					// The holder is created lazily and hooked to the sub-object handler, so later
					// changes to the appearance reach OnSubObjectPropChanged.
					this.appearance = new AppearanceHolder( );
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// If the look is being used in an an ultravaluelist that is in the list of
				// control names that are to have categories, when the controls are created,
				// the calendarinfo.ObjectName would've not been set. Because of this the
				// appearance collection would've not been assigned. So check for it here.
				//
				if ( null != this.CalendarLook )
					this.appearance.Collection = this.CalendarLook.Appearances;

				// Returns the holder's appearance object; the owner's collection is reassigned on
				// every get, so the link survives an owner set after creation.
				return this.appearance.Appearance;
			}
			set
			{
				// Assigns when no holder exists, when the holder has no appearance yet, or when
				// the value differs; assigning the same appearance again does not notify.
				if ( null == this.appearance || !this.appearance.HasAppearance || this.appearance.Appearance != value )
				{
					if ( null == this.appearance )
					{
						this.appearance = new AppearanceHolder( );
						this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// If the look is being used in an an ultravaluelist that is in the list of
					// control names that are to have categories, when the controls are created,
					// the calendarinfo.ObjectName would've not been set. Because of this the
					// appearance collection would've not been assigned. So check for it here.
					//
					if ( null != this.CalendarLook )
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
				return;
			}
		}

		#endregion	//Appearance
		
		#region HeaderAppearance
		
		/// <summary>
		/// The appearance associated with the day header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_DayLook_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// if the holder is null then we must create it now
				//
				if ( null == this.headerAppearance )
				{
					this.headerAppearance = new AppearanceHolder( );
					this.headerAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// If the look is being used in an an ultravaluelist that is in the list of
				// control names that are to have categories, when the controls are created,
				// the calendarinfo.ObjectName would've not been set. Because of this the
				// appearance collection would've not been assigned. So check for it here.
				//
				if ( null != this.CalendarLook )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;

				return this.headerAppearance.Appearance;
			}
			set
			{
				// Same rule as Appearance: assigning the same header appearance again raises no
				// notification.
				if ( null == this.headerAppearance || !this.headerAppearance.HasAppearance || this.headerAppearance.Appearance != value )
				{
					if ( null == this.headerAppearance )
					{
						this.headerAppearance = new AppearanceHolder( );
						this.headerAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// If the look is being used in an an ultravaluelist that is in the list of
					// control names that are to have categories, when the controls are created,
					// the calendarinfo.ObjectName would've not been set. Because of this the
					// appearance collection would've not been assigned. So check for it here.
					//
					if ( null != this.CalendarLook )
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
				return;
			}
		}

		#endregion	//HeaderAppearance
		
		#region HasAppearance

		/// <summary>
		/// Returns true if a Appearance-holder has been assigned.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{ 
			get 
			{ 
				return null != this.appearance && this.appearance.HasAppearance; 
			}
		}
		
		#endregion	//HasAppearance
		
		#region HasHeaderAppearance

		/// <summary>
		/// Returns true if a header Appearance-holder has been assigned.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{ 
			get 
			{ 
				return null != this.headerAppearance && this.headerAppearance.HasAppearance; 
			}
		}
		
		#endregion	//HasHeaderAppearance

		#region Serialize/Reset
		
		// Serialization, if the property is not set to it's
		// default value then we will want to write it out exactly
		// how it is and not just set a reference. The Load operation should
		// be responsible for correctly associating this object with
		// any appearances defined in the collection based on the key of the
		// appearance being passed to the apperance holder correctly.
		// This way we can easily use this appearance or apply whatever it was
		// we had applied before for this object.
		//
		/// <summary>
		/// indicates is serialize is needed
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first, so a holder that has never had an appearance is
			// never written out.
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// indicates is serialize is needed
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
			
			return;
		}

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearance.Reset();
				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
			
			return;
		}
		
		#endregion	//Serialize/Reset
		
		/// <summary>
		/// Returns the day number (0-6) indicating the day of the week (Sunday through Saturday).
		/// </summary>
		[LocalizedDescription("LD_DayLook_P_DayNumber")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayNumber
		{
			get
			{
				return this.dayNumber;
			}
		}

		#endregion	//Public Properties
	
		/// <summary>
		/// Returns true if any properties have been set to their non-default values.
		/// </summary>
		public bool ShouldSerialize()
		{
			// DayNumber is left out because every look has one; a look is saved only when Tag or
			// an appearance differs from its default.
			return this.ShouldSerializeTag() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeHeaderAppearance();
		}
		
		/// <summary>
		/// This method is invoked whenever the sub-object notifies the main object of a property change.
		/// </summary>
		/// <param name="propChange">Provides access to information about what property of the sub-object actually changed</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes are sorted by which root appearance sent them, so listeners get the matching
			// property id. Each check needs its holder to already have an appearance.
			if (this.HasAppearance && propChange.Source == this.appearance.RootAppearance)
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				
			if (this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance)
				this.NotifyPropChange(PropertyIds.HeaderAppearance, propChange);
		}
		
		#region ToString

		/// <summary>
		/// Returns a representation of the object used for debugging purposes.
		/// </summary>
		public override string ToString()
		{
			// The number is padded to three characters, so weekday 3 shows as "DayLook[  3]".
			return "DayLook[" + this.dayNumber.ToString().PadLeft(3) + "]";
		}

		#endregion ToString

	}
	#endregion	//DayLook
}
