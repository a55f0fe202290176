using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region Infragistics Source Cleanup (Region)

#region NativeWindowMethods Class

[SuppressUnmanagedCodeSecurity]
[System.Runtime.InteropServices.ComVisible(false)]
internal class NativeWindowMethods
{
	private const int EM_LINEINDEX = 0xbb;
	private const int WM_NCRBUTTONDOWN = 0xA4;
	private const int WM_NCLBUTTONDOWN = 0xA1;
	private const int HTBOTTOMRIGHT = 17;
	private const int WM_NCMOUSEMOVE = 160;

	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

	[DllImport("user32.dll", EntryPoint="GetKeyboardState", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
	internal static extern int GetKeyboardState([In, Out, MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.I1, SizeConst=0x100, SizeParamIndex=0)] byte[] lpKeyState);

	[DllImport("user32.dll", EntryPoint="GetKeyState")]
	internal static extern short GetKeyState(int nVirtKey);

	[DllImport("user32", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
	static extern int SendMessage(IntPtr hwnd,  int wMsg,  int wParam,  IntPtr lParam);

	internal static int GetLineIndex(int lineNumber, RichTextBox richText)
	{
		if (richText == null) 
			return -1;

		// Returns the character index where the given line starts, or -1 when there is no rich
		// text box.
		return SendMessage(richText.Handle, EM_LINEINDEX, lineNumber, 0).ToInt32();
	}

	internal static int StartContainerResize(Control container)
	{
		try 
		{
			// Asserting unmanaged-code permission lets the SendMessage call succeed for callers
			// that lack that permission themselves. Any failure, security or handle creation
			// included, is reported as -1 rather than thrown.
			SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			permission.Assert();
			return NativeWindowMethods.StartContainerResize(container.Handle);
		}
		catch 
		{
			return -1;
		}
	}
	private	static int StartContainerResize(IntPtr hWnd)
	{
		// Sending a non-client left-button-down on the bottom-right hit-test area makes the window
		// act as if the user grabbed its resize corner. The resize then continues under the mouse.
		return NativeWindowMethods.SendMessage(hWnd, WM_NCLBUTTONDOWN, HTBOTTOMRIGHT, new IntPtr(0));
	}
}

#endregion //NativeWindowMethods Class

#region MDIButtonUIElement Class

/// <summary>
/// A status bar button bound to one MDI child form. It shows the form's icon and title, and it is
/// checked while that form is the active child.
/// </summary>
public class MDIButtonUIElement : DependentImageAndTextButtonUIElement
{
	#region Private properties

	private Form						form				= null;
	private Image						image				= null;

	private EventHandler				textChangedHandler	= null;


	private	System.IO.Stream			stream				= null;

	#endregion // Private properties

	#region Constructor

	/// <summary>
	/// Constructor for MDIButtonUIElement 
	/// </summary>
	/// <param name="isActive"></param>
	/// <param name="provider"></param>
	/// <param name="parent"></param>
	public MDIButtonUIElement( bool isActive, IUIElementImageAndTextProvider provider, UIElement parent ): base( provider, parent, UIElementButtonType.MDIChild )
	{
		this.InitializeCheckState( isActive );
	}

	#endregion // Constructor

	#region Private/Internal read-only properties

	/// <summary>
	/// The handler is created once and cached, so the same delegate instance is used both to
	/// subscribe and to unsubscribe from TextChanged.
	/// </summary>
	private EventHandler TextChangedHandler
	{
		get
		{
			if ( this.textChangedHandler == null )
				this.textChangedHandler = new EventHandler( this.OnFormTextChanged );

			return this.textChangedHandler;
		}
	}
	#endregion // Private/Internal read-only properties

	#region Public Properties

	#region Form

	/// <summary>
	/// Returns or sets the associated form to use for the mdi button's image,whether it is enabled or not and
	/// to sync with the checked state of the mdi button.
	/// </summary>
	public Form Form
	{
		get { return this.form; }
		set
		{
			// Re-assigning the same form is a no-op, which keeps the TextChanged subscription from
			// being added twice.
			if ( this.form == value )
				return;

			if ( this.form != null )
				this.form.TextChanged -= this.TextChangedHandler;

			this.form = value;

			if ( this.form != null )
				this.form.TextChanged += this.TextChangedHandler;

			// The old icon image is disposed and rebuilt from the new form, or cleared when the
			// form is null.
			this.RefreshIcon();

			// set the primary context to the form.
			this.PrimaryContext = value;

			// Invalidating while a paint is in progress is skipped, so a repaint is not requested
			// from inside the drawing pass.
			if ( !this.IsDrawing )
				this.Invalidate();
		}
	}
	#endregion // Form

	#region FormImage

	public Image FormImage
	{
		get
		{
			// A form without a control box shows no icon in its caption, so the button shows none
			// either.
			if ( this.form != null && this.form.ControlBox == false )
				return null;

			return this.image;
		}
	}
	#endregion // FormImage

	#region UltraStatusBar

	private UltraStatusBar UltraStatusBar
	{
		get { return this.Control as UltraStatusBar; }
	}
	#endregion //UltraStatusBar

	#region ButtonStyle
	/// <summary>
	/// Returns the ButtonStyle defined for UltraStatusBar.
	/// </summary>
	public override UIElementButtonStyle ButtonStyle
	{
		get
		{
			UltraStatusBar statusBar = this.UltraStatusBar;

			if ( statusBar == null )
				return base.ButtonStyle;				

			return statusBar.ButtonStyleResolved;
		}
	}
	#endregion // ButtonStyle

	#region IsAccessibleElement
	/// <summary>
	/// Overriden. Returns true if the element is accessible.
	/// </summary>
	public override bool IsAccessibleElement
	{
		get { return true; }
	}
	#endregion //IsAccessibleElement

	#region AccessibilityInstance

	// Accessibility for the caption buttons.
	// 
	/// <summary>
	/// Returns the AccessibilityInstance.
	/// </summary>
	public override AccessibleObject AccessibilityInstance
	{
		get
		{
			// The accessible object is created lazily once. This assumes the element is hosted in
			// an UltraStatusBar.
			if ( null == this.accessibleObject )
				this.accessibleObject = this.UltraStatusBar.CreateAccessibilityInstance( this );

			return this.accessibleObject;
		}
	}
	#endregion //AccessibilityInstance


	private AccessibleObject accessibleObject;

	#region Enabled

	/// <summary>
	/// Returns whether the Element is enabled or not.
	/// </summary>
	public override bool Enabled
	{
		get
		{
			Form form = this.Form;

			// A button with no form, or with a disabled form, is always reported as disabled,
			// whatever the base state.
			if ( form == null || form.Enabled == false )
				return false;

			return base.Enabled;
		}
	}

	#endregion // Enabled

	#endregion // Public Properties


	#region Public Methods

	#region RefreshIcon
	/// <summary>
	/// Sets the image property based on the icon of the associated form.
	/// </summary>
	public void RefreshIcon()
	{
		// if you previously had an image,dispose it.
		if ( this.image != null )
		{
			// The stream backing the previous image is closed only after the image itself is
			// disposed, because an image loaded from a stream depends on that stream while it is
			// alive.
			this.image.Dispose();
			this.image = null;

			if ( this.stream != null )
			{
				this.stream.Close();
				this.stream = null;
			}
		}

		Form form = this.form;

		// create your new bitmap based on the form's icon.
		if ( form != null && form.Icon != null )
		{
			
			// Unfortunately when you convert from the icon to a image and you dispose the icon the
			// image is disposed as well. The only way to clone the icon and be able to dispose
			// it's clone and not dispose the image created from the original icon is throught
			// serialization.
			this.stream = new System.IO.MemoryStream();
			form.Icon.Save(this.stream);
			// The stream is rewound to the start so that FromStream reads the icon data that was
			// just written.
			this.stream.Position = 0;
			try
			{
				// The stream is kept open in a field for as long as the image lives, since the
				// image may still read from it.
				this.image = Image.FromStream(this.stream);
			}
			catch (Exception)
			{
				this.stream.Close();
				this.stream = null;
				// If the saved icon data cannot be loaded as an image, it falls back to ToBitmap.
				// The result is scaled when it does not match the icon's size, and the unscaled
				// copy is disposed.
				Bitmap tempImage = form.Icon.ToBitmap();
				if (tempImage.Size == form.Icon.Size)
					this.image = tempImage;
				else
				{
					this.image = DrawUtility.CreateScaledImage(tempImage, form.Icon.Size, new Rectangle(Point.Empty, tempImage.Size));
					tempImage.Dispose();
				}
			}
		}
	}

	#endregion //RefreshIcon

	#endregion // Public Methods

	#region Overridden Methods
	
	#region OnCheckStateChange
	/// <summary>
	/// Overriden. Called when the check state is changed.
	/// </summary>
	protected override void OnCheckStateChange()
	{
		try
		{
			// When the form is already the active child, the button is forced back to checked, so
			// clicking the active button cannot uncheck it. Otherwise the form is activated.
			if (null != this.form && null != this.form.MdiParent)
			{
				if (this.form == this.form.MdiParent.ActiveMdiChild)
				{
					this.InitializeCheckState(true);
				}
				else
				{
					this.form.Activate();
				}
			}
		}
		catch
		{
			// Ignore exceptions.
			//
		}

		base.OnCheckStateChange();
	}
	#endregion //OnCheckStateChange

	#region CanClickButton

	/// <summary>
	/// Deriving classes override this and return false so that clicks are not extended to the button.
	/// </summary>
	protected override bool CanClickButton
	{
		get
		{
			// A checked button ignores clicks, since its form is already active.
			if ( this.IsChecked )
				return false;

			return base.CanClickButton;
		}
	}

	#endregion // CanClickButton

	#region OnDispose
	/// <summary>
	/// Called when the UIElement is disposed.
	/// </summary>
	protected override void OnDispose()
	{
		// Unsubscribing from the form's event drops the form's reference back to this element. The
		// icon stream is left as it is.
		if (null != this.form)
			this.form.TextChanged -= this.TextChangedHandler;

		if (null != this.form)
		{
			this.form = null;
		}

		if (null != this.image)
		{
			this.image.Dispose();
			this.image = null;
		}

		base.OnDispose();
	}

	#endregion // OnDispose

    #region OnFormTextChanged

    private void OnFormTextChanged( object sender, EventArgs e )
	{
		if ( !this.IsDrawing )
			this.Invalidate();
	}

    #endregion //OnFormTextChanged

	
	#region WantsMouseHoverNotification
	/// <summary>
	/// Indicates whether this element wants to receive MouseHover notification
	/// </summary>
	protected override bool WantsMouseHoverNotification
	{
		get { return true; }
	}
	#endregion //WantsMouseHoverNotification
    
	#region OnMouseHover
	/// <summary>
	/// Method called when the mouse hover event occurs
	/// </summary>
	protected override void OnMouseHover()
	{
		base.OnMouseHover();

		// if the mdi panel associated with the mdi button has more text than is displayed, 
		// display the tooltip panel.
		
		// Use the panel because we don't want to get into how the elements get positioned 
		// within the panel. As long as we pass in the right tool tip text, how and where it 
		// gets displayed is taken care by the panel.
		if ( this.ImageAndTextElement != null )
		{
			TextUIElementBase textElement = this.ImageAndTextElement.TextElement;

			// The tooltip is shown only when the title is truncated, that is, when fewer
			// characters were rendered than the text holds.
			if ( textElement != null && textElement.Text != null
				&& textElement.CharactersRendered < textElement.Text.Length )
			{

				// The panel is looked up through the element context, so the status bar decides
				// where the tooltip is placed.
				UltraStatusPanel panel = this.GetContext( typeof ( UltraStatusPanel ), true ) as UltraStatusPanel;
                this.UltraStatusBar.DisplayMDIPanelToolTip( panel, ((TextUIElementBase)this.ImageAndTextElement.TextElement).Text );

			}
		}		
	}
	#endregion // OnMouseHover

	#region OnMouseLeave

	/// <summary>
	/// Called when mouse leaves the control's client area. 
	/// </summary>
	protected override void OnMouseLeave()
	{
		this.UltraStatusBar.HidePanelToolTip();

		base.OnMouseLeave( );
	}

	#endregion // OnMouseLeave

	#endregion // Overridden Methods

	#region MdiButtonAccessibleObject class

	// Accessibility for the caption buttons.
	//
	/// <summary>
	/// Implements a custom IAccessible widget that provides access to a button inside a UIElement.
	/// An instance of this type is returned from an ButtonUIElementBase Element's AccessibilityInstance property.
	/// </summary>
	public class MdiButtonAccessibleObject : ButtonUIElementBase.ButtonElementAccessibleObject
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element">the UIElement to use as the widget for this object</param>
		public MdiButtonAccessibleObject(MDIButtonUIElement element) : base(element)
		{
		}
		#endregion //Constructor

		#region Name
		/// <summary>
		/// Information about the accessible object. Overridden to return the image and text element's name if the element's name is not set.
		/// </summary>
		public override string Name
		{ 
			get 
			{
				string name = base.Name;
				if (null != name)
					return name;

				return ((MDIButtonUIElement)this.UIElement).ImageAndTextElement.TextElement.Text;
			}
			set
			{
				base.Name = value;
			}
		}
		#endregion //Name
	}

	#endregion //MdiButtonAccessibleObject class
}

#endregion //MDIButtonUIElement Class

	#endregion // Infragistics Source Cleanup (Region)

}
