namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Diagnostics;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Runtime.Serialization;
	using System.ComponentModel.Design;
	using System.Reflection;
	using System.Globalization;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#region Public Class: AppointmentAction
	//  ===================================================================
    /// <summary>
    /// Represents the information necessary to invoke a command or activate a file if
    /// an appointment's alarm is fired.
    ///</summary>
    /// <remarks>
    /// <p class="body">The <b>AppointmentAction</b> class contains the information necessary to invoke a
    /// command or activate a file if an appointment's alarm is fired. A reference to
    /// an <b>AppointmentAction</b> can be obtained from the <see cref="UltraCalendarEventArgs.Appointment"/>
    /// property of the event arguments from the <see cref="UltraCalendarView.AppointmentActionInvoked"/>
    /// event.
    /// </p>
    /// <p class="body">
    /// This class is intended for internal use only and not to be used programmatically or
    /// by developers.
    /// </p>
    /// <seealso cref="UltraCalendarView.AppointmentActionInvoked"/>
    /// <seealso cref="UltraCalendarEventArgs"/>
    /// </remarks>
	[Serializable()]
	[TypeConverter(typeof(AppointmentAction.AppointmentActionTypeConverter))]
    public class AppointmentAction : SubObjectBase, ISerializable
	{
		#region Constants

		// Defaults
		private const string					commandDefault = "";
		private const bool						enabledDefault = true;
		private const string					parametersDefault = "";
		private const AppointmentActionType		typeDefault = AppointmentActionType.ExecuteProgram;
		#endregion Constants


		#region Private Members

		// Private members
		private string							command;
		private bool							enabled;
		private string							parameters;
		private AppointmentActionType			type;

		#endregion Private Members

		#region External Private Members

		private UltraCalendarInfo owningCalendarInfo = null;
		private Appointment		  owningAppointment  = null;

		#endregion External Private Members

		#region Constructor/Disposer
		//---------------------------------------------------------------------
		// Constructor/Disposer
		//---------------------------------------------------------------------
        /// <summary>
        /// Creates a AppointmentAction instance that can be used to overide the configuration of the command to be executed.
        /// </summary>
		public AppointmentAction()
		{
		}

		internal AppointmentAction(UltraCalendarInfo owningCalendarInfo, Appointment owningAppointment) : this()
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningAppointment  = owningAppointment;

			// Reset runs after the owners are assigned, so on an occurrence it goes through the
			// suspended-variance path rather than plain field writes.
			this.Reset();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Resets all of the properties to their default state.
		/// </summary>
		public void Reset() 
		{
			// Variance creation is suspended so the setters called below, which route through
			// MakeVarianceHelper for an occurrence, do not turn a reset into a per-occurrence
			// override; the finally block resumes it even if a reset throws.
			try
			{
				// Don't create a variance while resetting our members
				if ( null != this.owningAppointment )
					this.owningAppointment.SuspendVarianceCreation();


				this.ResetCommand();
				this.ResetEnabled();
				this.ResetParameters();
				this.ResetTag();
				this.ResetType();
			}
			finally
			{
				// Re-enbale variance creation
				if ( null != this.owningAppointment )
					this.owningAppointment.ResumeVarianceCreation();
			}
		}
		#endregion Constructor/Disposer

		#region Public ISerializable Members

		#region Constructor [for Deserialization]

		// SerializationInfo Constructor, for deserialization...
		//
		/// <summary>
		/// Constructs a new instance of the AppointmentAction object from serialized data.
		/// This constructor is used when deserializing objects.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected AppointmentAction( SerializationInfo info, StreamingContext context )
		{
			// Make sure our external members are null
			this.owningCalendarInfo = null;
			// Owners stay null here so that Reset below only writes the fields and never touches
			// an appointment; owners are attached later through InitCalendarInfo.
			this.owningAppointment  = null;

			// GetObjectData writes only non-default values, so every field must start at its
			// default; any entry missing from the stream keeps that default.
			this.Reset();

			foreach( SerializationEntry	entry in info )
			{
				// Unknown entry names are ignored, so streams carrying extra entries still load.
				switch( entry.Name )
				{
					case "Command":     
						this.command = (string) Utils.DeserializeProperty( entry, typeof(string), this.command);
						break;

					case "Enabled":     
						this.enabled = (bool) Utils.DeserializeProperty( entry, typeof(bool), this.enabled);
						break;

					case "Parameters":     
						this.parameters = (string) Utils.DeserializeProperty( entry, typeof(string), this.parameters);
						break;

					case "Tag":			
						// Tag is taken as stored, without the type conversion used for the other
						// entries.
						this.Tag = entry.Value;
						break;

					case "Type":     
						this.type = (AppointmentActionType) Utils.DeserializeProperty( entry, typeof(AppointmentActionType), this.type);
						break;
				}
			}
		}
		
		#endregion Constructor [for Deserialization]

		#region GetObjectData

		/// <summary>
		/// Gets serialization information with all the data needed to recreate an instance of this object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each value is written only when it differs from its default; the deserialization
			// constructor relies on this by resetting first.
			if ( this.ShouldSerializeCommand() )
				Utils.SerializeProperty( info, "Command", this.command );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeParameters() )
				Utils.SerializeProperty( info, "Parameters", this.parameters );

			// Serialize the tag
			//
			this.SerializeTag( info );

			if ( this.ShouldSerializeType() )
				Utils.SerializeProperty( info, "Type", this.type );
		}
		#endregion GetObjectData

		#endregion Public ISerializable Members

		/// <summary>
		/// True when any property differs from its default, meaning the action carries something
		/// worth persisting.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeCommand() ||
					this.ShouldSerializeEnabled() ||
					this.ShouldSerializeParameters() ||
					this.ShouldSerializeTag() ||
					this.ShouldSerializeType();
		}


		/// <summary>
		/// Attaches owners without calling Reset, so values loaded by the deserialization
		/// constructor are kept.
		/// </summary>
		internal void InitCalendarInfo(UltraCalendarInfo owningCalendarInfo, Appointment owningAppointment)
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningAppointment  = owningAppointment;
		}

		#region Public Properties


		/// <summary>
		/// The UltraCalendarInfo object associated with this AppointmentAction object
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public UltraCalendarInfo CalendarInfo 
		{ 
			get { return this.owningCalendarInfo; } 
		}		


		/// <summary>
		/// The Appointment object associated with this AppointmentAction object
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Appointment Appointment 
		{ 
			get { return this.owningAppointment; } 
		}		


		#region Command

		/// <summary>
		/// A string that contains the command to invoke when the AppointmentAction is performed.
		/// </summary>
		/// <remarks>
		/// <P><B>Resetting:</B> To reset this property to its default value, use the ResetCommand() method.</P>
		/// <P class="code">Visual Basic: <I>obj</I>.ResetCommand()</P>
		/// <P class="code">C#: <I>obj</I>.ResetCommand()</P>
		/// </remarks>
        [LocalizedDescription("LD_AppointmentAction_P_Command")]
        [LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string Command
		{
			// Resolution order for an occurrence of a recurring series: a variance that has marked
			// this property dirty wins; otherwise the value comes from the series root's action.
			// Standalone, root and disposed appointments use the local field.
			get
			{
				Appointment owningAppointment = this.Appointment;

				if (owningAppointment == null)
					return command;

				// If this is a normal appointment (i.e. NOT a recurrence, 
				// a non-recurring appointment or a variance) then simply 
				// return the value directly. Otherwise the calendar's 
				// contained data structure may look something utterly 
				// confusing.
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return command;

				Appointment variance = owningAppointment.Variance;

				if ( null != variance 
					&& variance.IsPropertyValueDirty( AppointmentPropIds.Action_Command ) )
				{
					// The variance can be a separate appointment object holding the override, or
					// this appointment itself, in which case the local field is the override.
					if ( variance != owningAppointment )
						return variance.Action.Command;

					return this.command;
				}

				return owningAppointment.RecurringAppointmentRoot.Action.Command;
			}
			set
			{
				// Compared against the resolved value, so setting an occurrence to what it already
				// inherits from the root does nothing and creates no variance.
				if( this.Command != value )
				{
					bool skipNotification = false;
					Appointment owningAppointment = this.Appointment;

					if (owningAppointment == null)
					{
						this.command = value;
						this.NotifyPropChange( PropertyIds.Command );
						return;
					}

					// A series root or a non-recurring appointment stores the value locally; only
					// an occurrence needs a variance to hold an override.
					bool isRecurringAppointmentRoot = owningAppointment.IsRecurringAppointmentRoot;
					if ( isRecurringAppointmentRoot || null == owningAppointment.RecurringAppointmentRoot )
					{
						this.command = value;
					}
					else
					{
						// Ensures a variance exists before the override is written, so the value
						// is not lost into the shared root.
						owningAppointment.MakeVarianceHelper( );

						Appointment variance = owningAppointment.Variance;

						if ( null != variance 
							&& variance != owningAppointment )
						{
							variance.Action.Command = value;

							// The variance's own setter already raised the change notification, so
							// raising it here would report it twice.
							skipNotification = true;
						}
						else
							this.command = value;

						// Marks the property dirty so the getter returns the override instead of
						// the root's value from now on.
						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Action_Command );
					}

					if ( !skipNotification)
						this.NotifyPropChange( PropertyIds.Command );
				}
			}
		}


		/// <summary>
		/// Returns true if the Command property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCommand()
		{ 
			// Reads the raw field, not the resolved value, so an occurrence inheriting from the
			// root is not persisted as its own value.
			return commandDefault != this.command;
		}


		/// <summary>
		/// Restores the Command property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCommand() 
		{
			this.Command = commandDefault;
		}
		#endregion Command

		#region Enabled

        /// <summary>
        /// Gets or sets whether the action is enabled
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [LocalizedDescription("LD_AppointmentAction_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				Appointment owningAppointment = this.Appointment;

				if (owningAppointment == null)
					return this.enabled;

				// If this is a normal appointment (i.e. NOT a recurrence, 
				// a non-recurring appointment or a variance) then simply 
				// return the value directly. Otherwise the calendar's 
				// contained data structure may look something utterly 
				// confusing.
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.enabled;

				Appointment variance = owningAppointment.Variance;

				if ( null != variance 
					&& variance.IsPropertyValueDirty( AppointmentPropIds.Action_Enabled ) )
				{
					if ( variance != owningAppointment )
						return variance.Action.Enabled;

					return this.enabled;
				}

				return owningAppointment.RecurringAppointmentRoot.Action.Enabled;
			}
			set
			{
				// Compared against the resolved value rather than the local field.
				if ( this.Enabled != value )
				{
					bool skipNotification = false;
					Appointment owningAppointment = this.Appointment;

					if (owningAppointment == null)
					{
						this.enabled = value;
						this.NotifyPropChange( PropertyIds.Enabled );
						return;
					}

					bool isRecurringAppointmentRoot = owningAppointment.IsRecurringAppointmentRoot;
					if ( isRecurringAppointmentRoot || null == owningAppointment.RecurringAppointmentRoot )
					{
						this.enabled = value;
					}
					else
					{
						owningAppointment.MakeVarianceHelper( );

						Appointment variance = owningAppointment.Variance;

						if ( null != variance 
							&& variance != owningAppointment )
						{
							variance.Action.Enabled = value;

							skipNotification = true;
						}
						else
							this.enabled = value;

						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Action_Enabled );
					}

					if ( !skipNotification)
						this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}


		/// <summary>
		/// Returns true if the Enabled property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeEnabled()
		{ 
			// Reads the raw field, not the resolved value, so inherited values are not persisted.
			return enabledDefault != this.enabled;
		}


		/// <summary>
		/// Restores the Enabled property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnabled() 
		{
			this.Enabled = enabledDefault;
		}
		#endregion Enabled

		#region Parameters

		/// <summary>
		/// A string that contains the parameters to use when invoking the command or file.
		/// </summary>
		/// <remarks>
		/// <P><B>Resetting:</B> To reset this property to its default value, use the ResetParameters() method.</P>
		/// <P class="code">Visual Basic: <I>obj</I>.ResetParameters()</P>
		/// <P class="code">C#: <I>obj</I>.ResetParameters()</P>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [LocalizedDescription("LD_AppointmentAction_P_Parameters")]
        [LocalizedCategory("LC_Behavior")]
		public string Parameters
		{
			get
			{
				Appointment owningAppointment = this.Appointment;

				if (owningAppointment == null)
					return this.parameters;

				// If this is a normal appointment (i.e. NOT a recurrence, 
				// a non-recurring appointment or a variance) then simply 
				// return the value directly. Otherwise the calendar's 
				// contained data structure may look something utterly 
				// confusing.
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.parameters;

				Appointment variance = owningAppointment.Variance;

				if ( null != variance 
					&& variance.IsPropertyValueDirty( AppointmentPropIds.Action_Parameters ) )
				{
					if ( variance != owningAppointment )
						return variance.Action.Parameters;

					return this.parameters;
				}

				return owningAppointment.RecurringAppointmentRoot.Action.Parameters;
			}
			set
			{
				if ( value != this.parameters )
				{
					bool skipNotification = false;
					Appointment owningAppointment = this.Appointment;

					if (owningAppointment == null)
					{
						this.parameters = value;
						this.NotifyPropChange( PropertyIds.Parameters );
						return;
					}

					bool isRecurringAppointmentRoot = owningAppointment.IsRecurringAppointmentRoot;
					if ( isRecurringAppointmentRoot || null == owningAppointment.RecurringAppointmentRoot )
					{
						this.parameters = value;
					}
					else
					{
						owningAppointment.MakeVarianceHelper( );

						Appointment variance = owningAppointment.Variance;

						if ( null != variance 
							&& variance != owningAppointment )
						{
							variance.Action.Parameters = value;

							skipNotification = true;
						}
						else
							this.parameters = value;

						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Action_Parameters );
					}

					if ( !skipNotification)
						this.NotifyPropChange( PropertyIds.Parameters );
				}
			}
		}


		/// <summary>
		/// Returns true if the Parameters property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeParameters()
		{ 
			// Reads the raw field, not the resolved value, so inherited values are not persisted.
			return parametersDefault != this.parameters;
		}


		/// <summary>
		/// Restores the Parameters property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetParameters() 
		{
			this.Parameters = parametersDefault;
		}
		#endregion Parameters

		#region Type

		/// <summary>
		/// A value indicating how the AppointmentAction should be invoked.
		/// </summary>
		/// <remarks>
		/// <P><B>Resetting:</B> To reset this property to its default value, use the ResetType() method.</P>
		/// <P class="code">Visual Basic: <I>obj</I>.ResetType()</P>
		/// <P class="code">C#: <I>obj</I>.ResetType()</P>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [LocalizedDescription("LD_AppointmentAction_P_Type")]
        [LocalizedCategory("LC_Behavior")]
		public AppointmentActionType Type
		{
			get
			{
				Appointment owningAppointment = this.Appointment;

				if (owningAppointment == null)
					return this.type;

				// If this is a normal appointment (i.e. NOT a recurrence, 
				// a non-recurring appointment or a variance) then simply 
				// return the value directly. Otherwise the calendar's 
				// contained data structure may look something utterly 
				// confusing.
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.type;

				Appointment variance = owningAppointment.Variance;

				if ( null != variance 
					&& variance.IsPropertyValueDirty( AppointmentPropIds.Action_Type ) )
				{
					if ( variance != owningAppointment )
						return variance.Action.Type;

					return this.type;
				}

				return owningAppointment.RecurringAppointmentRoot.Action.Type;
			}
			set
			{
				if ( value != this.type )
				{
					bool skipNotification = false;
					Appointment owningAppointment = this.Appointment;

					if (owningAppointment == null)
					{
						this.type = value;
						this.NotifyPropChange( PropertyIds.Type );
						return;
					}

					bool isRecurringAppointmentRoot = owningAppointment.IsRecurringAppointmentRoot;
					if ( isRecurringAppointmentRoot || null == owningAppointment.RecurringAppointmentRoot )
					{
						this.type = value;
					}
					else
					{
						owningAppointment.MakeVarianceHelper( );

						Appointment variance = owningAppointment.Variance;

						if ( null != variance 
							&& variance != owningAppointment )
						{
							variance.Action.Type = value;

							skipNotification = true;
						}
						else
							this.type = value;

						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Action_Type );
					}

					if ( !skipNotification)
						this.NotifyPropChange( PropertyIds.Type );
				}
			}
		}


		/// <summary>
		/// Returns true if the Type property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeType()
		{ 
			// Reads the raw field, not the resolved value, so inherited values are not persisted.
			return typeDefault != this.type;
		}


		/// <summary>
		/// Restores the Type property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetType() 
		{
			this.Type = typeDefault;
		}
		#endregion Type

		#endregion Public Properties

		#region Methods
		//---------------------------------------------------------------------
		/// <summary>
		/// Executes the command with a normal window style.
		/// </summary>
		/// <returns></returns>
		public Process Invoke()
		{
			return this.Invoke(ProcessWindowStyle.Normal);
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Executes the command with a specified window style.
		/// </summary>
		/// <param name="windowStyle">One of the ProcessWindowStyle enumeration values indicating how the window should be opened.</param>
		/// <returns>
		/// A Process object representing the invoked process. If no command has been set,
		/// null is returned.
		/// </returns>
		public Process Invoke(ProcessWindowStyle windowStyle)
		{
			// Null or empty command means there is nothing to run: no events fire and null is
			// returned. A command of only spaces passes this check.
			if (null != this.Command && this.Command.Length > 0)
			{
				// Fire the before notification
				CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(this.owningAppointment);
				// Listeners may cancel the action here; when they do, no process starts and the
				// after event does not fire.
				this.owningAppointment.CalendarInfo.FireBeforeInvokeAppointmentAction(e);

				// Don't continue if the action has been cancelled.
				if (e.Cancel)
					return null;

				// Surrounding whitespace is removed from the file name; Parameters are passed as
				// they are.
				string command = this.Command.Trim();

				ProcessStartInfo psi = new ProcessStartInfo( command, this.Parameters );

				psi.WindowStyle = windowStyle;
				Process process = null;

				try
				{
					// Any failure to start is swallowed, leaving process null; the after event
					// below still fires, so it does not mean the process started.
					process = Process.Start(psi);
				}
				catch
				{
				}

				// Fire the after notification
				AppointmentEventArgs e1 = new AppointmentEventArgs(this.owningAppointment);
				this.owningAppointment.CalendarInfo.FireAfterInvokeAppointmentAction(e1);

				// Null is also returned when a process could not be started.
				return process;
			}

			return null;
		}
		#endregion Methods

    #region AppointmentActionTypeConverter

	/// <summary>
    /// Converts the AppointmentType enumeration to and from various data types.
    /// </summary>
	/// <seealso cref="AppointmentActionType"/>
	public sealed class AppointmentActionTypeConverter : TypeConverter
	{
		/// <summary>
		/// Determins whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// InstanceDescriptor support lets the forms designer generate code that creates this
			// object.
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the given value to the type of this converter.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ( null == destinationType ) 
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

			if ( typeof(InstanceDescriptor) == destinationType && value is AppointmentAction )	
			{
				AppointmentAction source = (AppointmentAction)value;

				Type[] constructorTypes		= null;

				constructorTypes = new Type[] 
				{ 
				};

				System.Reflection.ConstructorInfo cInfo;

				//	Get the constructor;
				//
				cInfo = typeof(AppointmentAction).GetConstructor( constructorTypes );

				if ( null != cInfo )
				{
					object[]	paramValues = null;

					paramValues = new object[] 
					{ 
					};

					// Passing false marks the description as incomplete, so the designer also
					// emits assignments for the visible properties after the constructor call.
					return new InstanceDescriptor( cInfo, paramValues, false );
				}
			}

			// Other destinations, or values that are not an AppointmentAction, fall back to the
			// base converter.
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

		#endregion AppointmentActionTypeConverter

		internal AppointmentAction Clone()
		{
			// The clone shares this action's owners, and its constructor resets it to defaults
			// first.
			AppointmentAction clone = new AppointmentAction(owningCalendarInfo, owningAppointment);

			// Values come from the getters, so the clone holds the resolved values from any
			// variance or series root. They are written straight to the fields so that no variance
			// is created and no change notification is raised.
			clone.command		= this.Command;
			clone.parameters	= this.Parameters;
			clone.enabled		= this.Enabled;
			clone.type			= this.Type;

			// Tag is written to the backing field for the same reason.
			clone.tagValue		= this.Tag;

			return clone;
		}
	}
	#endregion Public Class: AppointmentAction
}
