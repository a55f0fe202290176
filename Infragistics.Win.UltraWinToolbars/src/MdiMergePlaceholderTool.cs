using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MdiMergePlaceholderTool Class
	/// <summary>
	/// A tool that when merged on a toolbar is replaced with ActiveMdiChild's tool keys. When a particular Mdi child is activated, all tools of
	/// that child window that are merged with the parent window tools are removed and replaced by MdiMergePlaceholderTool instance. MdiMergePlaceholderTool
	/// in turn expands to the keys of the tool instances it is replacing. Therefore on a toolbar if you merge an MdiMergePlaceholderTool in place of tools
	/// that are merged between the container form and the MDI children, it will expand to show all the merged tools of the active child.
	/// </summary>
	[ Serializable( ) ]
	public sealed class MdiMergePlaceholderTool : ToolBase, System.Runtime.Serialization.ISerializable
	{
		#region Constructor
		
		internal MdiMergePlaceholderTool( string key ) : base( key )
		{
		}

		#endregion // Constructor
		
		#region Deserialization Constructor
		
		private MdiMergePlaceholderTool( SerializationInfo info, StreamingContext context ) : 
			base( info, context )
		{
		}
		
		#endregion // Deserialization Constructor
		
		#region ISerializable.GetObjectData
		
		/// <summary>
		/// Explicit interface implementation forwards to the base serialization; no
		/// placeholder-specific state is written.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		
		#endregion // ISerializable.GetObjectData

		#region AccessibleChildCount
		
		/// <summary>
		/// Number of child accessible objects (from <see cref="ToolBase.AccessibleChildCount"/> of the underlying tool).
		/// </summary>
		protected override int AccessibleChildCount
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.AccessibleChildCountInternal : 0;
			}
		}

		#endregion // AccessibleChildCount

		#region Bounds
		
		/// <summary>
		/// If the tool is visible on a toolbar, this property will return the tool's rectangle.
		/// </summary>
		public override System.Drawing.Rectangle Bounds
		{
			get
			{
				// Every forwarding member below uses the same pattern: attach the placeholder to
				// the underlying tool, call it, then in finally reattach whichever tool
				// AttachToUnderlyingTool returned, so the previous attachment comes back even if
				// the call throws. With no underlying tool, each member returns an empty or false
				// default.
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.Bounds;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				// A placeholder with no tool to represent takes no space.
				return System.Drawing.Rectangle.Empty;
			}
		}	
		#endregion // Bounds

		
		#region CalculateLogicalSizeIOfTool

		/// <summary>
		/// Returns the logical size of the tool when it's placed on a toolbar.
		/// </summary>
		/// <returns>Size of the tool.</returns>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.CalculateLogicalSizeOfToolInstance( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return System.Drawing.Size.Empty;
		}
		#endregion // CalculateLogicalSizeIOfTool

		#region CanActivate
		/// <summary>
		/// Specifies whether activating this tool will cause means anything. For example, an OleDocument tool may 
		/// always specify false.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool CanActivate
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.CanActivate;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // CanActivate

		#region CanSetDisplayStyle
		/// <summary>
		/// Determines if the tool's display style can be set.
		/// </summary>
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.CanSetDisplayStyle;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}

		#endregion // CanSetDisplayStyle

		#region CanSetToolWidth

		/// <summary>
		/// Determines if the width of the tool can be set
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.CanSetToolWidth;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // CanSetToolWidth

		#region Clone
		
		/// <summary>
		/// Clones the tool.
		/// </summary>
		/// <param name="cloneNewInstance"></param>
		/// <returns>A clone of this object.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// Create a new mdi merge placeholder tool.
            MdiMergePlaceholderTool mdiMergePlaceholderTool = new MdiMergePlaceholderTool( this.Key );

			// Now use the base class's clone functionality to set all the properties
			mdiMergePlaceholderTool.InitializeFrom( this, cloneNewInstance );

            return mdiMergePlaceholderTool;
		}
		#endregion // Clone

		#region Control
		
		/// <summary>
		/// Returns or sets the underlying tool's control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override System.Windows.Forms.Control Control
		{
			get
			{ 
				return null != this.UnderlyingTool ? this.UnderlyingTool.Control : null; 
			}
            set
			{
				// With no underlying tool the control is stored on the placeholder itself, so a
				// later underlying tool does not receive it.
				if ( null != this.UnderlyingTool )
					this.UnderlyingTool.Control = value;
				else
					base.Control = value;
			}
		}
		#endregion // Control

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns default <see cref="ToolBase.AccessibleRole"/> of the underlying tool.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.DefaultAccessibleRoleInternal
					: AccessibleRole.None;
			}
		}

		#endregion // DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
		/// Returns default <see cref="ToolBase.DefaultAction"/> of the underlying tool.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.DefaultActionInternal : null;
			}
		}

		#endregion // DefaultAction
		
		#region DefaultSize
		
		/// <summary>
		/// The property returns the expected size of the tool on the toolbar.
		/// </summary>
		public override Size DefaultSize
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultSize;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return System.Drawing.Size.Empty;
			}
		}

		#endregion // DefaultSize

		#region DefaultAllowMultipleInstances

		/// <summary>
		/// Returns true if AddTool can be called multiple times with this tool instance as opposed to cloning automatically.
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{
			// Without an underlying tool the placeholder allows multiple instances; otherwise it
			// follows the underlying tool.
			get { return null == this.UnderlyingTool || this.UnderlyingTool.DefaultAllowMultipleInstances; }
		}
		#endregion // DefaultAllowMultipleInstances

		#region DefaultBackColor
		/// <summary>
		/// Overridden. Returns the default color of the tool's background based on underlying tool.
		/// </summary>
		protected internal override Color DefaultBackColor
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultBackColor;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return base.DefaultBackColor;
			}
		}
		#endregion // DefaultBackColor

		#region DefaultForeColor
		/// <summary>
		/// Overridden. Returns the default color of tool's text based on underlying tool.
		/// </summary>
		protected internal override Color DefaultForeColor
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultForeColor;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return base.DefaultForeColor;
			}
		}
		#endregion // DefaultForeColor

		#region DefaultImage

		/// <summary>
		/// Allows a derived class to return a default image regardless of whether an ImageList or an actual image has been set via the Image property.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get
			{ 
				// Unlike most members here, this one calls the underlying tool without attaching
				// to it first.
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.DefaultImage;

				return base.DefaultImage;
			}
		}
		#endregion //DefaultImage

		#region DefaultInstanceDisplaysImageOnMenus

		/// <summary>
		/// Determines if a tool instance by default displays an image on a menu in relation to it's image property settings..
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultInstanceDisplaysImageOnMenus;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // DefaultInstanceDisplaysImageOnMenus

		#region DefaultInstanceDisplaysImageOnToolbars
		/// <summary>
		/// Determines if a tool instance by default displays an image on a toolbar in relation to it's image property settings.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultInstanceDisplaysImageOnToolbars;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // DefaultInstanceDisplaysImageOnToolbars

		#region DefaultInstanceDisplaysTextOnMenus
		/// <summary>
		/// Determines if a tool instance by default displays text on a menu.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnMenus
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultInstanceDisplaysTextOnMenus;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // DefaultInstanceDisplaysTextOnMenus

		#region DefaultInstanceDisplaysTextOnToolbars
		/// <summary>
		/// Determines if a tool instance by default displays text on a toolbar.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.DefaultInstanceDisplaysTextOnToolbars;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // DefaultInstanceDisplaysTextOnToolbars

		#region DefaultTextHAlign
		/// <summary>
		/// Overridden. Forces the tool's TextHAlign property to right align in some specific cases.
		/// </summary>
		protected internal override HAlign DefaultTextHAlign
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.DefaultTextHAlign;

				return base.DefaultTextHAlign;
			}
		}

		#endregion // DefaultTextHAlign

		#region DoDefaultAction
		
		/// <summary>
		/// Performs the default tool action. Causes the tool to be invoked normally and deselects any menus.
		/// </summary>
		protected override void DoDefaultAction()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					this.UnderlyingTool.DoDefaultActionInternal( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}
		}
		#endregion // DoDefaultAction

		#region Editor
		
		/// <summary>
		/// Returns a reference to the embeddable editor that provides the tool's editing UI when it appears on a toolbar.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.Editor : null;
			}
		}
		#endregion // Editor

		#region EditType
		/// <summary>
		/// Returns the type of the format string for the editor.
		/// </summary>
		protected internal override System.Type EditType
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.EditType;

				return base.EditType;
			}
		}
		#endregion // EditType

		#region EditValue

		/// <summary>
		/// Returns or sets the tool's EditValue.
		/// </summary>
		protected internal override object EditValue
		{
			get 
			{ 
				return null != this.UnderlyingTool ? this.UnderlyingTool.EditValue : null;
			}
			set
			{
				// Setting a value with nothing to forward it to is an error rather than a silent
				// no-op.
				if ( null != this.UnderlyingTool )
					this.UnderlyingTool.EditValue = value;
				else
					throw new System.NotSupportedException(Shared.SR.GetString("LE_V2_Exception_21"));								
			}
		}
		#endregion // EditValue

		#region GetAccessibleChild

		/// <summary>
		/// Returns accessible object of the underlying tool that is the child of this tool.
		/// </summary>
		/// <param name="index">Zero-based index of the child object.</param>
		/// <returns>Accessible child object.</returns>
		protected override System.Windows.Forms.AccessibleObject GetAccessibleChild( int index )
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.GetAccessibleChildInternal( index );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return null;
		}

		#endregion // GetAccessibleChild

		#region GetColorRemapTable
		/// <summary>
		/// Returns an array of color remapping configuration objects that's used when rendering the specified image.
		/// </summary>
		/// <param name="image">Image to remap color of.</param>
		/// <param name="isOnToolbar">Indicates whether or not the image is to be rendered on a toolbar or on a menu.</param>
		/// <returns>An array of color remapping configurations or null.</returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable( object image, bool isOnToolbar )
		{
			if ( null != this.UnderlyingTool )
				return this.UnderlyingTool.GetColorRemapTable( image, isOnToolbar );

			return null;
		}
		#endregion // GetColorRemapTable

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the UIElement type that should be instantiated to display this tool on a horizontal Toolbar.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Type GetToolbarUIElementType()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.GetToolbarUIElementType( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return null;
		}
		#endregion // GetToolbarUIElementType

		#region GetVerticalToolbarUIElementType
		/// <summary>
		/// Returns the UIElement type that should be instantiated to display this tool on a vertical Toolbar.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Type GetVerticalToolbarUIElementType()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.GetVerticalToolbarUIElementType( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return null;
		}
		#endregion // GetVerticalToolbarUIElementType

		#region InternalSetToolWithContainedControl

		/// <summary>
		/// When control container tools are cloned, their underlying tools are cloned as well. This method is used to set the
		/// reference of the underlying tool that contains the control.
		/// </summary>
		/// <param name="tool"></param>
		protected internal override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			if ( null != this.UnderlyingTool )
				this.UnderlyingTool.InternalSetToolWithContainedControl( tool );
			else
				base.InternalSetToolWithContainedControl( tool );
		}
		#endregion // InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// Determines whether this tool is a control container meaning that it contains another control that participates on the toolbar.
		/// </summary>
		public override bool IsControlContainer
		{
			get { return null != this.UnderlyingTool && this.UnderlyingTool.IsControlContainer; }
		}
		#endregion // IsControlContainer

		#region IsContainedControlShared

		/// <summary>
		/// Determines if the contained control ( <see cref="ControlContainerTool.Control"/> ) is shared.
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.IsContainedControlShared;

				return base.IsContainedControlShared;
			}
		}

		#endregion // IsContainedControlShared

		#region IsEditValueNullable
		
		/// <summary>
		/// Returns true if the tool's edit value can be set to a null value.
		/// </summary>
		protected internal override bool IsEditValueNullable
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.IsEditValueNullable;

				return base.IsEditValueNullable;
			}
		}
		#endregion // IsEditValueNullable

		#region IsPressed
		/// <summary>
		/// Returns true if the underlying tool is in a pressed state.
		/// </summary>
		protected internal override bool IsPressed
		{
			get{ return null != this.UnderlyingTool && this.UnderlyingTool.IsPressed; }
		}
		#endregion // IsPressed

		#region IsVisibleOnMenus
		/// <summary>
		/// Determines is a tool instance can be displayed on menus based on its various visibility settings.
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase attachedTool = null;

					try
					{
						attachedTool = this.AttachToUnderlyingTool( );

						return this.UnderlyingTool.IsVisibleOnMenus;
					}
					finally
					{
						// Restore the original tool that owned the window.
						// 
						if ( null != attachedTool )
							attachedTool.AttachToUnderlyingTool( );
					}
				}

				return false;
			}
		}
		#endregion // IsVisibleOnMenus

		#region IsVisibleOnToolbars
		/// <summary>
		/// Determines is a tool instance can be displayed on toolbars based on its various visibility settings.
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get
			{
				// With no underlying tool, toolbar visibility falls back to the base rules, while
				// menu visibility is always false.
				return null != this.UnderlyingTool ? this.UnderlyingTool.IsVisibleOnToolbars : base.IsVisibleOnToolbars;
			}
		}

		#endregion // IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Determines is a tool instance can be displayed on toolbars based on its various visibility settings.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.IsVisibleOnVerticalToolbars : base.IsVisibleOnVerticalToolbars;
			}
		}

		#endregion // IsVisibleOnVerticalToolbars

		#region Navigate

		/// <summary>
		/// Currently used in displaying standard context menu for a tooltip. See the .NET Framework documentation for more details.
		/// </summary>
		/// <param name="navdir"> One of the <see cref="System.Windows.Forms.AccessibleNavigation"/> values.</param>
		/// <returns>An accessible object.</returns>
		protected override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir)
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.NavigateInternal( navdir );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return base.Navigate( navdir );
		}
		#endregion // Navigate

		#region OnCustomizeModeBegin
		/// <summary>
		/// Called when the customization dialog is invoked.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					this.UnderlyingTool.OnCustomizeModeBegin();
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}
		}
		#endregion // OnCustomizeModeBegin

		#region OnCustomizeModeEnd
		/// <summary>
		/// Called when the customization dialog is OK'ed.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					this.UnderlyingTool.OnCustomizeModeEnd( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}
		}
		#endregion // OnCustomizeModeEnd
		
		#region OnEnterKeyPressed
		
		/// <summary>
		/// Allows a derived class to prevent the toolbars manager from dropping down a menu when a menu is active and ENTER is pressed.
		/// </summary>
		/// <returns>True if the physical position of this tool is between two one or more menu items.</returns>
		protected internal override bool OnEnterKeyPressed( )
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					return this.UnderlyingTool.OnEnterKeyPressed( );
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}

			return false;
		}

		#endregion // OnEnterKeyPressed

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object property changes.
		/// </summary>
		/// <param name="propChange">Property change information.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Relay the notification to the MergedTool which is one level up the chain so it can
			// invalidate the tools and redraw accordingly.
			//
			this.NotifyPropChange( PropertyIds.Tool, propChange );
			
		}
		#endregion // OnSubObjectPropChanged

		#region OnVisibleChanged
		/// <summary>
		/// Called when the tool's visibility changes
		/// </summary>
		protected internal override void OnVisibleChanged()
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedTool = null;

				try
				{
					attachedTool = this.AttachToUnderlyingTool( );

					this.UnderlyingTool.OnVisibleChanged();
				}
				finally
				{
					// Restore the original tool that owned the window.
					// 
					if ( null != attachedTool )
						attachedTool.AttachToUnderlyingTool( );
				}
			}
		}
		#endregion // OnVisibleChanged

		#region ShouldDisplayToolTip

		/// <summary>
		/// Indicates whether the tooltip should be displayed if the toolTipText is set to an empty string.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool ShouldDisplayToolTip
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.ShouldDisplayToolTip : base.ShouldDisplayToolTip;
			}
		}

		#endregion // ShouldDisplayToolTip
		
		#region ToolWithContainedControl

		/// <summary>
		/// Returns the tool that is same as this tool except for the <see cref="ControlContainerTool.Control"/>. This can return null
		/// if not the same tool exists that has control container which is same as 'this' tool in all other aspects (that is this tool is orphan). The returned tool
		/// may or may not be visible nor part of ToolsManager.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl 
		{
			get
			{
				return null != this.UnderlyingTool ? this.UnderlyingTool.ToolWithContainedControl : null;
			}
		}

		#endregion // ToolWithContainedControl	
	}
	#endregion // MdiMergePlaceholderTool Class
}
