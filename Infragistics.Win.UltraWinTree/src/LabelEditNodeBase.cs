using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	internal class LabelEditNodeBase : TextBox
	{
		private bool hasBeenSetup = false;

		// the original dimensions of the edit box
		private int originalWidth=0;
		private int originalHeight=0;

		// this will always be the current
		// active node.  The node can only be
		// edited when the edit box is open.
		private UltraTreeNode node = null;

		// the owner of this edit control
		protected ISilentTextBoxOwner owner = null;

		private bool active = false;

		internal LabelEditNodeBase(UltraTree control)
		{
			// The owner is the tree; key events are passed to it instead of the text box's own
			// handling.
			owner = control;

			// Edit box is originally set with this height and width
			// but is resized when the setup() method is called
			this.Bounds = new Rectangle( 0, 0, 0, 0);
		}

		internal void SetupEdit(UltraTreeNode node)
		{
			if ( null == node )
				return;

			this.node = node;

			// Set Multiline property as well
			this.Multiline = node.MultilineCached;
			
			// Set WordWrap property as well
			this.WordWrap = node.MultilineCached;
			
			this.Parent = node.Control;

			this.Font = node.Control.Font;
			
			// Set the text from the node.
			//
			this.Text = node.Text;
			
			// Location.X - 1 makes the border appear to be in the right place
			this.Location	= new Point( node.TextRectangle.Location.X - 1, node.TextRectangle.Location.Y );
			this.Size		= GetAdjustedSize( node.TextRectangle.Size );

			// Cache the original dimensions of the
			// edit element.
			this.originalWidth	= this.Width;
			this.originalHeight = this.Height;
			this.HideSelection	= false;
			this.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;		
			
			hasBeenSetup = true;
			// Used to supress autoedit key chars
			active = true;

			UpdateNodeElementDimensions( );
		}




		//Additional Methods
		internal void Show(bool show)
		{
			// When called before SetupEdit, or with show false, the box unhooks its events, gives
			// focus back to the tree and hides itself.
			if (hasBeenSetup)
			{
				if (show)
				{
					base.Show();
					
					// Make sure keyboard events remain
					// accessible.
					try
					{
						if ( DisposableObject.HasSamePublicKey(this.GetType()) )
						{
							System.Security.Permissions.UIPermission permission = new  System.Security.Permissions.UIPermission(  System.Security.Permissions.UIPermissionWindow.AllWindows );
							// The UI permission is asserted only when the type shares this
							// assembly's public key; a failed Focus is ignored so showing the box
							// still works.
							permission.Assert();
						}
						this.Focus();
					}
					catch
					{
						//system.Windows.Forms.Control is in a trust zone that is less than the declarative demands.
					}
					// Events are hooked only while the box is shown, and every hide unhooks them
					// again so handlers are not added twice.
					HookupEvent(true);
					return;
				}
				else
					HookupEvent(false);
			}
			else if (this.Parent != null)
				HookupEvent(false);

			try
			{
				if ( DisposableObject.HasSamePublicKey(this.Parent.GetType()) )
				{
					System.Security.Permissions.UIPermission permission = new  System.Security.Permissions.UIPermission(  System.Security.Permissions.UIPermissionWindow.AllWindows );
					permission.Assert();
				}
				if (this.Focused)
					this.Parent.Focus();
			}
			catch
			{
				//system.Windows.Forms.Control is in a trust zone that is less than the declarative demands.
			}
			
			base.Hide();
			// Clearing this flag means the next Show needs a fresh SetupEdit.
			hasBeenSetup = false;
		}

		
		private void ResizeOnTextChanged( object sender, EventArgs e )
		{
			if ( null == node )
				return;

			// The node's text rectangle follows the box, so the layout is rebuilt around the
			// edited text as it changes.
			node.TextRectangle = new Rectangle( this.Location, this.Size );
			node.RecalcSize = true;

			Infragistics.Win.UIElement element = node.UIElement;

			if ( null == element )
				return;

			element.Parent.DirtyChildElements( true );
			element.Parent.VerifyChildElements( true );

			UpdateNodeElementDimensions( );

			return;
		}

		private void UpdateNodeElementDimensions( )
		{
			if ( null == this.node )
				return;

			// The parent is cast to UltraTree, so this is only valid after SetupEdit has set the
			// parent to the tree.
			NodeClientAreaUIElement nodeClientAreaUIElement = ((UltraTree)this.Parent).UIElement.GetDescendant( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;

			Rectangle	clientRect;

			if ( null != nodeClientAreaUIElement )
				clientRect = nodeClientAreaUIElement.Rect;
			else
				clientRect = this.Parent.ClientRectangle;

			Graphics g = DrawUtility.GetCachedGraphics( this );

			// Available space is measured from the box position to the edge of the node client
			// area, so the label size stays inside it.
			Size	newSize		= node.CalculateLabelSize( g, this.Font, this.Text, this.Multiline, true, clientRect.Width - this.Left, clientRect.Height - this.Top, true );
			// For example, with an original width of 80 and measured text 60 wide, the box stays
			// 80 wide; it only grows.
			this.Size = new Size( Math.Max( this.originalWidth, newSize.Width ), Math.Max( this.originalHeight, newSize.Height ) );

			DrawUtility.ReleaseCachedGraphics( g );

			this.node.TextRectangle = new Rectangle( this.node.TextRectangle.Location, this.Size );

			this.node.RecalcSize = true;
			this.node.UIElement.Parent.DirtyChildElements( true );
		}

		internal System.Drawing.Size GetAdjustedSize( System.Drawing.Size targetSize ) 
		{
			
			// ensures that editbox stays within client area

			NodeClientAreaUIElement nodeClientAreaUIElement = ((UltraTree)this.Parent).UIElement.GetDescendant( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;
			
			Rectangle	clientRect;

			if ( null != nodeClientAreaUIElement )
				clientRect = nodeClientAreaUIElement.Rect;
			else
				clientRect = this.Parent.ClientRectangle;

			// For example, with a client width of 200 and the box at Left 150, a target width of
			// 120 is cut to 50.
			Size actualSize = new Size(
				Math.Min(targetSize.Width,clientRect.Width-this.Left),
				Math.Min(targetSize.Height, clientRect.Height-this.Top));			

			return actualSize;
		}

		private void HookupEvent(bool hookup)
		{			
			if (hookup)
			{
				// Label edit event handlers
				this.KeyDown		+= new System.Windows.Forms.KeyEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyDown );
				this.KeyUp			+= new System.Windows.Forms.KeyEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyUp );
				this.KeyPress		+= new System.Windows.Forms.KeyPressEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyPress );
				this.TextChanged	+= new EventHandler( this.ResizeOnTextChanged );
				this.LostFocus		+= new EventHandler( ((UltraTree)this.Parent).LabelEdit_LostFocus );
			}
			else
			{
				this.KeyDown		-= new System.Windows.Forms.KeyEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyDown );
				this.KeyUp			-= new System.Windows.Forms.KeyEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyUp );
				this.KeyPress		-= new System.Windows.Forms.KeyPressEventHandler( ((UltraTree)this.Parent).LabelEdit_KeyPress );
				this.TextChanged	-= new EventHandler( this.ResizeOnTextChanged );
				this.LostFocus		-= new EventHandler( ((UltraTree)this.Parent).LabelEdit_LostFocus );
			}
		}

	
		//USING INPUT KEYS
		/// <summary>
		/// Determines if keydown and keypress events - 
		/// receive the hotkeys defined in UsesInputKey function below.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			
			if (UsesInputKey( keyData ) )
				return true;
			else
				return base.IsInputKey ( keyData );
		}

		/// <summary>
		/// What key's does the textbox receive.  Defines these key
		/// as events.
		/// </summary>
		protected bool UsesInputKey(Keys keyData)
		{
			// accept only Return key and Escape key
			// if anything else is entered keypress and keydown
			// events don't occur
			if ( keyData == Keys.Return || keyData == Keys.Escape)
				return true;
			// default return value is false to keep
			// keydown and keypress events active
			else
				return false;
		}

		/// <summary>
		/// Overridden. Called when [key down].
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// With an owner present, the base handler is not called, so the text box's own key
			// events do not fire.
			if ( null != this.owner )				
				this.owner.OnKeyDown( e );
			else
				base.OnKeyDown (e);
		}
		/// <summary>
		/// Overridden. Called when [key press].
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if ( null != this.owner )
				this.owner.OnKeyPress( e );
			else	
				base.OnKeyPress( e );
		}

		/// <summary>
		/// Overridden. Called when [key up].
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			if ( null != this.owner )
				this.owner.OnKeyUp( e );
			else	
				base.OnKeyUp( e );
		}

		internal bool Active
		{
			get	{ return this.active;	}
			set	{ this.active = value;	}
		}
	}
}
