namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	using System;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// Text box used by the calendar combo for editing its text.
	/// </summary>
	[ToolboxItem(false)]
	public class ComboTextBox : TextBox
	{
		/// <summary>
		/// The owning combo that receives every forwarded message; null is rejected in the
		/// constructor.
		/// </summary>
		private UltraCalendarCombo			combo		= null;

		/// <summary>
		/// Win32 virtual-key and window-message codes compared against raw message values in
		/// WndProc and PreProcessMessage.
		/// </summary>
		private const int VK_F4					= 0x73;
		private const int VK_TAB				= 0x09;
		private const int VK_PRIOR				= 0x21;
		private const int VK_NEXT				= 0x22;
		private const int VK_END				= 0x23;
		private const int VK_HOME				= 0x24;
		private const int VK_UP					= 0x26;
		private const int VK_DOWN				= 0x28;
		private const int VK_ESCAPE				= 0x1B;
		private const int WM_KEYDOWN			= 0x0100;
		private const int WM_KEYUP				= 0x0101;
		private const int WM_CHAR				= 0x0102;
		private const int WM_LBUTTONDOWN		= 0x0201;
		private const int WM_RBUTTONDOWN		= 0x0204;
		
		private const int VK_LEFT				= 0x25;
		private const int VK_RIGHT				= 0x27;
		private const int VK_ENTER				= 0x0D;
		private const int WM_CONTEXTMENU		= 0x007B;

		/// <summary>
		/// ComboTextBox constructor
		/// </summary>
        /// <param name="combo">The calendar combo.</param>
		internal ComboTextBox( UltraCalendarCombo combo ) : base()
		{
			if ( null == combo )
				throw new ArgumentNullException();

			this.combo = combo;
			// Don't want the text box to auto size
			base.AutoSize			= false;
			// Set borderings
			base.BorderStyle		= BorderStyle.None;
			// Hide selection when losing focus
			base.HideSelection      = true;
			// A MaxLength of zero lifts the text length limit.
			base.MaxLength			= 0;
			// Make it single line
			base.Multiline			= false;
			// Always remove the tab stop from the embeddable text box
			base.TabStop			= false;

		}

		/// <summary>
		/// OnClick event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.Click, e );
		}

		/// <summary>
		/// OnDoubleClick event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.DoubleClick, e );
		}

		/// <summary>
		/// OnKeyDown event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Key events go to the combo before the text box handles them, so the combo sees the
			// key first; click, text and mouse events are forwarded after the base has run.
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.KeyDown, e );
			base.OnKeyDown (e);
		}

		/// <summary>
		/// OnKeyPress event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.KeyPress, e );
			base.OnKeyPress (e);
		}

		/// <summary>
		/// OnKeyUp event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.KeyUp, e );
			base.OnKeyUp (e);
		}

		/// <summary>
		/// OnTextChanged event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.TextChanged, e );
		}

		/// <summary>
		/// OnMouseDown event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Mouse coordinates are converted so the combo receives positions in its own client
			// space.
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.MouseDown, ConvertTextMouseArgsToCombo( e )  );
		}

		/// <summary>
		/// OnMouseHover event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.MouseHover, e  );
		}

		/// <summary>
		/// OnMouseMove event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.MouseMove, ConvertTextMouseArgsToCombo( e ) );
		}

		/// <summary>
		/// OnMouseUp event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.MouseUp, ConvertTextMouseArgsToCombo( e )  );
		}

		/// <summary>
		/// OnMouseWheel event invoked after the comboBox turns control 
		/// to its parent control.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.MouseWheel, ConvertTextMouseArgsToCombo( e )  );
		}

		/// <summary>
		/// Selects all text and invalidates the combo when the text box gets focus.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			// select all text
			//
			this.SelectAll();

			// Invalidate the combo so the UIElement can redraw as necessary
			if ( null != this.combo )
				this.combo.Invalidate();
		}

		/// <summary>
		/// WndProc
		/// </summary>
		/// <param name="msg"></param>
		protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
			// Any exception while inspecting the message is swallowed so the message still reaches
			// the base handler.
			try
			{
				if ( this.combo == null )
				{
					// do nothing and forget about this message
				}
				else
				{
					switch ( msg.Msg )
					{
						case WM_CONTEXTMENU:
						{
							// If the edit context menu is not used then don't forward
							// the WM_CONTEXTMENU message to the base. This will prevent
							// default context menu from showing up for the text box.
							// By default the external text box doesn't have a menu.
							//
							if ( ! this.combo.UseEditContextMenu && null == this.ContextMenu )
								return;

							break;
						}
						case WM_LBUTTONDOWN:
						case WM_RBUTTONDOWN:
						{
							// A click on an unfocused text box while the drop-down is closed only
							// takes focus; the message is swallowed rather than passed on.
							if ( this.Focused == false && this.combo.DroppedDown == false )
							{
								try
								{
									// The UI permission is asserted only when this type carries
									// the same public key, since focusing may need it under
									// partial trust; a failing Focus is ignored.
									if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType( ) ) )
									{
										UIPermission up = new UIPermission(UIPermissionWindow.AllWindows);
										up.Assert();
									}

									this.Focus ();
								} 
								catch
								{

								}
								// these messages will cause user controls not to be activated.
								// if they are swallowed, the combo fails to activate the user control
								// when it gets a focus
								return;
							}
							break;
						}
					}
				}
			} 
			catch
			{
			}
			
			base.WndProc (ref msg);
		}

		/// <summary>
		/// Overridden. Preprocesses keyboard or input messages within the message loop before they are dispatched.
		/// </summary>
		public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
		{
			// Handle handling presses of keys such as
			// up,down arrows and forward the message to the
			// combo rather than being processed by the
			// control internally.
			//
			if (msg.Msg == WM_KEYDOWN)
			{
				Keys keyCode;

				// WParam is cast through long so 64-bit handles narrow to int without an overflow
				// exception.
				switch ( unchecked( (int)(long)msg.WParam ) )
				{
					case VK_TAB:
					{
						// Tab needs the UI permission asserted before it is forwarded; without
						// that permission the key is left to normal processing.
						try
						{
							UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );

							uiPerm.Assert( );
						}
						catch (System.Security.SecurityException)
						{
							return false;
						}

						goto case VK_ESCAPE;
					}
					case VK_LEFT:
					case VK_RIGHT:
					{
						// Left and right arrows are left to the text box for moving the caret.
						return false;
					}
					case VK_UP:
					case VK_DOWN:
					case VK_F4:
					case VK_ESCAPE:
					case VK_ENTER:
					{
						{
							// There is a designer shortcut issue with the enter.
							//
							if ( ! this.combo.DroppedDown && ( VK_ESCAPE == (int)msg.WParam || VK_ENTER == (int)msg.WParam ) )
								return false;

							// We should determine if a shift state has 
							// been pressed and update the key accordingly.
							//
							switch ( unchecked( (int)(long)msg.WParam ) )
							{
								case VK_HOME:
									keyCode = (Keys)VK_HOME;
									break;

								case VK_END:
									keyCode = (Keys)VK_END;
									break;

								case VK_UP:
									keyCode = (Keys)VK_UP;
									break;

								case VK_DOWN:
									keyCode = (Keys)VK_DOWN;
									break;

								case VK_LEFT:
									keyCode = (Keys)VK_LEFT;
									break;

								case VK_RIGHT:
									keyCode = (Keys)VK_RIGHT;
									break;

								case VK_ESCAPE:
									keyCode = (Keys)VK_ESCAPE;
									break;

								case VK_F4:
									keyCode = (Keys)VK_F4;
									break;

								case VK_TAB:
									keyCode = (Keys)VK_TAB;
									break;

								case VK_ENTER:
									keyCode = (Keys)VK_ENTER;
									break;

								default:
									return false;
							}

							// ADD any key or shift states last
							//
							keyCode |= ModifierKeys;

							KeyEventArgs e = new KeyEventArgs( keyCode );

							this.combo.ForwardMessage( UltraCalendarCombo.ForwardableMessages.KeyDown, e );
							// Returning true marks the key as handled, so the text box never
							// processes a forwarded key itself.
							return true;
						}
					} 
				}

				// Keys not listed above go through normal preprocessing.
				return base.PreProcessMessage( ref msg );
			}

			// process other messages normally
			return base.PreProcessMessage( ref msg );
		}

		/// <summary>
		/// Overrides to indicate that the keyData parameter is an input key that the control is interested in processing.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// Return true for the up and down keys.
			//
			if ( (int)( keyData & Keys.KeyCode ) ==  VK_UP )  
				return true;
			else if ( (int)( keyData & Keys.KeyCode ) == VK_DOWN )
				return true;
			else if ( (int)( keyData & Keys.KeyCode ) == VK_LEFT )  
				return true;
			else if ( (int)( keyData & Keys.KeyCode ) == VK_RIGHT )
				return true;
			else if ( (int)( keyData & Keys.KeyCode ) == VK_F4)
				return true;
			else if ( (int)( keyData & Keys.KeyCode ) == VK_ENTER )
				return true;
			
			else if ( (int)( keyData & Keys.KeyCode ) == (int)Keys.Tab )
				return true; 


			// Keys not matched above keep the text box's usual input key rules.
			return base.IsInputKey( keyData );
		}

		private MouseEventArgs ConvertTextMouseArgsToCombo( MouseEventArgs e )
		{
			// Text box client point to screen, then to combo client: a point at (2, 3) in a text
			// box placed at (4, 4) inside the combo becomes (6, 7).
			Point p			= new Point( e.X, e.Y );
			p = this.PointToScreen( p );
			p = this.combo.PointToClient( p );
			return new MouseEventArgs( e.Button, e.Clicks, p.X, p.Y, e.Delta );
		}
    }
}
