using System;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Class to set look and feel for each day of the week.
	/// </summary>
	///<seealso cref="UltraCalendarLook"></seealso>
	[ Serializable() ]
	[ TypeConverter( typeof( DayOfWeekLook.DayOfWeekLookTypeConverter ) ) ]
	public class DayOfWeekLook : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region Nested Class(es)
		/// <summary>
		/// VS.NET Designer type converter for <see cref="DayOfWeekLook"/>
		/// </summary>
		public sealed class DayOfWeekLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overriden. Returns whether the object can be converted to the spesified type.
			/// </summary>
			/// <param name="context">Descriptor context</param>
			/// <param name="destinationType">Type to check whether the object can be converted to</param>
			/// <returns>True if the object can be converted.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Same designer hook as the DayOfWeek converter: it reports InstanceDescriptor
				// support, which ConvertTo below provides.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Overriden. Converts the object to the specified type.
			/// </summary>
			/// <param name="context">Descriptor context</param>
			/// <param name="culture">Culture info</param>
			/// <param name="value">Object to convert</param>
			/// <param name="destinationType">Type to convert the object to</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) && value is DayOfWeekLook)
				{
					ConstructorInfo ctor = typeof(DayOfWeekLook).GetConstructor(new Type[] { typeof(System.DayOfWeek) });

					if (ctor != null)
						return new InstanceDescriptor(ctor, new object[] { (System.DayOfWeek)((DayOfWeekLook)value).DayOfWeek }, false);
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion Nested Class(es)

		#region SerializationTags
		private const string serializeTag = "Tag";

		// Properties
		private const string serializeAppearance = "Appearance";
		private const string serializeHeaderAppearance = "HeaderAppearance";
		private const string serializeDayOfWeek = "DayOfWeek";
		#endregion 

		#region Member Variables
		private UltraCalendarLook owningCalendarLook = null;
		private AppearanceHolder appearance = null;
		private AppearanceHolder headerAppearance = null;
		private DayOfWeekEnum dayOfWeek = DayOfWeekEnum.Sunday;
		#endregion // Member Variables

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeekLook"/> class.
		/// </summary>
		/// <param name="dayOfWeek">Day of Week</param>
		public DayOfWeekLook( System.DayOfWeek dayOfWeek )
		{
			this.owningCalendarLook = null;
			this.appearance			= null;
			this.headerAppearance	= null;
			// This assignment is replaced by the next line, which casts System.DayOfWeek, assuming
			// both enums share numeric values.
			this.dayOfWeek			= DayOfWeekEnum.Sunday;
			this.dayOfWeek			= (DayOfWeekEnum)dayOfWeek;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeekLook"/> class.
		/// </summary>
		/// <param name="owningCalendarLook">UltraCalendarLook that owns this DayOfWeekLook</param>
		/// <param name="dayOfWeek">Day of Week</param>
		internal DayOfWeekLook( UltraCalendarLook owningCalendarLook, DayOfWeekEnum dayOfWeek )
		{
			this.dayOfWeek = dayOfWeek;
			this.owningCalendarLook = owningCalendarLook;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected DayOfWeekLook( SerializationInfo info, StreamingContext context ) 
		{			
			// reset objects
			this.Reset();

			// enumerate list of properties in SerializationInfo
			foreach ( SerializationEntry entry in info ) 
			{
				switch ( entry.Name ) 
				{
					case serializeDayOfWeek:
						// Unlike DayOfWeek, the stored number is cast without an Enum.IsDefined
						// check, so an out-of-range value is kept as is.
						this.dayOfWeek = (DayOfWeekEnum)Utils.DeserializeProperty( entry, typeof( DayOfWeekEnum ), this.dayOfWeek );
						continue;
                        
					case serializeAppearance:
						// Deserialized holders get their appearance collection only later, when
						// InitCalendarLook runs with a non-null owner.
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearance );
						continue;
                        
					case serializeHeaderAppearance:
						this.headerAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.headerAppearance );
						continue;

					case serializeTag:
						this.DeserializeTag(entry);
						continue;

					default:
						// Unknown entries are skipped, the same as an explicit continue.
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // special case always serialize day of week regardless
            Utils.SerializeProperty(info, DayOfWeekLook.serializeDayOfWeek, (int)this.dayOfWeek);

			this.SerializeTag(info);

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, DayOfWeekLook.serializeAppearance, this.appearance); 
    
			if (this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty(info, DayOfWeekLook.serializeHeaderAppearance, this.headerAppearance); 
		}

		/// <summary>
		/// Initializes with the CalendarLook
		/// </summary>
		/// <param name="owningCalendarLook">owningCalendarLook</param>
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook ) 
		{
			// Holders created before an owner existed are pointed at the owner's Appearances
			// collection here; a null owner leaves them unchanged.
			this.owningCalendarLook = owningCalendarLook;

			if ( this.owningCalendarLook != null )
			{
				if ( this.appearance != null )
					this.appearance.Collection = this.CalendarLook.Appearances;

				if ( this.headerAppearance != null )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
		}
		#region Public Properties

		#region Regular Properties

		/// <summary>
		/// Returns a reference to the CalendarLook that this DayOfWeekLook instance is contained by.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraCalendarLook CalendarLook 
		{
			get
			{
				return this.owningCalendarLook;
			}
		}

		/// <summary>
		/// Returns /sets the object that contains the appearance attributes for this DayOfWeekLook
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeekLook_P_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get 
			{
				if ( this.appearance == null )
                {
					// The holder is created lazily on first read, so just reading the property
					// allocates a holder but does not by itself make HasAppearance true.
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is reassigned on every get, so the holder follows the current
				// owner's Appearances.
				if ( this.CalendarLook != null )    
					this.appearance.Collection = this.CalendarLook.Appearances;
							
				return this.appearance.Appearance; 
			}
        
			set 
			{
				// The assignment goes ahead when there is no holder, when the holder has no
				// appearance, or when the value differs; assigning the same appearance again
				// raises nothing.
				if ( this.appearance == null || !this.appearance.HasAppearance || value != this.appearance.Appearance ) 
				{
					if ( this.appearance == null )
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( this.CalendarLook != null )    
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );    
				}
			}
		}

		/// <summary>
		/// Indicate's whether this object's Appearance property has been set (non-null)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasAppearance
		{
			get{ return this.appearance != null && this.appearance.HasAppearance; }
		}

		/// <summary>
		/// Used by the designer serialization to determine if the appearance property contents should be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{ 
			// Requires both a set appearance and non-default content, so an empty appearance that
			// has been assigned is not persisted.
			return this.HasAppearance && this.appearance.ShouldSerialize(); 
		}


		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// When nothing was ever set, nothing is reset and no notification is raised.
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );    
			}
		}

		/// <summary>
		/// Returns /sets the object that contains the appearance attributes for this DayOfWeekLook
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeekLook_P_HeaderAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase HeaderAppearance
		{
			get 
			{
				if ( null == this.headerAppearance )
				{
					this.headerAppearance = new AppearanceHolder();
					// The handler is attached to the holder itself, as in the setter below.
					this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.CalendarLook != null )    
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
							
				return this.headerAppearance.Appearance; 
			}
        
			set 
			{
				if ( this.headerAppearance == null || !this.headerAppearance.HasAppearance || value != this.headerAppearance.Appearance ) 
				{
					if ( this.headerAppearance == null )
					{
						this.headerAppearance = new AppearanceHolder();
						this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.CalendarLook != null )    
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.HeaderAppearance );    
				}
			}
		}

		/// <summary>
		/// Indicate's whether this object's HeaderAppearance property has been set (non-null)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasHeaderAppearance
		{
			get{ return null != this.headerAppearance && this.headerAppearance.HasAppearance; }
		}

		/// <summary>
		/// Used by the designer serialization to determine if the headerAppearance property contents should be persisted.
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance()
		{ 
			return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize(); 
		}


		/// <summary>
		/// Resets HeaderAppearance to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearance.Reset();
				this.NotifyPropChange( PropertyIds.HeaderAppearance );    
			}
		}

		/// <summary>
		/// Returns the particular day of week this DayOfWeekLook is responisble for.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_DayOfWeekLook_P_DayOfWeek") ]
		public DayOfWeekEnum DayOfWeek
		{ 
			get{ return this.dayOfWeek; } 
		}
		#endregion // Regular Properties

		#endregion // Public Properties

		#region Public Methods

		#region UtilityMethods

		/// <summary>
		/// Resets everything to default.
		/// </summary>
		public void Reset()
		{
			// Each reset is skipped when its appearance was never set, so calling Reset on a fresh
			// instance raises no appearance notifications.
			this.ResetTag();
			this.ResetAppearance();
			this.ResetHeaderAppearance();
		}

		/// <summary>
		/// Used to determine when the designer serializes data.
		/// </summary>
		/// <returns>True if settings have changed from default</returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeTag() || this.ShouldSerializeAppearance() || this.ShouldSerializeHeaderAppearance( );
		}
		#endregion UtilityMethods

		#endregion // Public Methods

		#region Protected Methods

		/// <summary>
		/// Called when a subobject within this DayOfWeekLook object is modified.
		/// </summary>
		/// <param name="propChange">Event argument</param>

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Matched by RootAppearance, so a change is forwarded under the property whose holder
			// raised it; both checks run, so a shared root would notify both properties.
			if ( this.HasAppearance && propChange.Source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );       

			if ( this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange ); 
		}
		#endregion // Protected Methods

		/// <summary>
		/// Returns the text representation of the Look instance.
		/// </summary>		
		public override string ToString()
		{
			// The name always comes from the current culture; the look has no description of its
			// own.
			return String.Format( "DayOfWeekLook [{0}] - {1}", ((int)dayOfWeek).ToString("d1"), DateTimeFormatInfo.CurrentInfo.GetDayName( (System.DayOfWeek)dayOfWeek ) );
		}
	}
}
