/*
 * Design-time behavior for a tab page: the designer locks the page in place, refuses to nest
 * another page inside it, reports the owning tab control as its target and merges that control's
 * verbs into its own. From Initialize until Dispose it listens to the selection service. Whenever
 * the page, or any control nested inside it, becomes selected, it switches the owning tab control
 * to this page's tab, except for tab strip controls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabControl.Design;
using Infragistics.Shared;
namespace Infragistics.Win.UltraWinTabControl.Design
{
    #region UltraTabPageControlDesigner

	[ComVisible(false)]
	public class UltraTabPageControlDesigner : UltraScrollableControlDesigner
	{
			/// <summary>
			/// Set once the tab control's verbs have been added to the base collection, so later
			/// reads of Verbs do not add them a second time.
			/// </summary>
			private bool customVerbsAdded = false;
			/// <summary>
			/// Selection service subscribed to in Initialize; kept so Dispose can unsubscribe from
			/// the same instance.
			/// </summary>
			private ISelectionService iss = null;

		#region Private Properties

			/// <summary>
			/// Owning tab control, or null when the designed control is not a page or the page has
			/// not been attached yet.
			/// </summary>
			private UltraTabControlBase TabControl
			{
				get
				{
					UltraTabPageControl pageControl = this.TabPageControl;

					if ( pageControl != null )
						return pageControl.TabControl;

					return null;
				}
			}

			private UltraTabPageControl TabPageControl
			{
				get { return this.Control as UltraTabPageControl; }
			}

		#endregion // Private Properties

		#region Public Methods

			// Unhook from the selection service so that a disposed designer
			// is no longer notified of selection changes.
			//
			protected override void Dispose( bool disposing )
			{
				if ( disposing )
				{
					if ( this.iss != null )
					{
						this.iss.SelectionChanged -= new EventHandler( this.OnSelectionChanged );
						this.iss = null;
					}
				}

				base.Dispose( disposing );
			}

			/// <summary>
			/// Only tab pages are rejected as children; any other control may be dropped on the
			/// page.
			/// </summary>
			public override bool CanParent( Control control )
			{
				return ( ! ( control is UltraTabPageControl ) );
			}

			public override bool CanParent( ControlDesigner controlDesigner )
			{
				return ( ! ( controlDesigner is UltraTabPageControlDesigner ) );
			}
		
			public override void Initialize( IComponent component )
			{
				base.Initialize (component);

				// The null check keeps a second Initialize call from subscribing the handler
				// twice.
				if ( this.iss == null && component is UltraTabPageControl )
				{
					this.iss = (ISelectionService)this.GetService( typeof( ISelectionService ) );

					if ( this.iss != null )
						this.iss.SelectionChanged += new EventHandler( this.OnSelectionChanged );
				}
			}

		#endregion // Public Methods

		#region Protected Methods

			protected override void OnMouseHover()
			{
				// intentionaly do not call the base method here
			}

		#endregion // Protected Methods

		#region Private Methods

			private void OnSelectionChanged( object sender, EventArgs e )
			{
				// Nothing happens for a missing or disposed tab control, or for a tab strip
				// control.
				if ( this.TabPageControl == null									||
					 this.TabControl == null										|| 
					 this.TabControl.IsDisposed										|| 
					 this.TabControl is UltraTabStripControl )
					return;
				
				if ( this.iss != null )
				{
					ICollection components = iss.GetSelectedComponents();

					// First pass: a direct selection of the page itself selects its tab.
					foreach ( object component in components )
					{
						if ( component == this.TabPageControl )
						{
							this.TabControl.SelectedTab = this.TabPageControl.Tab;
							return;
						}
					}
					
					// Second pass walks each selected control's parent chain. For example, a
					// button in a group box on this page matches once the walk reaches the group
					// box, whose parent is the page.
					foreach ( object comp in components )
					{
						Control control = comp as Control;

						while ( control != null )
						{
							if ( control.Parent == this.Control )
							{
								this.TabControl.SelectedTab = this.TabPageControl.Tab;
								return;
							}
							control = control.Parent;
						}
					}
				}
			}

		#endregion // Private Methods

		#region Properties

			public override System.Windows.Forms.Design.SelectionRules SelectionRules
			{
				get
				{
					SelectionRules selectionRules = base.SelectionRules;

					// The page is sized and positioned by its tab control, so it
					// may not be sized or moved by the user.

					// Turn off sizing and moving...
					selectionRules &= ~( ( SelectionRules.AllSizeable | SelectionRules.Moveable ) );
	
					// ...and lock the control
					selectionRules |= SelectionRules.Locked;

					return selectionRules;
				}

			}

			/// <summary>
			/// Falls back to the page itself when it has no tab control, and to null when the
			/// designed control is not a page.
			/// </summary>
			public override Control TargetControl
			{
				get
				{
					UltraTabPageControl pageControl = this.Control as UltraTabPageControl;

					if ( pageControl != null )
					{
						// because the tabpage control is related to its tabcontrol, we have to
						// return the tabcontrol as the 'target' which will make the designer host
						// re-create the designer and all the contained tabpages

						if ( pageControl.TabControl != null )
							return pageControl.TabControl;
					}

					return pageControl;
				}
			}

			public override DesignerVerbCollection Verbs
			{
				get
				{
					DesignerVerbCollection verbs = base.Verbs;

					UltraTabControlBase tabControl = this.TabControl;
					if ( tabControl != null )
					{
						// Base verbs can be null, in which case nothing is merged and the flag
						// stays false so a later read can try again.
						if ( this.customVerbsAdded == false && verbs != null )
						{
							tabControl.DesignTimeVerbs.AddVerbs( verbs );
							this.customVerbsAdded = true;
						}

						// Enabled states are refreshed on every read, even after the verbs were
						// added once.
						tabControl.DesignTimeVerbs.SetVerbsEnabledStatus();
					}

					return verbs;
				}
			}

		#endregion // Properties
	}
		#endregion

}
