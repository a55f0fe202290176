using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Settings that control the behavior and appearance of a toolbar.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class ToolbarSettings : SettingsBase, ISerializable
	{
		private AppearanceHolder dockedAppearanceHolder		= null;
		private AppearanceHolder floatingAppearanceHolder	= null;

		private DefaultableBoolean	allowCustomize		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockTop		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockBottom		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockLeft		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockRight		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowFloating		= DefaultableBoolean.Default;
		private DefaultableBoolean	allowHiding			= DefaultableBoolean.Default;
		private DefaultableBoolean	fillEntireRow		= DefaultableBoolean.Default;

		private UIElementBorderStyle	borderStyleDocked	= UIElementBorderStyle.Default;
		private GrabHandleStyle			grabHandleStyle		= GrabHandleStyle.Default;

		private int					paddingTop			= -1;
		private int					paddingBottom		= -1;
		private int					paddingLeft			= -1;
		private int					paddingRight		= -1;
		private int					toolSpacing			= -1;

		private TextPlacement		captionPlacement	= TextPlacement.Default;


		/// <summary>
		/// Initializes a new <see cref="ToolbarSettings"/>
		/// </summary>
		/// <param name="owner">Owner of the instance. May be null.</param>
		internal ToolbarSettings( object owner ) : base( owner )
		{				
		}


		/// <summary>
		/// Constructor is protected. This overload is used when an object is being deserialized.
		/// </summary>
		protected ToolbarSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Every field starts at the same unset value used by the field initializers. Any entry
			// missing from the stream therefore keeps its default rather than an arbitrary value.
			// Examples are a padding that was never set, or data saved before a property existed.
			this.dockedAppearanceHolder = null;
			this.floatingAppearanceHolder = null;
			this.allowCustomize = DefaultableBoolean.Default;
			this.allowDockTop = DefaultableBoolean.Default;
			this.allowDockBottom = DefaultableBoolean.Default;
			this.allowDockLeft = DefaultableBoolean.Default;
			this.allowDockRight = DefaultableBoolean.Default;
			this.allowFloating = DefaultableBoolean.Default;
			this.allowHiding = DefaultableBoolean.Default;
			this.fillEntireRow = DefaultableBoolean.Default;
			this.borderStyleDocked = UIElementBorderStyle.Default;
			this.grabHandleStyle = GrabHandleStyle.Default;
			this.paddingTop = -1;
			this.paddingBottom = -1;
			this.paddingLeft = -1;
			this.paddingRight = -1;
			this.toolSpacing = -1;
			this.captionPlacement = TextPlacement.Default;


			// The stream only holds entries for values that differed from their defaults, as
			// written by GetObjectData. So the values are read by walking the entries by name
			// rather than by asking for each key. Names that match no case are skipped without
			// error.
			SerializationInfoEnumerator e = info.GetEnumerator();
			while( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					// These case labels must match the names written in GetObjectData exactly. If
					// a name is renamed on only one side, that value silently falls back to its
					// default on load.
					case "AllowCustomize":
						this.allowCustomize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowCustomize 
							);
						break;
					case "AllowDockTop":
						this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockTop 
							);
						break;
					case "AllowDockBottom":
						this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockBottom 
							);
						break;
					case "AllowDockLeft":
						this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockLeft 
							);
						break;
					case "AllowDockRight":
						this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockRight 
							);
						break;
					case "AllowFloating":
						this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowFloating 
							);
						break;
					case "AllowHiding":
						this.allowHiding = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowHiding 
							);
						break;
					case "BorderStyleDocked":
						this.borderStyleDocked = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleDocked 
																	 );
						break;
					case "DockedAppearance":
						// The holder comes back with no appearance collection and no
						// SubObjectPropChanged handler. Initialize or the property accessors
						// attach these later.
						this.dockedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "FillEntireRow":
						this.fillEntireRow = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.fillEntireRow );
						break;
					case "FloatingAppearance":
						this.floatingAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "GrabHandleStyle":
						this.grabHandleStyle = (GrabHandleStyle)Utils.DeserializeProperty( entry, typeof( GrabHandleStyle ), this.grabHandleStyle );
						break;
					case "PaddingTop":
						this.paddingTop = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingTop );
						break;
					case "PaddingBottom":
						this.paddingBottom = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingBottom );
						break;
					case "PaddingLeft":
						this.paddingLeft = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingLeft );
						break;
					case "PaddingRight":
						this.paddingRight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingRight );
						break;
					// The tag is handled by the base class, so its format stays owned there.
					case "Tag":
						base.DeserializeTag( entry );
						break;
					case "CaptionPlacement":
						this.captionPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof(TextPlacement), this.captionPlacement );
						break;

					case "ToolSpacing":
						this.toolSpacing = (int)Utils.DeserializeProperty(entry, typeof(int), this.toolSpacing );
						break;
				}
			}
		}


		[ SuppressMessage( "Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase" ) ]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first so that the shared entries, such as Tag, sit beside the
			// ones below in the same SerializationInfo.
			base.GetObjectData( info, context );

			// Each value is written only when it differs from its default. A value left at
			// Default, -1 or OutsideToolbar produces no entry at all, and on load the
			// constructor's preset default fills it back in.
			if ( this.ShouldSerializeAllowCustomize() )
			{
				Utils.SerializeProperty( info, "AllowCustomize", this.allowCustomize );
			}
			if ( this.ShouldSerializeAllowDockTop() )
			{
				Utils.SerializeProperty( info, "AllowDockTop", this.allowDockTop );
			}
			if ( this.ShouldSerializeAllowDockBottom() )
			{
				Utils.SerializeProperty( info, "AllowDockBottom", this.allowDockBottom );
			}
			if ( this.ShouldSerializeAllowDockLeft() )
			{
				Utils.SerializeProperty( info, "AllowDockLeft", this.allowDockLeft );
			}
			if ( this.ShouldSerializeAllowDockRight() )
			{
				Utils.SerializeProperty( info, "AllowDockRight", this.allowDockRight );
			}
			if ( this.ShouldSerializeAllowFloating() )
			{
				Utils.SerializeProperty( info, "AllowFloating", this.allowFloating );
			}
			if ( this.ShouldSerializeAllowHiding() )
			{
				Utils.SerializeProperty( info, "AllowHiding", this.allowHiding );
			}
			if ( this.ShouldSerializeBorderStyleDocked() )
			{
				Utils.SerializeProperty( info, "BorderStyleDocked", this.borderStyleDocked );
			}
			if ( this.ShouldSerializeDockedAppearance() )
			{
				// Only written when the holder actually has an appearance that reports something
				// to save. This means an accessor-created but empty holder adds nothing to the
				// stream.
				Utils.SerializeProperty( info, "DockedAppearance", this.dockedAppearanceHolder );
			}
			if ( this.ShouldSerializeFillEntireRow() )
			{
				Utils.SerializeProperty( info, "FillEntireRow", this.fillEntireRow );
			}
			if ( this.ShouldSerializeFloatingAppearance() )
			{
				Utils.SerializeProperty( info, "FloatingAppearance", this.floatingAppearanceHolder );
			}
			if ( this.ShouldSerializeGrabHandleStyle() )
			{
				Utils.SerializeProperty( info, "GrabHandleStyle", this.grabHandleStyle );
			}
			if ( this.ShouldSerializePaddingTop() )
			{
				Utils.SerializeProperty( info, "PaddingTop", this.paddingTop );
			}
			if ( this.ShouldSerializePaddingBottom() )
			{
				Utils.SerializeProperty( info, "PaddingBottom", this.paddingBottom );
			}
			if ( this.ShouldSerializePaddingLeft() )
			{
				Utils.SerializeProperty( info, "PaddingLeft", this.paddingLeft );
			}
			if ( this.ShouldSerializePaddingRight() )
			{
				Utils.SerializeProperty( info, "PaddingRight", this.paddingRight );
			}

			if ( this.ShouldSerializeCaptionPlacement() )
			{
				Utils.SerializeProperty( info, "CaptionPlacement", this.captionPlacement );
			}

			if ( this.ShouldSerializeToolSpacing() )
			{
				Utils.SerializeProperty( info, "ToolSpacing", this.toolSpacing );
			}
		}


		#region AllowCustomize

		/// <summary>
		/// Indicates if the user can customize this toolbar using the Customize dialog invoked from the popup menu displayed when a toolbar or menu is right-clicked. 
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowCustomize"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowCustomize")]
		public DefaultableBoolean AllowCustomize 
		{
			get
			{
				return this.allowCustomize;
			}	
			set
			{
				// The equality check comes before VerifyCanBeModified. Assigning the current value
				// is therefore a no-op that never throws and never raises a change notification.
				if ( value != this.allowCustomize )
				{
					this.VerifyCanBeModified();

					this.allowCustomize = value;

					base.NotifyPropChange( PropertyIds.AllowCustomize );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowCustomize()
		{
			return this.allowCustomize != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowCustomize"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowCustomize()
		{
			this.AllowCustomize = DefaultableBoolean.Default;
		}

		#endregion //AllowCustomize


		#region AllowDockTop

		/// <summary>
		/// Indicates if the user can dock the toolbar to the top of a dockable area on the form. (The toolbar can still be docked on the top of a toolbar or some other container dock area.)
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockTop"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockTop")]
		public DefaultableBoolean AllowDockTop 
		{
			get
			{
				return this.allowDockTop;
			}	
			set
			{
				if ( value != this.allowDockTop )
				{
					this.VerifyCanBeModified();

					this.allowDockTop = value;

					base.NotifyPropChange( PropertyIds.AllowDockTop );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowDockTop()
		{
			return this.allowDockTop != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockTop"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowDockTop()
		{
			this.AllowDockTop = DefaultableBoolean.Default;
		}

		#endregion //AllowDockTop


		#region AllowDockBottom

		/// <summary>
		/// Indicates if the user can dock the toolbar to the bottom of a dockable area on the form. (The toolbar can still be docked on to the bottom of a toolbar or some other container dock area.)
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockBottom"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockBottom")]
		public DefaultableBoolean AllowDockBottom 
		{
			get
			{
				return this.allowDockBottom;
			}	
			set
			{
				if ( value != this.allowDockBottom )
				{
					this.VerifyCanBeModified();

					this.allowDockBottom = value;

					base.NotifyPropChange( PropertyIds.AllowDockBottom );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowDockBottom()
		{
			return this.allowDockBottom != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockBottom"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowDockBottom()
		{
			this.AllowDockBottom = DefaultableBoolean.Default;
		}


		#endregion //AllowDockBottom


		#region AllowDockLeft

		/// <summary>
		/// Indicates if the user can dock the toolbar to the left edge of a dockable area on the form. (The toolbar can still be docked on the left of a toolbar or some other container dock area.)
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockLeft"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockLeft")]
		public DefaultableBoolean AllowDockLeft 
		{
			get
			{
				return this.allowDockLeft;
			}	
			set
			{
				if ( value != this.allowDockLeft )
				{
					this.VerifyCanBeModified();

					this.allowDockLeft = value;

					base.NotifyPropChange( PropertyIds.AllowDockLeft );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowDockLeft()
		{
			return this.allowDockLeft != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockLeft"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowDockLeft()
		{
			this.AllowDockLeft = DefaultableBoolean.Default;
		}


		#endregion //AllowDockLeft


		#region AllowDockRight

		/// <summary>
		/// Indicates if the user can dock the toolbar to the right edge of a dockable area on the form. (The toolbar can still be docked on the right of a toolbar or some other container dock area.)
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockRight"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockRight")]
		public DefaultableBoolean AllowDockRight 
		{
			get
			{
				return this.allowDockRight;
			}	
			set
			{
				if ( value != this.allowDockRight )
				{
					this.VerifyCanBeModified();

					this.allowDockRight = value;

					base.NotifyPropChange( PropertyIds.AllowDockRight );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowDockRight()
		{
			return this.allowDockRight != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowDockRight"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowDockRight()
		{
			this.AllowDockRight = DefaultableBoolean.Default;
		}

		#endregion //AllowDockRight


		#region AllowFloating

		/// <summary>
		/// Indicates if the user can move the toolbar off the dockable area of the form causing it to 'float'.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowFloating"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowFloating")]
		public DefaultableBoolean AllowFloating 
		{
			get
			{
				return this.allowFloating;
			}	
			set
			{
				if ( value != this.allowFloating )
				{
					this.VerifyCanBeModified();

					this.allowFloating = value;

					base.NotifyPropChange( PropertyIds.AllowFloating );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowFloating()
		{
			return this.allowFloating != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowFloating"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowFloating()
		{
			this.AllowFloating = DefaultableBoolean.Default;
		}


		#endregion //AllowFloating


		#region AllowHiding

		/// <summary>
		/// Indicates whether this toolbar is able to be hidden when the user right-clicks to display the popup menu that lists the toolbars available for display and selects/deselects the toolbar.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowHiding"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_AllowHiding")]
		public DefaultableBoolean AllowHiding 
		{
			get
			{
				return this.allowHiding;
			}	
			set
			{
				if ( value != this.allowHiding )
				{
					this.VerifyCanBeModified();

					this.allowHiding = value;

					base.NotifyPropChange( PropertyIds.AllowHiding );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeAllowHiding()
		{
			return this.allowHiding != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowHiding"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowHiding()
		{
			this.AllowHiding = DefaultableBoolean.Default;
		}

		#endregion //AllowHiding


		#region BorderStyleDocked
	
		/// <summary>
		/// Indicates whether a toolbar has a border around it when it is docked.
		/// </summary>
		/// <seealso cref="ToolbarSettings.BorderStyleDocked"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_BorderStyleDocked")]
		public UIElementBorderStyle BorderStyleDocked 
		{
			get
			{
				return this.borderStyleDocked;
			}	
			set
			{
				if ( value != this.borderStyleDocked )
				{
					this.VerifyCanBeModified();

					// The value is checked after VerifyCanBeModified, so a read-only instance
					// reports that first. Values outside the enum are rejected rather than stored,
					// while DefaultableBoolean properties take any value without this check.
					if ( false == Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_61") );

					this.borderStyleDocked = value;

					base.NotifyPropChange( PropertyIds.BorderStyleDocked );
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyleDocked value should be serialized (ie not default).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderStyleDocked()
		{
			return this.borderStyleDocked != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the BorderStyleDocked value to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyleDocked()
		{
			this.BorderStyleDocked = UIElementBorderStyle.Default;
		}

		#endregion //BorderStyleDocked	
	
		#region DockedAppearance

		/// <summary>
		/// Controls the appearance of the toolbar when docked.
		/// </summary>
		/// <seealso cref="ToolbarSettings.FloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.HasDockedAppearance"/>
		/// <seealso cref="ToolbarSettings.ResetDockedAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_DockedAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase DockedAppearance 
		{
			// Reading this property always allocates a holder if none exists. Use
			// HasDockedAppearance to test for an appearance without creating one.
			get
			{
				if ( null == this.dockedAppearanceHolder )
				{
					this.dockedAppearanceHolder = new AppearanceHolder();
					// The handler is hooked once, when the holder is created. Changes inside the
					// appearance are then routed through OnSubObjectPropChanged to the
					// DockedAppearance property.
					this.dockedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				// The collection is refreshed on every read, so a holder created before a manager
				// was available picks up the manager's appearances once one exists.
				if ( this.ToolbarsManager != null )
					this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.dockedAppearanceHolder.Appearance;
			}	
			set
			{
				// Assignment proceeds when no holder or no appearance exists yet, even if the
				// value compares equal. An example is assigning null while the holder is empty:
				// the holder is still created and a notification is raised.
				if ( null == this.dockedAppearanceHolder 
					|| false == this.dockedAppearanceHolder.HasAppearance 
					|| value != this.dockedAppearanceHolder.Appearance )
				{
					this.VerifyCanBeModified();

					if ( null == this.dockedAppearanceHolder )
					{
						this.dockedAppearanceHolder = new AppearanceHolder();
						this.dockedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
					}
	
					if ( this.ToolbarsManager != null )
						this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.dockedAppearanceHolder.Appearance = value;

					// notify the component
					//
					base.NotifyPropChange( PropertyIds.DockedAppearance );
				}
			}
		}


		/// <summary>
		/// Returns true if there is an instance of an Appearance object stored in the DockedAppearance property.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can call HasDockedAppearance to determine if the DockedAppearance property contains an instance of an Appearance object. If not, you
		/// can call the ResetDockedAppearance method to release the object allocated when the <see cref="ToolbarSettings.DockedAppearance"/> property is called.
		/// </para>
		/// </remarks>
		/// <seealso cref="ToolbarSettings.DockedAppearance"/>
		/// <seealso cref="ToolbarSettings.FloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.HasFloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.ResetFloatingAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDockedAppearance 
		{
			get
			{
				// This never allocates a holder, unlike the DockedAppearance getter.
				return null != this.dockedAppearanceHolder && this.dockedAppearanceHolder.HasAppearance;
			}
		}
	
		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeDockedAppearance()
		{
			// HasDockedAppearance is checked first, so the holder is known to be non-null before
			// ShouldSerialize is called on it.
			return this.HasDockedAppearance && this.dockedAppearanceHolder.ShouldSerialize();
		}
	
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.DockedAppearance"/>
		/// <seealso cref="ToolbarSettings.FloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.HasFloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.ResetFloatingAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetDockedAppearance()
		{
			// Nothing happens, and no notification is raised, when no appearance is held. The
			// holder object itself stays allocated after Reset.
			if ( this.HasDockedAppearance )
			{
				this.dockedAppearanceHolder.Reset();

				// notify the owner
				//
				base.NotifyPropChange( PropertyIds.DockedAppearance );
			}
		}

		#endregion //DockedAppearance


		#region FillEntireRow

		/// <summary>
		/// Indicates whether the toolbar fills the entire row it occupies when docked.
		/// </summary>
		/// <seealso cref="ToolbarSettings.FillEntireRow"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_FillEntireRow")]
		public DefaultableBoolean FillEntireRow 
		{
			get
			{
				return this.fillEntireRow;
			}	
			set
			{
				if ( value != this.fillEntireRow )
				{
					this.VerifyCanBeModified();

					this.fillEntireRow = value;

					base.NotifyPropChange( PropertyIds.FillEntireRow );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeFillEntireRow()
		{
			return this.fillEntireRow != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.FillEntireRow"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetFillEntireRow()
		{
			this.FillEntireRow = DefaultableBoolean.Default;
		}

		#endregion //FillEntireRow


		#region FloatingAppearance

		/// <summary>
		/// Controls the appearance of the toolbar when floating.
		/// </summary>
		/// <seealso cref="ToolbarSettings.DockedAppearance"/>
		/// <seealso cref="ToolbarSettings.HasFloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.ResetFloatingAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_FloatingAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase FloatingAppearance 
		{
			// Reading this property always allocates a holder if none exists. Use
			// HasFloatingAppearance to test for an appearance without creating one.
			get
			{
				if ( null == this.floatingAppearanceHolder )
				{
					this.floatingAppearanceHolder = new AppearanceHolder();
					this.floatingAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				if ( this.ToolbarsManager != null )
					this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.floatingAppearanceHolder.Appearance;
			}	
			set
			{
				// Assignment proceeds when no holder or no appearance exists yet, even if the
				// value compares equal.
				if ( null == this.floatingAppearanceHolder 
					|| false == this.floatingAppearanceHolder.HasAppearance 
					|| value != this.floatingAppearanceHolder.Appearance )
				{
					this.VerifyCanBeModified();

					if ( null == this.floatingAppearanceHolder )
					{
						this.floatingAppearanceHolder = new AppearanceHolder();
						this.floatingAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
					}

					if ( this.ToolbarsManager != null )
						this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.floatingAppearanceHolder.Appearance = value;

					// notify the component
					//
					base.NotifyPropChange( PropertyIds.FloatingAppearance );
				}
			}
		}


		/// <summary>
		/// Returns true if there is an instance of an Appearance object stored in the FloatingAppearance property.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can call HasFloatingAppearance to determine if the FloatingAppearance property contains an instance of an Appearance object. If not, you
		/// can call the ResetFloatingAppearance method to release the object allocated when the <see cref="ToolbarSettings.FloatingAppearance"/> property is called.
		/// </para>
		/// </remarks>
		/// <seealso cref="ToolbarSettings.DockedAppearance"/>
		/// <seealso cref="ToolbarSettings.FloatingAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFloatingAppearance 
		{
			get
			{
				return null != this.floatingAppearanceHolder && this.floatingAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized. Used internally for optimized serialization.
		/// </summary>
		protected bool ShouldSerializeFloatingAppearance()
		{
			return this.HasFloatingAppearance && this.floatingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolbarSettings.DockedAppearance"/>
		/// <seealso cref="ToolbarSettings.FloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.HasFloatingAppearance"/>
		/// <seealso cref="ToolbarSettings.ResetFloatingAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetFloatingAppearance()
		{
			// This is a no-op without notification when no appearance is held.
			if ( this.HasFloatingAppearance )
			{
				this.floatingAppearanceHolder.Reset();

				// notify the owner
				//
				base.NotifyPropChange( PropertyIds.FloatingAppearance );
			}
		}

		#endregion //FloatingAppearance


		#region GrabHandleStyle
	
		/// <summary>
		/// Indicates the style of toolbar grab handles.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_GrabHandleStyle")]
		public GrabHandleStyle GrabHandleStyle 
		{
			get
			{
				return this.grabHandleStyle;
			}	
			set
			{
				if ( value != this.grabHandleStyle )
				{
					this.VerifyCanBeModified();

					if ( false == Enum.IsDefined( typeof( GrabHandleStyle ), value ) )
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_62") );

					this.grabHandleStyle = value;

					base.NotifyPropChange( PropertyIds.GrabHandleStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the GrabHandleStyle value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializeGrabHandleStyle()
		{
			return this.grabHandleStyle != GrabHandleStyle.Default;
		}


		/// <summary>
		/// Resets the GrabHandleStyle value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetGrabHandleStyle()
		{
			this.GrabHandleStyle = GrabHandleStyle.Default;
		}

		#endregion //GrabHandleStyle


		#region PaddingTop

		/// <summary>
		/// Returns or sets the padding at the top of the toolbar.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingLeft"/>
		/// <seealso cref="ToolbarSettings.PaddingRight"/>
		/// <seealso cref="ToolbarSettings.PaddingBottom"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingTop")]
		public int PaddingTop 
		{
			get
			{
				return this.paddingTop;
			}	
			set
			{
				if ( value != this.paddingTop )
				{
					this.VerifyCanBeModified();

					this.paddingTop = value;

					base.NotifyPropChange( PropertyIds.PaddingTop );
				}
			}
		}

		/// <summary>
		/// Returns true if the PaddingTop value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializePaddingTop()
		{
			// The value -1 is the unset marker shared with the field initializer, the
			// deserialization constructor and ResetPaddingTop, so all four must agree.
			return this.paddingTop != -1;
		}


		/// <summary>
		/// Resets the PaddingTop value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetPaddingTop()
		{
			this.PaddingTop = -1;
		}

		#endregion //PaddingTop


		#region PaddingBottom

		/// <summary>
		/// Returns or sets the padding at the bottom of the toolbar.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingLeft"/>
		/// <seealso cref="ToolbarSettings.PaddingRight"/>
		/// <seealso cref="ToolbarSettings.PaddingTop"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingBottom")]
		public int PaddingBottom 
		{
			get
			{
				return this.paddingBottom;
			}	
			set
			{
				if ( value != this.paddingBottom )
				{
					this.VerifyCanBeModified();

					this.paddingBottom = value;

					base.NotifyPropChange( PropertyIds.PaddingBottom );
				}
			}
		}

		/// <summary>
		/// Returns true if the PaddingBottom value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializePaddingBottom()
		{
			return this.paddingBottom != -1;
		}


		/// <summary>
		/// Resets the PaddingBottom value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetPaddingBottom()
		{
			this.PaddingBottom = -1;
		}


		#endregion //PaddingBottom


		#region PaddingLeft

		/// <summary>
		/// Returns or sets the padding at the left of the toolbar.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingTop"/>
		/// <seealso cref="ToolbarSettings.PaddingRight"/>
		/// <seealso cref="ToolbarSettings.PaddingBottom"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingLeft")]
		public int PaddingLeft 
		{
			get
			{
				return this.paddingLeft;
			}	
			set
			{
				if ( value != this.paddingLeft )
				{
					this.VerifyCanBeModified();

					this.paddingLeft = value;

					base.NotifyPropChange( PropertyIds.PaddingLeft );
				}
			}
		}

		/// <summary>
		/// Returns true if the PaddingLeft value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializePaddingLeft()
		{
			return this.paddingLeft != -1;
		}

		/// <summary>
		/// Resets the PaddingLeft value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetPaddingLeft()
		{
			this.PaddingLeft = -1;
		}
	

		#endregion //PaddingLeft


		#region PaddingRight

		/// <summary>
		/// Returns or sets the padding at the right of the toolbar.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingTop"/>
		/// <seealso cref="ToolbarSettings.PaddingLeft"/>
		/// <seealso cref="ToolbarSettings.PaddingBottom"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingRight")]
		public int PaddingRight 
		{
			get
			{
				return this.paddingRight;
			}	
			set
			{
				if ( value != this.paddingRight )
				{
					this.VerifyCanBeModified();

					this.paddingRight = value;

					base.NotifyPropChange( PropertyIds.PaddingRight );
				}
			}
		}

		/// <summary>
		/// Returns true if the PaddingRight value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializePaddingRight()
		{
			return this.paddingRight != -1;
		}

		/// <summary>
		/// Resets the PaddingRight value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetPaddingRight()
		{
			this.PaddingRight = -1;
		}
	

		#endregion //PaddingRight


		#region CaptionPlacement

		/// <summary>
		/// Returns or sets a value as to whether the text for a tool is drawn inside or outside the tool itself
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_CaptionPlacement")]
		public TextPlacement CaptionPlacement 
		{
			get
			{
				return this.captionPlacement;
			}	
			set
			{
				if ( value != this.captionPlacement )
				{
					this.VerifyCanBeModified();

					if ( false == Enum.IsDefined( typeof(TextPlacement), value ) )
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_63") );

					this.captionPlacement = value;

					base.NotifyPropChange( PropertyIds.CaptionPlacement );
				}
			}
		}

		/// <summary>
		/// Returns true if the CaptionPlacement value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializeCaptionPlacement()
		{
			// This property has no Default member. OutsideToolbar is the default, so only
			// InsideToolbar-style values are written.
			return this.captionPlacement != TextPlacement.Default;
		}

		/// <summary>
		/// Resets the CaptionPlacement value to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCaptionPlacement()
		{
			this.CaptionPlacement = TextPlacement.Default;
		}

		#endregion //CaptionPlacement


		#region ToolSpacing

		/// <summary>
		/// Indicates the amount of space, in pixels, between tools in a toolbar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_ToolSpacing")]
		public int ToolSpacing 
		{
			get
			{
				return this.toolSpacing;
			}	
			set
			{
				if ( value != this.toolSpacing )
				{
					this.VerifyCanBeModified();

					this.toolSpacing = value;

					base.NotifyPropChange( PropertyIds.ToolSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the ToolSpacing value should be serialized (ie not default).
		/// </summary>
		protected internal bool ShouldSerializeToolSpacing()
		{
			// The value -1 marks the spacing as unset, so the spacing falls back to a default. A
			// spacing of 0 is a real setting and is serialized.
			return this.toolSpacing != -1;
		}


		/// <summary>
		/// Resets the ToolSpacing value to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolSpacing()
		{
			this.ToolSpacing = -1;
		}

		#endregion //ToolSpacing


		#region Reset

		/// <summary>
		/// Resets all properties to their default value.
		/// </summary>
		public override void Reset()
		{
			// The base class is reset first, then each property in turn. Each reset goes through
			// the public setter, so each one calls VerifyCanBeModified. Each also raises its own
			// change notification, but only for values that actually change.
			base.Reset();

			this.ResetAllowCustomize();
			this.ResetAllowDockBottom();
			this.ResetAllowDockLeft();
			this.ResetAllowDockRight();
			this.ResetAllowDockTop();
			this.ResetAllowFloating();
			this.ResetAllowHiding();
			this.ResetBorderStyleDocked();
			this.ResetDockedAppearance();
			this.ResetFillEntireRow();
			this.ResetFloatingAppearance();
			this.ResetGrabHandleStyle();
			this.ResetPaddingBottom();
			this.ResetPaddingLeft();
			this.ResetPaddingRight();
			this.ResetPaddingTop();
			this.ResetCaptionPlacement();

			this.ResetToolSpacing();
		}


		#endregion // Reset


		/// <summary>
		/// Called when a sub object notifys that a property has been changed.
		/// </summary>
		/// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            //Route changes of the appearance objects to the matching property
            if (this.HasDockedAppearance && this.dockedAppearanceHolder.RootAppearance == propChange.Source)
            {
                // The change is matched by comparing the root appearance of each holder with the
                // change's source. It is reported under the specific property, so listeners see
                // DockedAppearance rather than a generic sub-object change.
                this.NotifyPropChange(PropertyIds.DockedAppearance, propChange);
            }
            else if (this.HasFloatingAppearance && this.floatingAppearanceHolder.RootAppearance == propChange.Source)
            {
                // Floating is only checked when the change did not come from the docked holder. If
                // both holders shared one root appearance, only DockedAppearance would be
                // reported.
                this.NotifyPropChange(PropertyIds.FloatingAppearance, propChange);
            }
            else
            {
                //If not, do what the Base Class says to do.
                base.OnSubObjectPropChanged(propChange);
            }
        }
		
		#region Internal Methods

		/// <summary>
		/// Re-attaches appearance holders that were restored by the deserialization constructor.
		/// Those holders come back without a collection or a change handler, so both are set here
		/// once the owner is known. If ToolbarsManager is null at this point, neither holder is
		/// touched here. A holder then gets its collection later, when the DockedAppearance or
		/// FloatingAppearance accessor runs.
		/// </summary>
		internal protected override void Initialize(object owner)
		{
			base.Initialize( owner );

			// Check if there is any manager to handle the objects we check
			//
			if ( this.ToolbarsManager != null )
			{
				if ( null != this.dockedAppearanceHolder )
				{
					this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					// The handler is added here for a holder that was restored from a stream. A
					// holder created through an accessor already has it, so calling Initialize on
					// it would add a second subscription.
					this.dockedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				if ( null != this.floatingAppearanceHolder )
				{
					this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.floatingAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
			}

		}

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the settingss's properties should be serialized.
		/// </summary>
		internal protected override bool ShouldSerialize()
		{
			// Evaluation stops at the first true term, so the cost is at most one check per
			// property. Every property checked in GetObjectData must also appear here, or settings
			// with only that value changed would be skipped by the owner's serialization.
			return base.ShouldSerialize() ||
				this.ShouldSerializeAllowCustomize() ||
				this.ShouldSerializeAllowDockBottom() ||
				this.ShouldSerializeAllowDockLeft() ||
				this.ShouldSerializeAllowDockRight() ||
				this.ShouldSerializeAllowDockTop() ||
				this.ShouldSerializeAllowFloating() ||
				this.ShouldSerializeAllowHiding() ||
				this.ShouldSerializeBorderStyleDocked() ||
				this.ShouldSerializeDockedAppearance() ||
				this.ShouldSerializeFillEntireRow() ||
				this.ShouldSerializeFloatingAppearance() ||
				this.ShouldSerializeGrabHandleStyle() ||
				this.ShouldSerializePaddingBottom() ||
				this.ShouldSerializePaddingLeft() ||
				this.ShouldSerializePaddingRight() ||
				this.ShouldSerializePaddingTop() ||
				this.ShouldSerializeCaptionPlacement() ||
				this.ShouldSerializeToolSpacing();
		}
		#endregion //ShouldSerialize

		#endregion //Internal Methods

	}
}
