namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Returns resolved toolbar-specific or global ToolbarSettings property values.
	/// </summary>
	public class ToolbarSettingsResolved
	{
		#region Private Members

		private UltraToolbar toolbar = null;

		#endregion Private Members

		#region Constructor
		
		/// <summary>
		/// Every property reads toolbar.Settings or toolbar.ToolbarsManager, so the toolbar must be
		/// non-null and attached to a manager. Nothing is cached, and each read reflects the
		/// current settings.
		/// </summary>
		internal ToolbarSettingsResolved( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}
		
		#endregion Constructor

		#region Methods

			#region Public

		/// <summary>
		/// Specifies whether a toolbar can be customized.
		/// </summary>
		public bool AllowCustomizeResolved
		{
			get
			{
				// The inherited check must come first, so a toolbar inherited at design time stays
				// non-customizable even while customizing is in progress.
				if ( this.toolbar.ToolbarsManager.IsDesignMode )
				{
					if ( this.toolbar.Inherited )
						return false;

					// If we're actually customizing, allow them be customized
					if ( this.toolbar.ToolbarsManager.Customizing )
						return true;
				}

				// We have to resolve our values
				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowCustomize,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowCustomize,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a toolbar can be docked above, below, next to, or between other toolbars.
		/// </summary>
		public bool AllowDockTopResolved
		{
			// A toolbar owned by a PopupControlContainerToolBase can never dock on any side,
			// overriding both settings. The other three sides repeat this check.
			get
			{
				// If the toolbar is a popup of a widgetcontext toolbar then don't allow
				// docking.
				// 
				if ( this.toolbar.TearawayToolOwner is PopupControlContainerToolBase )
					return false;
				
				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowDockTop,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockTop,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a toolbar can be docked above, below, next to, or between other toolbars.
		/// </summary>
		public bool AllowDockBottomResolved
		{
			get
			{
				// If the toolbar is a popup of a widgetcontext toolbar then don't allow
				// docking.
				// 
				if ( this.toolbar.TearawayToolOwner is PopupControlContainerToolBase )
					return false;
				
				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowDockBottom,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockBottom,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a toolbar can be docked above, below, next to, or between other toolbars.
		/// </summary>
		public bool AllowDockLeftResolved
		{
			get
			{
				// If the toolbar is a popup of a widgetcontext toolbar then don't allow
				// docking.
				// 
				if ( this.toolbar.TearawayToolOwner is PopupControlContainerToolBase )
					return false;
				
				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowDockLeft,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockLeft,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a toolbar can be docked above, below, next to, or between other toolbars.
		/// </summary>
		public bool AllowDockRightResolved
		{
			get
			{
				// If the toolbar is a popup of a widgetcontext toolbar then don't allow
				// docking.
				// 
				if ( this.toolbar.TearawayToolOwner is PopupControlContainerToolBase )
					return false;

				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowDockRight,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockRight,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a toolbar can be docked to the form or made to float.
		/// </summary>
		public bool AllowFloatingResolved
		{
			get
			{
				// An inherited toolbar in the designer can never float, whatever the settings say.
				if ( this.toolbar.ToolbarsManager.IsDesignMode &&
					this.toolbar.Inherited )
					return false;

				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowFloating,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowFloating,
					true );
			}
		}

		/// <summary>
		/// Indicates whether a particular toolbar can be hidden via the Visible property.
		/// </summary>
		public bool AllowHidingResolved
		{
			get
			{
				// At design time this ignores both settings, so any toolbar can be hidden in the
				// designer.
				if ( this.toolbar.ToolbarsManager.IsDesignMode )
					return true;

				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowHiding,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowHiding,
					true );
			}
		}

		/// <summary>
		/// Indicates the border style of a toolbar when it is docked.
		/// </summary>
		public UIElementBorderStyle BorderStyleDockedResolved
		{
			get
			{
				if ( this.toolbar.Settings.BorderStyleDocked != UIElementBorderStyle.Default )
					return this.toolbar.Settings.BorderStyleDocked;
				
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked != UIElementBorderStyle.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked;

				// The style default applies only when neither the toolbar nor the global setting
				// is Default-free.
				if ( this.toolbar.ToolbarsManager.IsXpOr2003Style )
					return UIElementBorderStyle.Solid;

				return UIElementBorderStyle.Etched;
			}
		}

		/// <summary>
		/// Resolved value of FillEntireRow.
		/// </summary>
		public bool FillEntireRowResolved
		{
			get
			{
				// Main menu bar always fills the entire row.
				//
				if ( this.toolbar.IsMainMenuBar )
					return true;
				
				return this.ResolveDefaultableBoolean(
					this.toolbar.Settings.FillEntireRow,
					this.toolbar.ToolbarsManager.ToolbarSettings.FillEntireRow,
					false );
			}
		}
		
		/// <summary>
		/// Returns the resolved grab handle style for the toolbar.
		/// </summary>
		public GrabHandleStyle GrabHandleStyleResolved
		{
			get
			{
				if ( this.toolbar.Settings.GrabHandleStyle != GrabHandleStyle.Default )
					return this.toolbar.Settings.GrabHandleStyle;
                
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.GrabHandleStyle != GrabHandleStyle.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.GrabHandleStyle;

				// Any style other than OfficeXP and Office2003 gets the Office2000 handle.
				if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.OfficeXP )
					return GrabHandleStyle.OfficeXP;
                
				if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2003 )
					return GrabHandleStyle.Office2003;
					
				return GrabHandleStyle.Office2000;
			}
		}

		/// <summary>
		/// Indicates the amount of space in pixels between the bottom edge of the tool and the bottom edge of the tool's container.
		/// </summary>
		public int PaddingBottomResolved
		{
			get
			{
				// -1 marks the value as unset, so an explicit 0 is honoured and does not fall
				// through to the global setting.
				if ( this.toolbar.Settings.PaddingBottom != -1 )
					return this.toolbar.Settings.PaddingBottom;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom;
				else
				{
					// Only docked Office2003 toolbars get extra bottom padding; a floating toolbar
					// uses the plain default. If DefaultToolBarPadding were 2, this gives 4 when
					// vertical, 3 when horizontal and 2 when floating.
					if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2003 &&
						this.toolbar.DockedPosition != DockedPosition.Floating )
					{
						if ( this.toolbar.IsVertical )
						{
							// +2 so that the top toolbars in a docking area look a little nicer.
							//
							return this.toolbar.ToolbarsManager.DefaultToolBarPadding + 2;
						}

						// +1 so that the top toolbars in a docking area look a little nicer.
						//
						return this.toolbar.ToolbarsManager.DefaultToolBarPadding + 1;
					}

					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Indicates the amount of space in pixels between the top edge of the tool and the top edge of the tool's container.
		/// </summary>
		public int PaddingTopResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingTop != -1 )
					return this.toolbar.Settings.PaddingTop;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop;
				else
					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
			}
		}

		/// <summary>
		/// Indicates the amount of space in pixels between the left edge of the tool and the left edge of the tool's container.
		/// </summary>
		public int PaddingLeftResolved
		{
			get
			{
				// The Office2003 adjustment applies whether docked or floating. If
				// DefaultToolBarPadding were 2, it yields 1 on each side.
				if ( this.toolbar.Settings.PaddingLeft != -1 )
					return this.toolbar.Settings.PaddingLeft;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft;
				else
				{
					// Office 2003 look is different.
					//
					if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2003 )
						return this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1;
					
					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Indicates the amount of space in pixels between the right edge of the tool and the right edge of the tool's container.
		/// </summary>
		public int PaddingRightResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingRight != -1 )
					return this.toolbar.Settings.PaddingRight;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight;
				else
				{
					// Office 2003 look is different.
					//
					if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2003 )
						return this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1;
					
					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Resolved value of CaptionPlacement.
		/// </summary>
		public TextPlacement CaptionPlacementResolved
		{
			get
			{
				// When neither level sets a placement, the caption goes after the control.
				if ( this.toolbar.Settings.CaptionPlacement != TextPlacement.Default )
					return this.toolbar.Settings.CaptionPlacement;
                
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement != TextPlacement.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement;
					
				return TextPlacement.RightOfImage;
			}
		}

		/// <summary>
		/// Indicates whether tools on a toolbar are displayed with text captions.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				// DefaultForToolType is returned as is, leaving the actual display choice to each
				// tool's type.
				if (this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
					return this.toolbar.Settings.ToolDisplayStyle;
				else if (this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
					return this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle;
				else
					return ToolDisplayStyle.DefaultForToolType;
			}
		}

		/// <summary>
		/// Specifies how much space to insert between the various items.
		/// </summary>
		public int ToolSpacingResolved
		{
			get
			{
				// -1 is the unset marker, as with padding; 0 is a valid spacing.
				if (this.toolbar.Settings.ToolSpacing != -1)
					return this.toolbar.Settings.ToolSpacing;
				else if (this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing != -1)
					return this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing;

				return UltraToolbar.DEFAULT_TOOL_SPACING;
			}
		}

			#endregion Public

			#region Private

		/// <summary>
		/// Combines a toolbar value with the global value, toolbar first. True from the toolbar
		/// wins outright. False from the toolbar also wins, and the global value is never read.
		/// Only Default falls through to the global value, and only Default there falls through to
		/// defaultBool.
		/// </summary>
		private bool ResolveDefaultableBoolean( DefaultableBoolean primaryBool,
			DefaultableBoolean secondaryBool,
			bool defaultBool )
		{
			switch ( primaryBool )
			{
				case DefaultableBoolean.True:
					return true;

				case DefaultableBoolean.Default:

					switch ( secondaryBool )
					{
						case DefaultableBoolean.True:
							return true;
                            
						case DefaultableBoolean.Default:
							return defaultBool;
					}

					// Reached when the global value is False, so this case returns false too.
					break;
			}

			// They both were intentionally set to false, so return false...
			//
			return false;
		}

   			#endregion Private

		#endregion Methods
	}
}
