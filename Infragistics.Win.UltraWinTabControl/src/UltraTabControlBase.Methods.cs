#region Using directives

using System;
using System.IO;

using System.Security.Permissions;

using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using System.Collections;

using System.Drawing;
using Infragistics.Shared;
using System.Runtime.Remoting;
using System.Reflection;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Security;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Globalization;
using System.Security.Policy;


using Infragistics.Win.UltraWinTabControl.Design;
#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
    #region UltraTabControlBase

	/// <summary>
	/// A tab control base class.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, Infragistics.Win.IImageListProvider, System.ComponentModel.ISupportInitialize
    {
        #region Events
			
        #region OnBeginInit

        /// <summary>
		/// Used by the designer code to dispach the OnBeginInit event.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}
		#endregion OnBeginInit

		#region OnEndInit

        /// <summary>
		/// Used by the designer code to dispach the OnEndInit event.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}
		#endregion OnEndInit

        #endregion Events

        #region Methods

        #region	LoadTabOrderFromBinary

        /// <summary>
        /// Loads the client-specified tab order from the specified stream (created through <see cref="SaveTabOrderAsBinary"/>). <seealso cref="LoadTabOrderFromXml"/> <seealso cref="SaveTabOrderAsBinary"/>
        /// </summary>
		/// <param name="stream">A System.IO.Stream from which the load should happen</param>
        public void LoadTabOrderFromBinary(System.IO.Stream stream)
        {
            this.Load(stream, false);
        }
        #endregion LoadTabOrderFromBinary
			
        #region LoadTabOrderFromXml

        /// <summary>
        /// Loads the client-specified tab order from the specified stream (created through <see cref="SaveTabOrderAsXml"/>). <seealso cref="LoadTabOrderFromBinary"/> <seealso cref="SaveTabOrderAsXml"/>
        /// </summary>
		/// <param name="stream">A System.IO.Stream from which the load should happen</param>
        public void LoadTabOrderFromXml(System.IO.Stream stream)
        {			
            this.Load(stream, true);
        }
        #endregion LoadTabOrderFromXml
			
        #region SaveTabOrderAsBinary

        /// <summary>
        /// Save the client-specified tab order to the specified stream in the binary format (<seealso cref="LoadTabOrderFromBinary"/>) .. <seealso cref="SaveTabOrderAsXml"/>
        /// </summary>
		/// <param name="stream">A System.IO.Stream to which the save should happen</param>
        public void SaveTabOrderAsBinary(System.IO.Stream stream)
        {
            this.Save(stream, false);
        }
        #endregion SaveTabOrderAsBinary
			
        #region SaveTabOrderAsXml

        /// <summary>
        /// Saves the client-specified tab order to the specified stream in the XML format (<seealso cref="LoadTabOrderFromXml"/>) .. <seealso cref="SaveTabOrderAsBinary"/>
        /// </summary>
		/// <param name="stream">A System.IO.Stream to which the save should happen</param>
        public void SaveTabOrderAsXml(System.IO.Stream stream)
        {
            this.Save(stream, true);
        }

        private IFormatter CreateFormatter(bool xml)
        {	
            if ( xml )
            {
                SoapFormatter formatter = new SoapFormatter();
                formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple; 
                return formatter;
            } 
            else 
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                return formatter;
            }
        }

        private void Save(System.IO.Stream stream, bool xml)
        {
			if ( null == stream ) 
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_7"), SR.GetString("LE_V2_Exception_8"));

			IFormatter formatter = this.CreateFormatter(xml);
			Infragistics.Shared.Serialization.ObjectStreamer objStreamer = 
				this.CreateObjectStreamer();

			// Don't ever seek because Serialization library may be writing multiple 
			// chunks of data into the stream as it saves the object.
			//
            formatter.Serialize(stream, objStreamer);
        }
        #endregion SaveTabOrderAsXml

        #region PerformAction

        /// <summary>
        /// Performs the specified action.
        /// </summary>
		/// <param name="actionCode">The <see cref="UltraTabControlAction"/> to perform.</param>
		/// <returns>True if the action was performed.</returns>
		public virtual bool PerformAction(UltraTabControlAction actionCode)
		{
			// Check to see if the action is allowed in the given control state.
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, this.CurrentState))
				return false;

			// Fire the PerformingAction event.
			PerformingActionEventArgs performingActionArgs = new PerformingActionEventArgs(actionCode);
			this.RaiseEvent(UltraTabControlEventId.PerformingAction, performingActionArgs);
			if (performingActionArgs.Cancel)
				return false;

			// Translate the action code based on the style and orientation.
			UltraTabControlAction originalActionCode = actionCode;
            actionCode = TranslateNavigationAction(actionCode);
			// If the action code has changed we need to fire the before event again for the translated action.
			if (actionCode != originalActionCode)
			{
				performingActionArgs = new PerformingActionEventArgs(actionCode);
				this.RaiseEvent(UltraTabControlEventId.PerformingAction, performingActionArgs);
				if (performingActionArgs.Cancel)
					return false;
			}

			bool selectTab = false;
			bool actionPerformed = false;
			UltraTab tab = null;
			// Perform based on the action code.
			switch (actionCode)
			{
                case UltraTabControlAction.ActivateFirstTab:                    
                    tab = this.VisibleTabs.FirstSelectableTab;
                    break;

				case UltraTabControlAction.ActivateLastTab:
					tab = this.VisibleTabs.LastSelectableTab;
					break;

				case UltraTabControlAction.ActivateNextTab:
					tab = this.VisibleTabs.GetNextSelectableTab(this.ActiveTab);
					break;

				case UltraTabControlAction.ActivatePreviousTab:
					tab = this.VisibleTabs.GetPreviousSelectableTab(this.ActiveTab);
					break;

				case UltraTabControlAction.ActivateTabNextPage:
					tab = this.TabManager.GetCorrespondingTabItemOnNextPage(this.ActiveTab) as UltraTab;
					break;

				case UltraTabControlAction.ActivateTabNextRow:
					tab = this.TabManager.GetCorrespondingTabItemOnNextRow(this.ActiveTab) as UltraTab;
					break;

				case UltraTabControlAction.ActivateTabPreviousPage:
					tab = this.TabManager.GetCorrespondingTabItemOnPreviousPage(this.ActiveTab) as UltraTab;
					break;

				case UltraTabControlAction.ActivateTabPreviousRow:
					tab = this.TabManager.GetCorrespondingTabItemOnPreviousRow(this.ActiveTab) as UltraTab;
					break;

				case UltraTabControlAction.SelectActiveTab:
					tab = this.ActiveTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectFirstTab:
					tab = this.VisibleTabs.FirstSelectableTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectLastTab:
					tab = this.VisibleTabs.LastSelectableTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectNextTab:
					tab = this.VisibleTabs.GetNextSelectableTab(this.ActiveTab);
					selectTab = true;
					break;

				case UltraTabControlAction.SelectPreviousTab:
					tab = this.VisibleTabs.GetPreviousSelectableTab(this.ActiveTab);
					selectTab = true;
					break;

				case UltraTabControlAction.SelectTabNextPage:
					tab = this.TabManager.GetCorrespondingTabItemOnNextPage(this.ActiveTab) as UltraTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectTabNextRow:
					tab = this.TabManager.GetCorrespondingTabItemOnNextRow(this.ActiveTab) as UltraTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectTabPreviousPage:
					tab = this.TabManager.GetCorrespondingTabItemOnPreviousPage(this.ActiveTab) as UltraTab;
					selectTab = true;
					break;

				case UltraTabControlAction.SelectTabPreviousRow:
					tab = this.TabManager.GetCorrespondingTabItemOnPreviousRow(this.ActiveTab) as UltraTab;
					selectTab = true;
					break;
			}

			if (tab != null)
			{
				if (selectTab)
				{
					if (tab != this.SelectedTab)
					{
						this.SelectedTab = tab;
						actionPerformed = (tab == this.SelectedTab);
					}
				}
				else
				{
					if (tab != this.ActiveTab)
					{
						this.ActiveTab = tab;
						actionPerformed = (tab == this.ActiveTab);
					}
				}
			}

			if (actionPerformed)
			{
				this.RaiseEvent(UltraTabControlEventId.PerformedAction, new PerformedActionEventArgs(actionCode));
				if (actionCode != originalActionCode)
					this.RaiseEvent(UltraTabControlEventId.PerformedAction, new PerformedActionEventArgs(originalActionCode));
			}

			return actionPerformed;
		}

        #endregion PerformAction

        #region RestoreTabOrder

        /// <summary>
        /// Restores the tab order to the creation order.
        /// </summary>
        public void RestoreTabOrder()
        {
            this.VisibleTabs.Sort(new RestoreTabOrderSortComparer());
        }

        #endregion RestoreTabOrder

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance based on the state of the tab.
        /// </summary>
        /// <param name="appearance">The appearance to update.</param>
        /// <param name="requestedProps">Bitwise flags to resolve.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.ResolveDefaultTabAppearance(null, ref appearance, ref requestedProps);
		}

        #region ResolveClientAreaAppearance

        /// <summary>
        /// Resolves the appearance of the <see cref="ClientAreaAppearance"/> property.
        /// </summary>
        /// <param name="appearance">The appearance to update.</param>
        /// <param name="requestedProps">Bitwise flags to resolve.</param>
        public void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTab tab = this.SelectedTab;
            if (tab != null)
            {
                if (tab.HasClientAreaAppearance)
                    tab.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.HasClientAreaAppearance)
                    this.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                tab.ResolveAppearance(ref appearance, requestedProps, TabState.Selected);

            }
            else
            {
                if (this.HasClientAreaAppearance)
                    this.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                this.ResolveDefaultTabAppearance(null, ref appearance, ref requestedProps);
            }
        }
        #endregion ResolveClientAreaAppearance

        #region ResolveTabHeaderAreaAppearance

        internal void ResolveTabHeaderAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasTabHeaderAreaAppearance)
                this.TabHeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = DrawUtility.Dark(appearance.BackColor);
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                appearance.BorderColor3DBase = appearance.BackColor;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) && (requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment))
            {
                appearance.BackGradientAlignment = GradientAlignment.Form;
                requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
            }

            if ((requestedProps & AppearancePropFlags.ImageBackgroundStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
            }
        }
        #endregion ResolveTabHeaderAreaAppearance

        #endregion ResolveAppearance

        #region Scroll

        /// <summary>
		/// Scrolls the tabs in the direction specified.
		/// </summary>
		public void Scroll(Infragistics.Win.UltraWinTabs.ScrollType scrollType)
		{
			if (this.Initializing || this.Disposing || this.IsDisposed || !this.IsHandleCreated)
				return;

			this.TabManager.ScrollTabs(scrollType, 1);
		}
		#endregion Scroll

		#region TabFromPoint

        /// <summary>
		/// Returns the UltraTab the specified point is over.
		/// </summary>
		/// <param name="point">The point on the control containing the tab in question.</param>
		/// <returns>The UltraTab containing the point specified.</returns>
		public UltraTab TabFromPoint(System.Drawing.Point point)
		{
			if (this.Initializing || this.Disposing || this.IsDisposed || !this.IsHandleCreated)
				return null;
			
			if (this.TabManager.FirstDisplayedTabItem == null)
				return null;

			// Verify the child elements so all the layout is updated before we do the hit test.
			this.UIElement.VerifyChildElements(true);
			UIElement element = this.UIElement.ElementFromPoint(point);

			if (element == null)
				return null;

			// Find the tab item context of the element.
			return element.GetContext(typeof(ITabItem), true) as UltraTab;
		}
        #endregion TabFromPoint

        #region CreateTabPage

		/// <summary>
		/// Creates a new tab page control and binds it to the given tab. If tab is null
		/// then the tab page object is shared tab page.		
		/// </summary>
		/// <param name="tab">Tab to bind the created page to.</param>
		/// <returns>A new instance of tab page</returns>
		internal UltraTabPageControl CreateTabPage(UltraTab tab)
		{
			if (!this.Initialized)
                return null;

            if (this.IsDisposed || this.Disposing)
                return null;

			UltraTabPageControl tabPage = null;
            System.ComponentModel.Design.IDesignerHost host = 
				this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;

			if (host != null) 
			{
				if (tab == null) 
					tabPage = host.CreateComponent(typeof(Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage)) as UltraTabPageControl;
				else 
                    tabPage = host.CreateComponent(typeof(Infragistics.Win.UltraWinTabControl.UltraTabPageControl)) as UltraTabPageControl;

			} 
            else 
                tabPage = (tab == null) ? new UltraTabSharedControlsPage() : new UltraTabPageControl();
				
			if (tab != null)
				tabPage.InitializeTab(tab);
            tabPage.InitializeTabControl(this);

            if ( ! this.delayedInitializePending && ! this.DesignMode )
            {
                if (tab != null && tab != this.SelectedTab)
                    tabPage.Visible = false;
            }

            this.ResizeTabPage(tabPage, this.TabPageRect);
			
			return tabPage;
		}
		#endregion CreateTabPage

		#region CreateTransaction

		internal System.ComponentModel.Design.DesignerTransaction CreateTransaction()
		{
			return  this.CreateTransaction( null );
		}

		internal System.ComponentModel.Design.DesignerTransaction CreateTransaction( string description )
		{
			System.ComponentModel.Design.IDesignerHost host = 
				this.GetService( typeof(System.ComponentModel.Design.IDesignerHost) ) as System.ComponentModel.Design.IDesignerHost;

			System.ComponentModel.Design.DesignerTransaction transaction = null;
			 
			if ( host != null )
			{
				if ( description != null && description.Length > 0 )
					transaction = host.CreateTransaction( description );
				else
					transaction = host.CreateTransaction( );

				if ( transaction != null )
					this.NotifyDesignEnvironmentOfChange( );
			}

			return transaction;
		}
		#endregion CreateTransaction

		#region EnsureSelectedTabIsInView

        internal void EnsureSelectedTabIsInView()
		{
			if ( this.SelectedTab != null )
				this.SelectedTab.EnsureTabInView();
        }	
		#endregion EnsureSelectedTabIsInView

        #region GetNewTabText

        internal string GetNewTabText()
        {
			if ( null == this.defaultTabText )
				this.defaultTabText = SR.GetString( "DefaultTabText" );

			int count = 1;

			string newText;

            while (true)
			{
                newText = this.defaultTabText;
            
				// set the name to be the new index of the tab
				try { newText = string.Format(newText, (count).ToString(CultureInfo.CurrentCulture)); }
				catch (System.FormatException) { return ""; }

				bool found = false;
				foreach(UltraTab t in this.Tabs)
				{
					if (t.Text == newText)
					{
						found = true;
						break;
					}
				}

				if (!found)
					break;

				count++;
			}

            return newText;
        }
		#endregion GetNewTabText

		#region GetTabPageRegion

        /// <summary>
        /// Returns the Region of the tab page that's auto calculated using the note page ear marks, tab page numbers etc...
        /// </summary>
        /// <returns>The region of the tab page</returns>
        internal Region GetTabPageRegion()
        {
			if (!this.Created ||this.IsDisposed || this.Disposing || this.ClientRectangle.IsEmpty)
				return null;

            switch ( this.style )
            {
				case UltraTabControlStyle.Wizard:
				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
                {
					if ( this.style == UltraTabControlStyle.Wizard && ! this.DesignMode )
						return null;

                    Region region = null;

			        // Clip out the NotePage ear mark UI element and any tab number UI elements.
			        this.mainElement.VerifyChildElements(false);

			        Rectangle tabPageRect = this.TabPageRect;
			        if ( tabPageRect.IsEmpty )
				        return null;

			        Point tabPageLocation = tabPageRect.Location;
			        tabPageRect.Offset( -tabPageLocation.X, -tabPageLocation.Y );

			        foreach ( UIElement element in this.mainElement.ChildElements)
			        {
				        if ( element is NotePageEarMarkUIElement || element is TabPageNumberUIElement 
                            || element is WizardNavigationUIElement )
				        {
                            Rectangle clipRect = element.Rect;
					        clipRect.Offset( -tabPageLocation.X, -tabPageLocation.Y );

					        Rectangle isect = Rectangle.Intersect( clipRect, tabPageRect );

					        if ( ! isect.IsEmpty )
					        {
						        if ( null == region )
							        region = new Region( tabPageRect );

						        region.Exclude( isect );
					        }
				        }
			        }

			        return region;
                }
            }

            return null;
        }

		#endregion GetTabPageRegion

		#region InternalSetFocus

		internal bool InternalSetFocus( )
		{
			if ( ! this.DesignMode )
			{
				try
				{
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType() ))
					{  
						UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
						perm.Assert();
					}

                    return this.Focus();
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

			return true;
		}
		#endregion InternalSetFocus

		#region InternalValidateContainer

		internal bool InternalValidateContainer()
		{
			if ( this.Initialized && this.IsHandleCreated && ! this.Disposing && ! this.IsDisposed && ! this.DesignMode
				&& this.CausesValidation )
			{
				try
				{
					System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
					perm.Assert( );

					ContainerControl container = this.GetContainerControl() as ContainerControl;

					if ( container != null )
					{
						if ( ! container.Validate() )
							return false;
					}
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

			return true;
		}
		#endregion InternalValidateContainer

		#region InvalidateActiveTab

		internal void InvalidateActiveTab()
		{
			UltraTab tab = this.ActiveTab;
			
			if ( null != tab )
				this.TabManager.InvalidateTabItem( tab );
		}
		#endregion InvalidateActiveTab

		#region OnFirstCreated

		internal void OnFirstCreated()
		{
			UltraTabPageControl page = this.SharedControlsPage;

			if ( null != page )
			{
				// Set initializing to false so we may set the Selected property of the tab
				// We need to set initializing to false because we will need to fire the events.
				//
				this.initializing = false;
			}
		}
		#endregion OnFirstCreated

		#region OnPropertiesChanged

        /// <summary>
		/// Called when a property changed and the design environment needs to be notified.
		/// </summary>
		internal void OnPropertiesChanged()
		{
			// Notify the designer environment of the change...
			//
			this.NotifyDesignEnvironmentOfChange();
		}
		#endregion OnPropertiesChanged

		#region PositionTabPages
		
		/// <summary>
		/// Positions the shared tab page and the selected tab page.
		/// </summary>
		internal void PositionTabPages()
		{
			this.PositionTabPages(true);
		}

        /// <summary>
        /// Positions the shared tab page and the selected tab page.
        /// </summary>
		/// <param name="sharedAndSelectedTabsOnly">When true will only position the shared and the selected tab page.
		/// Other tab pages are not reposition for performance reasons.</param>
		internal void PositionTabPages( bool sharedAndSelectedTabsOnly )
		{
			this.PositionTabPages( sharedAndSelectedTabsOnly, false );
		}

		internal void PositionTabPages( bool sharedAndSelectedTabsOnly, bool clearOldRegions )
		{
			// Skip all of this if we are currently updating.
			//
			if ( this.IsUpdating || this.initializing || this.delayedInitializePending )
				return;

			Rectangle tabPageRect = this.TabPageRect;
			Region tabPageRegion = this.GetTabPageRegion( );

			if (null != this.sharedControlsPage)
			{
				ResizeTabPage(this.sharedControlsPage, tabPageRect);

				if ( null != tabPageRegion || clearOldRegions )
					this.sharedControlsPage.SetRegion( tabPageRegion );
			}

			if ( this is UltraTabControl )
			{
				UltraTab selectedTab = this.SelectedTab;

				if ( sharedAndSelectedTabsOnly )
				{
					// Position the selected tab page
					if ( selectedTab != null && selectedTab.TabPage != null && selectedTab.TabPage != this.sharedControlsPage)
					{
						ResizeTabPage(selectedTab.TabPage, tabPageRect);

						if ( null != tabPageRegion || clearOldRegions )
							selectedTab.TabPage.SetRegion( tabPageRegion );
					}
				}
				else
				{
					foreach (UltraTab tab in this.Tabs)
					{
						ResizeTabPage(tab.TabPage, tabPageRect);

						if ( selectedTab == tab && selectedTab.TabPage != null && selectedTab.TabPage != this.sharedControlsPage )
							tab.TabPage.SetRegion( tabPageRegion );
						else if ( clearOldRegions && null == tabPageRegion )
							tab.TabPage.SetRegion( null );
					}
				}
			}
		}
		#endregion PositionTabPages

		#region ReparentSharedControls

        /// <summary>
        /// Reparents all the shared controls to the currently selected tab's tab page.
        /// </summary>
		internal void ReparentSharedControls()
		{
			this.ReparentSharedControlsToTab( this.SelectedTab );
		}

		#endregion ReparentSharedControls

        #region ReparentSharedControlsToTab
        
        internal void ReparentSharedControlsToTab( UltraTab tab )
        {
			if ( null != this.sharedControls && this.sharedControls.Count > 0)
			{
				try
				{
					this.sharedControls.RefreshZorder();

					UltraTabPageControl tabPage = null;
					if ( tab != null )
						tabPage = tab.TabPage;

					System.Windows.Forms.IButtonControl oldAcceptButton = null;
					System.Windows.Forms.IButtonControl oldCancelButton = null;
					System.Windows.Forms.Form form = null;

                    try
                    {
						UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
						perm.Assert();

						form = base.FindForm();

						// Preserve the AcceptButton and the CancelButton of the form since
						// they may get lost because of the re-parenting.
						//
						if ( null != form )
						{
							oldAcceptButton = form.AcceptButton;
							oldCancelButton = form.CancelButton;
						}						
                    }
                    catch (System.Security.SecurityException)
                    {
                    }

					ControlCollection sharedControls_parentControlCollection = this.SharedControlsPage.Controls;

					// Add the controls from the controls page to it's collections controls collection
					// before we start re-parenting the controls. We need to do this before the re-parenting 
					// because once the base class's add method has been called to add a control to a tab page
					// the child control's parent property gets set to the tab page and not the tab control.					
					foreach( Control control in this.sharedControls )
					{
						this.sharedControlBeingReparented = control;
						if ( !sharedControls_parentControlCollection.Contains( control )  )
							sharedControls_parentControlCollection.Add( control );

						this.sharedControlBeingReparented = null;
					}

					// Use the Shared Controls collection's order to correctly re-order the
					// controls. There may be other controls (non Shared controls) in the
					// shared control page which are skipped when computing the indexes.
					//
					ArrayList clonedList = this.sharedControls.CloneList( );
					if ( null != clonedList )
					{
						int numNotFound = 0;
						for ( int i = 0; i < clonedList.Count; i++ )
						{
							Control control = clonedList[ i ] as Control;
							int index = sharedControls_parentControlCollection.IndexOf( control );
							if ( index < 0 )
							{
								numNotFound++;
								continue;
							}
							if ( index != i )
								sharedControls_parentControlCollection.SetChildIndex( control, System.Math.Max( 0, i - numNotFound ) );
						}
					}

					// Now reparent the shared controls to the new tab page.
					//
					if ( null != tabPage && null != tab )
					{
						foreach ( Control control in this.sharedControls )
						{
							this.sharedControlBeingReparented = control;
							if ( ! tab.HasExcludedSharedControls
								|| ! tab.ExcludedSharedControls.Contains( control ) )
							{
								if ( ! tabPage.Controls.Contains( control ) )
								{
									tabPage.HasReparentedSharedControls = true;
									tabPage.Controls.Add( control );
								}
							}
							this.sharedControlBeingReparented = null;
						}
					}


					if ( null != form )
					{
						// Restore the AcceptButton and the CancelButton of the form if they
						// were lost because of the re-parenting.
						//
						try
						{
							if ( null != oldAcceptButton && null == form.AcceptButton )
								form.AcceptButton = oldAcceptButton;
							if ( null != oldCancelButton && null == form.CancelButton )
								form.CancelButton = oldCancelButton;
						}
						catch { }
					}
				}
				finally
				{
					this.sharedControlBeingReparented = null;
				}
			}
        }

        #endregion ReparentSharedControlsToTab

        #region ResolveDefaultStateAppearance

		internal void ResolveDefaultStateAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{	
			// The hot track appearance is not used by the wizard and note page styles.
			//
			if ( ( state & TabState.HotTrack ) == TabState.HotTrack 
				&& this.Style != UltraTabControlStyle.Wizard
				&& this.Style != UltraTabControlStyle.NotePage
				&& this.Style != UltraTabControlStyle.NotePageFlat
				&& HasHotTrackAppearance )
                HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
				
            if ( ( state & TabState.Active ) == TabState.Active && HasActiveTabAppearance )
                ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);
				
            if ( ( state & TabState.Selected ) == TabState.Selected && HasSelectedTabAppearance )
				SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);

			if ( HasAppearance )
				Appearance.MergeData(ref appearance, ref requestedProps );
            
			if ( requestedProps != 0 )
				ResolveAppearance( ref appearance, ref requestedProps );
		}
		#endregion ResolveDefaultStateAppearance

		#region ResolveDefaultTabAppearance

        internal void ResolveDefaultTabAppearance(UltraTab tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {        
			if ( HasAppearance )
				Appearance.MergeData(ref appearance, ref requestedProps );

            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = DrawUtility.Dark(appearance.BackColor);
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                appearance.BorderColor3DBase = appearance.BackColor;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) && (requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }

            if ((requestedProps & AppearancePropFlags.ImageBackgroundStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
            }

            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
            
            if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appearance.ImageHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
        }
		#endregion ResolveDefaultTabAppearance

		#region ResizeTabPage

        internal void ResizeTabPage(UltraTabPageControl tabPage, Rectangle tabPageRect)
        {
			// Skip all of this if we are currently updating.
			//
			if ( this.IsUpdating )
				return;

			if ( null == tabPage )
				return;

			if ( tabPage.TabControl != this )
				return;

            if ( !( this is UltraTabStripControl ) && this.DesignMode && tabPage.Tab != this.SelectedTab )
            {
                // Set the x and y of the tab page to be a negative value so that no part
                // of a tab page that is not selected appears in the tab control.
                tabPageRect.X = Math.Min( -10000, -tabPageRect.Width );
                tabPageRect.Y = Math.Min( -10000, -tabPageRect.Height );
            }

            if (tabPage.Bounds != tabPageRect)
            {
                tabPage.Bounds = tabPageRect;

                if (!this.DesignMode)
                    this.RaiseEvent(UltraTabControlEventId.TabPageResized, new TabPageResizedEventArgs(tabPage));
            }
        }
		#endregion ResizeTabPage

		#region SetSelectedTab

		internal void SetSelectedTab( UltraTab tab )
		{
			if ( this.ConvertingInboxTab )
				return;

			// Bail if the tab doesn't belong to this tab control.
			//
			if ( null != tab && tab.TabControl != this )
				return;

			if ( this.SelectedTab == tab )
				return;

			if ( this.initializing || this.delayedInitializePending )
			{
				// Set the field's directly because when the control is being initialized, the subclasses
				// version of the property may have different logic in it.
				//
				this.persistedSelectedTab = tab;
				this.activeTab = tab;
			}
			else
			{
                this.TabManager.SelectedTabItem = tab;
			}
		}
		#endregion //SetSelectedTab

		#region SetTabPageRegion

        private void SetTabPageRegion()
        {
            Region region = this.GetTabPageRegion();
            if (null != region)
            {
				UltraTab tab = this.SelectedTab;
				if ( null != tab && null != tab.TabPage )
					tab.TabPage.SetRegion( region );
                else if ( null != this.SharedControlsPage )
                    this.SharedControlsPage.SetRegion( region );
            }
        }
        #endregion SetTabPageRegion

		#region ShowSharedControlsPage

        internal void ShowSharedControlsPage()
		{
            this.SelectedTab = null;
        }

        #endregion ShowSharedControlsPage

        #region Private Methods

		#region GetActiveControl

        private Control GetActiveControl()
        {
            try
            {
                // Elevate permissions 
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                perm.Assert();
                IContainerControl container = this.GetContainerControl();
                if (container != null)
                {
                    Control activeControl = container.ActiveControl;

                    if (activeControl != null && activeControl.Focused)
                        return activeControl;
                }
            }
            catch (System.Security.SecurityException)
            { }
            return null;
        }

        #endregion GetActiveControl      
    
		#region GetCachedImage
     
        private Image GetCachedImage(CachedImageIndex index)
        {
            if (cachedImages[(int)index] == null)
            {
                string imageName;

                switch (index)
                {
                    case CachedImageIndex.NotePageEarMarkTopLeft:
                        imageName = "NotePageEarMark_TopLeft.ico"; 
                        break;

                    case CachedImageIndex.NotePageEarMarkTopRight:
                        imageName = "NotePageEarMark_TopRight.ico"; 
                        break;

                    case CachedImageIndex.ArrowLeft:
                        imageName = "ArrowLeft.ico"; 
                        break;

                    case CachedImageIndex.ArrowRight:
                        imageName = "ArrowRight.ico"; 
                        break;

                    default:
                        return null;
                }

                cachedImageStreams[ (int)index ] = typeof( UltraTabControlBase ).Module.Assembly
					.GetManifestResourceStream( typeof( UltraTabControlBase ), imageName );

                System.IO.Stream stream = cachedImageStreams[ (int)index ];

                if ( stream != null )
					cachedImages[ (int)index ] = System.Drawing.Image.FromStream( stream );
            }

            return this.cachedImages[(int)index];
        }
        #endregion GetCachedImage

		#region ReactivateControlIfVisible

        private void ReactivateControlIfVisible(Control controlToActivate)
        {
            if (controlToActivate == null)
                return;

            try
            {
                // Elevate permissions 
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                perm.Assert();
                IContainerControl container = this.GetContainerControl();
                if (container != null)
                {
                    if (controlToActivate != container.ActiveControl && controlToActivate.Visible)
                        container.ActiveControl = controlToActivate;
                }
            }
            catch (System.Security.SecurityException)
            { }
        }
        #endregion ReactivateControlIfVisible
        #endregion //Private Methods
        #endregion Methods

        #region Properties

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the handler used to listen to property changes of the sub objects.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion SubObjectPropChangeHandler

        #endregion Properties
    }
    #endregion UltraTabControlBase
}
