namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Permissions;
    using System.Reflection;
    using System.Windows.Forms;
    using Infragistics.Shared;

    using Infragistics.Win.UltraWinSchedule.Serialization;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// Represents a date button within the date button area.
    /// </summary>
    /// <seealso cref="Caption"/>
    /// <seealso cref="Date"/>
    /// <seealso cref="Type"/>
    /// <seealso cref="ToolTip"/>
    /// <seealso cref="Action"/>
    [Serializable(), TypeConverter(typeof(Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton.DateButtonTypeConverter))]
    public class DateButton : KeyedSubObjectBase, ISerializable
    {
        #region Private Members
        #region MemberVariables

        // Constants for default values
        private static readonly string captionDefault = string.Empty;
        /// <summary>
        /// This is read once, when the type is first used, so in a long-running process it can lag
        /// behind the real current day. ShouldSerializeDate and ResetDate compare against this
        /// stored value, not today's date.
        /// </summary>
        private static readonly DateTime dateDefault = DateTime.Today;
        private static readonly string toolTipDefault = string.Empty;
        private const DateButtonType typeDefault = DateButtonType.Today;
        private const DateButtonAction actionDefault = DateButtonAction.SelectDay;
        private const bool visibleDefault = true;

        // serialization names
        private const string serializeCaption = "Caption";
        private const string serializeAction = "Action";
        private const string serializeType = "Type";
        private const string serializeDate = "Date";
        private const string serializeToolTip = "ToolTip";
        private const string serializeTag = "Tag";
        private const string serializeVisible = "Visible";

        // Data Members
        private string caption = captionDefault;
        /// <summary>
        /// These start values match the type and action defaults that ShouldSerializeType and
        /// ShouldSerializeAction compare against, so a new button writes neither.
        /// </summary>
        private DateButtonType type = DateButtonType.Today;
        private DateButtonAction action = DateButtonAction.SelectDay;
        private DateTime date = dateDefault;
        private string toolTip = toolTipDefault;
        private bool visible = true;
        /// <summary>
        /// This is null for a button made with the parameterless constructor or by deserialization
        /// until a collection calls InitOwningControl.
        /// </summary>
        private UltraMonthViewMultiBase monthViewControl = null;
        #endregion MemberVariables

        #region Private Methods

        /// <summary>
        /// Every internal constructor requires an owner, so a button built by the collection is
        /// never left without one.
        /// </summary>
        private void InitControlProps(UltraMonthViewMultiBase owningControl, DateButtonType type, string caption)
        {
            if (owningControl == null)
                throw new System.ArgumentNullException();

            this.monthViewControl = owningControl;
            this.type = type;
            this.caption = caption;
        }
        #endregion Private Methods
        #endregion Private Members

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DateButton class.
        /// </summary>
        public DateButton()
        {
            // The caption is set to the Today default, which is not empty, so
            // ShouldSerializeCaption returns true even for a new button.
            caption = this.DefaultCaption(DateButtonType.Today);
        }

        /// <summary>
        /// Initializes a new instance of the DateButton class with default properties excluding UltraCalendarCombo.
        /// </summary>
        /// <param name="owningControl">UltraCalendarCombo intended to own the DateButton instance.</param>
        /// <param name="type">The date and action type of the date button.</param>
        /// <remarks>
        /// <p class="body">Creates a new DateButton instance using the specified UltraMonthViewMultiBase control, date and action type as well as the default caption among other default values.</p>
        /// <p class="note">Note: UltraMonthViewMultiBase is the base of both UltraCalendarCombo and UltraMonthView functionality.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Date"/>
        /// <seealso cref="Caption"/>
        /// <seealso cref="ToolTip"/>
        /// <seealso cref="Visible"/>
        internal DateButton(string key, UltraMonthViewMultiBase owningControl, DateButtonType type) : base( key )
        {
            // The caption comes from the type only at construction; changing Type later does not
            // update it.
            this.InitControlProps(owningControl, type, this.DefaultCaption(type));
        }

        /// <summary>
        /// Initializes a new instance of the DateButton class with default properties excluding UltraCalendarCombo.
        /// </summary>
        /// <param name="owningControl">UltraCalendarCombo intended to own the DateButton instance.</param>
        /// <param name="caption">Display text on the date button.</param>
        /// <param name="type">The date and action type of the date button.</param>
        /// <remarks>
        /// <p class="body">Creates a new DateButton instance using the specified UltraMonthViewMultiBase control, caption, and date type as wel as default values.</p>
        /// <p class="note">Note: UltraMonthViewMultiBase is the base of both UltraCalendarCombo and UltraMonthView functionality.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Date"/>
        /// <seealso cref="Caption"/>
        /// <seealso cref="ToolTip"/>
        /// <seealso cref="Visible"/>
        internal DateButton(string key, UltraMonthViewMultiBase owningControl, DateButtonType type, string caption) : base( key )
        {
            this.InitControlProps(owningControl, type, caption);
        }

        /// <summary>
        /// Initializes a new instance of the DateButton class with default properties excluding UltraCalendarCombo.
        /// </summary>
        /// <param name="owningControl">UltraCalendarCombo intended to own the DateButton instance.</param>
        /// <param name="type">The date and action type of the date button.</param>
        /// <remarks>
        /// <p class="body">Creates a new DateButton instance using the specified UltraMonthViewMultiBase control, date and action type as well as the default caption among other default values.</p>
        /// <p class="note">Note: UltraMonthViewMultiBase is the base of both UltraCalendarCombo and UltraMonthView functionality.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Date"/>
        /// <seealso cref="Caption"/>
        /// <seealso cref="ToolTip"/>
        /// <seealso cref="Visible"/>
        internal DateButton(UltraMonthViewMultiBase owningControl, DateButtonType type)
        {
            this.InitControlProps(owningControl, type, this.DefaultCaption(type));
        }

        /// <summary>
        /// Initializes a new instance of the DateButton class with default properties excluding UltraCalendarCombo.
        /// </summary>
        /// <param name="owningControl">UltraCalendarCombo intended to own the DateButton instance.</param>
        /// <param name="caption">Display text on the date button.</param>
        /// <param name="type">The date and action type of the date button.</param>
        /// <remarks>
        /// <p class="body">Creates a new DateButton instance using the specified UltraMonthViewMultiBase control, caption, and date type as wel as default values.</p>
        /// <p class="note">Note: UltraMonthViewMultiBase is the base of both UltraCalendarCombo and UltraMonthView functionality.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Date"/>
        /// <seealso cref="Caption"/>
        /// <seealso cref="ToolTip"/>
        /// <seealso cref="Visible"/>
        internal DateButton(UltraMonthViewMultiBase owningControl, DateButtonType type, string caption)
        {
            this.InitControlProps(owningControl, type, caption);
        }
        #endregion Constructors

        #region Serialization
        /// <summary>
        /// For internal supportability. Initializes a new <see cref="DateButton"/> instance during serialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> from which to get the deserialized values.</param>
        /// <param name="context">Context of the serialization.</param>
        /// <exclude/>
        protected DateButton( SerializationInfo info, StreamingContext context ) : base( )
        {
            // Every field is reset first, so any entry missing from the stream keeps its default
            // and unknown entry names are ignored.
            caption = captionDefault;
            type = DateButtonType.Today;
            action = DateButtonAction.SelectDay;
            date = dateDefault;
            toolTip = toolTipDefault;
            visible = true;
            monthViewControl = null;

            foreach (SerializationEntry se in info)
            {
				switch ( se.Name )
				{
					case serializeCaption:
						caption = (string) Utils.DeserializeProperty( se, typeof( string ), caption );
						break;

					case serializeType:
						type = (DateButtonType) Utils.DeserializeProperty( se, typeof( DateButtonType ), type );
						break;

					case serializeAction:
						action = (DateButtonAction) Utils.DeserializeProperty( se, typeof( DateButtonAction ), action );
						break;

					case serializeDate:
						date = (DateTime) Utils.DeserializeProperty( se, typeof( DateTime ), date );
						break;

					case serializeToolTip:
						toolTip = (string) Utils.DeserializeProperty( se, typeof( string ), toolTip );
						break;

					case serializeTag:
						DeserializeTag( se );
						break;

					case serializeVisible:
						visible = (bool) Utils.DeserializeProperty( se, typeof( bool ), visible );
						break;

					// The key uses a literal name because it has no named constant; it must match
					// the name written in GetObjectData.
					case "Key":
						Key = (string) Utils.DeserializeProperty( se, typeof( string ), Key );
						break;
                }
            }
        }
        /// <summary>
        /// Serializes the DateButton object.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from their defaults are written, so reading a stream always
            // begins from the defaults set in the deserializing constructor. Action is written as
            // an int while Type is written as the enum, and DeserializeProperty is given the
            // target type for each.
            if (this.ShouldSerializeAction())
                Utils.SerializeProperty(info, DateButton.serializeAction, (int)this.action);

            if (this.ShouldSerializeType())
                Utils.SerializeProperty(info, DateButton.serializeType, this.type);

            if (this.ShouldSerializeCaption())
                Utils.SerializeProperty(info, DateButton.serializeCaption, this.caption);

            if (this.ShouldSerializeDate())
                Utils.SerializeProperty(info, DateButton.serializeDate, this.date);

            this.SerializeTag(info);

            if (this.ShouldSerializeToolTip())
                Utils.SerializeProperty(info, DateButton.serializeToolTip, this.toolTip);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, DateButton.serializeVisible, this.Visible);

            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            // Derived classes add their data last, after all the base properties.
            this.GetObjectData(info, context);

        }

        /// <summary>
        /// Allows derived classes to add their own data during serialization.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        #endregion Serialization

        #region Methods
        #region Internal
        internal void InitOwningControl(UltraMonthViewMultiBase owningControl)
        {
            this.monthViewControl = owningControl;
        }
        #endregion Internal
        #region Public

        /// <summary>
        /// This API supports the .NET framework infrastructure and is not intended to be used directly from your code. Determines whether the instance should be serialized. 
        /// </summary>
        /// <returns>Boolean</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize()
        {
            // A button always serializes itself; the parent collection decides whether anything is
            // written at all.
            return true;
        }

        /// <summary>
        /// Sets all properties to their default value.
        /// </summary>
        public void Reset()
        {
            // Each reset goes through its property setter, so a change notification fires for
            // every value that actually changes.
            this.ResetAction();
            this.ResetCaption();
            this.ResetDate();
            this.ResetTag();
            this.ResetToolTip();
            this.ResetVisible();
            this.ResetType();
            this.ResetKey();
        }
        /// <summary>
        /// Any value not listed, including an undefined one, falls back to the Today caption.
        /// </summary>
        private string DefaultCaption(DateButtonType type)
        {
            DateButtonType dbType = type;
            switch (dbType)
            {
                case DateButtonType.ActiveDay:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_Active");
                case DateButtonType.Custom:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_Custom");
                case DateButtonType.MaxDate:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_Max");
                case DateButtonType.MinDate:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_Min");
                case DateButtonType.NullDate:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_None");
                case DateButtonType.Today:
                default:
                    return Shared.SR.GetString("LDR_DateButton_DefCaption_Today");
            }
        }
        #endregion Public
        #endregion Methods

        #region Properties
        #region Public

        #region Type
        /// <summary>
        /// Gets or sets the date type of the date button.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Type property determines the date to which the date button element is associated. This information can be used in appliacation and event handling code to respond to user interaction with the date button element. For example, a date button can allow the user to quickly select today's or a minimum date.</p>
        /// <p class="body">The type of date also determines the default caption of the date button.</p>
        /// </remarks>
        /// <seealso cref="Date"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Caption"/>
        /// <seealso cref="DateButtonType"/>
        [LocalizedDescription("LD_DateButton_P_Type")]
        [LocalizedCategory("LC_Behavior")]
        public DateButtonType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                // The value is only validated when it differs, so setting the current value never
                // throws.
                if ( value != this.type )
                {
                    // Values outside the enum are rejected, which also covers integers cast to the
                    // enum.
                    if ( Enum.IsDefined( typeof( DateButtonType ), value ) == false )
                        throw new System.ArgumentException();

                    this.type = value;
                    this.NotifyPropChange( PropertyIds.DateButtonType );
                }
            }
        }
        protected bool ShouldSerializeType()
        {
            return this.type != DateButtonType.Today;
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetType()
        {
            this.Type = DateButtonType.Today;
        }

        #endregion Type

        #region Action
        /// <summary>
        /// Gets or sets the action type of the date button.
        /// </summary>
        /// <remarks>
        /// <p class="body">Possible values include selecting the day associated with the date button or toggling the drop-down list.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="DateButtonAction"/>
        [LocalizedDescription("LD_DateButton_P_Action")]
        [LocalizedCategory("LC_Behavior")]
        public DateButtonAction Action
        {
            get
            {
                return this.action;
            }
            set
            {
                if ( value != this.action )
                {
                    if ( Enum.IsDefined( typeof( DateButtonAction ), value ) == false )
                        throw new System.ArgumentException();

                    this.action = value;
                    this.NotifyPropChange( PropertyIds.DateButtonAction );
               }
            }
        }
        protected bool ShouldSerializeAction()
        {
            return this.action != DateButtonAction.SelectDay;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAction()
        {
            this.Action = DateButtonAction.SelectDay;
        }

        #endregion Action

        #region Caption
        /// <summary>
        /// Gets or sets the display text of the date button.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the display text of the date button.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DateButton_P_Caption")]
        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                if ( this.caption != value )
                {
                    this.caption = value;
                    this.NotifyPropChange( PropertyIds.DateButtonCaption );
                }
            }
        }
        protected bool ShouldSerializeCaption()
        {
            // The default is an empty string, but constructors set the caption from the type, so a
            // caption usually counts as changed and is written.
            return this.caption != captionDefault;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaption()
        {
            this.Caption = captionDefault;
        }
        #endregion Caption

        #region Date
        /// <summary>
        /// The date value associated with the date button.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the date associated with the date button. This information can be used in appliacation and event handling code to respond to user interaction with the date button element. For example, a date button can allow the user to quickly select today's or a minimum date.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_DateButton_P_Date")]
        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                if ( this.date != value )
                {
                    this.date = value;
                    this.NotifyPropChange( PropertyIds.Date );
                }
            }
        }
        protected bool ShouldSerializeDate()
        {
            // Because the default is fixed when the type is first used, a date set to today's date
            // in a later session differs from the default and is written.
            return this.date != dateDefault;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDate()
        {
            this.Date = dateDefault;
        }

        #endregion Date

        #region ToolTip
        /// <summary>
        /// A tool tip displayed on the mouse hover.
        /// </summary>
        /// <remarks>
        /// <p class="body">Text to be displayed as a tool tip anytime the mouse remains over the date button element.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Action"/>
        /// <seealso cref="Reset"/>
        /// <seealso cref="ResetToolTip"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DateButton_P_ToolTip")]
        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                if ( this.toolTip != value )
                {
                    this.toolTip = value;
                    this.NotifyPropChange( PropertyIds.ToolTip );
                }
            }
        }
        protected bool ShouldSerializeToolTip()
        {
            return this.toolTip != toolTipDefault;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTip()
        {
            this.ToolTip = toolTipDefault;
        }
        #endregion ToolTip

        #region Visible
        /// <summary>
        /// Indicates whether or not to display the date button.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines whether or not to display the date button element during layout.</p>
        /// </remarks>
        /// <seealso cref="Type"/>
        /// <seealso cref="Caption"/>
        [LocalizedDescription("LD_DateButton_P_Visible")]
        [LocalizedCategory("LC_Appearance")]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if ( value == this.visible )
                    return;

                this.visible = value;
                this.NotifyPropChange( PropertyIds.Visible );
            }
        }
        protected bool ShouldSerializeVisible()
        {
            // True is the default, so only a hidden button writes its Visible entry.
            bool defaultVisible = true;
            return this.visible != defaultVisible;
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }
        #endregion Visible

        #region OwningControl
        /// <summary>
        /// Gets the owning control for this date button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraMonthViewMultiBase OwningControl
        {
            get { return this.monthViewControl; } 
        }
        #endregion OwningControl

        #endregion Public
        #endregion // Properties

        #region Overrides
        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of the current object.</returns>
        public DateButton Clone()
        {
            // This is a shallow copy that keeps the owner reference; callers such as
            // DateButtonsCollection.Add replace that owner with InitOwningControl afterwards.
            return (DateButton)base.MemberwiseClone();
        }

        /// <summary>
        /// Overrides the ToString of the base type.
        /// </summary>
        /// <returns>A string that contains the type of date button and its action.</returns>
        public override string ToString()
        {
            return string.Format("DateButton Type={0}, Action={1}", this.Type, this.Action);
        }
        #endregion Overrides

        #region DateButtonTypeConverter

        /// <summary>
        /// Type converter class for the DateButton type.
        /// </summary>
        public sealed class DateButtonTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object to the given destination type using the specified context.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor support lets the forms designer write the button into
                // generated code.
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given value object to the specified destination type.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_28"));

                // create an instance descriptor for codedom serialization
                if (destinationType == typeof(InstanceDescriptor) && value is DateButton)
                {
                    DateButton db = (DateButton)value;
                    Type type = value.GetType();
                    // Only the public parameterless constructor is used, and the descriptor is
                    // marked incomplete, so the designer then writes each property separately. A
                    // derived type with no such constructor falls through to the base conversion.
                    ConstructorInfo ci = type.GetConstructor(new Type[] { });

                    if (ci != null)
                        return new InstanceDescriptor(ci, new Object[] { }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion DateButtonTypeConverter
    }
}
