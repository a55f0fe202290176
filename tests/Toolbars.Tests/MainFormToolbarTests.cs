using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.Settings;
using EltaRia.WindowsUI;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Toolbars.Tests
{
	/// <summary>
	/// The practice that the test config names, created as the practice wizard creates one, after
	/// dropping what a previous run left.
	/// </summary>
	public class PracticeFixture
	{
		public PracticeFixture( )
		{
			SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder( Database.SWConnection );
			string master = EltaRiaDatabase.BuildConnectionString( practice.DataSource, practice.InitialCatalog,
				practice.UserID, practice.Password, false, true );
			if ( DatabaseList.GetDatabaseList( master ).Any( d => string.Equals( d.Name, practice.InitialCatalog, StringComparison.OrdinalIgnoreCase ) ) )
			{
				using ( SqlConnection cn = new SqlConnection( master ) )
				using ( SqlCommand cm = new SqlCommand( "DROP DATABASE [" + practice.InitialCatalog + "]", cn ) )
				{
					cn.Open( );
					cm.ExecuteNonQuery( );
				}
			}
			string folder = System.IO.Path.Combine( System.IO.Path.GetTempPath( ), "eltaria-toolbars-tests" );
			if ( System.IO.Directory.Exists( folder ) ) System.IO.Directory.Delete( folder, true );
			System.IO.Directory.CreateDirectory( folder );
			new EltaRiaPractice( ).CreatePractice( folder, "Toolbars", practice.InitialCatalog, Database.SWConnection );
			Practice created = Practice.NewPractice( );
			created.PracticeName = "Toolbars";
			created.Save( );
		}
	}

	/// <summary>
	/// The main window as the program starts it (its login answered as admin), worked through its
	/// own toolbars: the mouse as the window's messages bring it, keys as the message loop's filters
	/// see them.
	/// </summary>
	public class MainFormToolbarTests : IClassFixture<PracticeFixture>, IDisposable
	{
		const int WM_KEYDOWN = 0x0100, WM_SYSCHAR = 0x0106, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_MOUSEHOVER = 0x02A1;

		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern int XSetInputFocus( IntPtr display, IntPtr window, int revertTo, IntPtr time );
		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern byte XKeysymToKeycode( IntPtr display, IntPtr keysym );
		[System.Runtime.InteropServices.DllImport( "libXtst.so.6" )]
		static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool isPress, IntPtr delay );
		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern int XChangeProperty( IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count );
		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern IntPtr XInternAtom( IntPtr display, string name, bool onlyIfExists );
		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern IntPtr XDefaultRootWindow( IntPtr display );
		[System.Runtime.InteropServices.DllImport( "libX11" )]
		static extern int XDeleteProperty( IntPtr display, IntPtr window, IntPtr property );

		private readonly MainForm main;
		private readonly UltraToolbarsManager manager;

		public MainFormToolbarTests( PracticeFixture fixture )
		{
			Timer login = new Timer { Interval = 50 };
			login.Tick += delegate
			{
				LoginForm form = Application.OpenForms.OfType<LoginForm>( ).FirstOrDefault( f => f.Visible );
				if ( form == null ) return;
				form.Controls[ "usernameTextBox" ].Text = "admin";
				form.Controls[ "passwordTextBox" ].Text = "admin";
				( (Button)form.Controls[ "okButton" ] ).PerformClick( );
			};
			login.Start( );
			this.main = new MainForm( );
			this.main.Show( );
			Application.DoEvents( );
			login.Dispose( );
			TakeFocus( this.main );
			this.manager = (UltraToolbarsManager)typeof( MainForm ).GetField( "toolBarManager", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( this.main );
		}

		// Mono takes the active window from the window manager, or else from the X input focus; the
		// tests' display has no window manager, so the focus goes to a form as one would put it there.
		private static void TakeFocus( Form form )
		{
			Type x11 = typeof( Form ).Assembly.GetType( "System.Windows.Forms.XplatUIX11" );
			XSetInputFocus( (IntPtr)x11.GetField( "DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ), form.Handle, 0, IntPtr.Zero );
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.main.Dispose( );
		}

		// The instance of a tool that is on screen: on a toolbar, or in an open popup.
		private ToolBase Shown( string key )
		{
			return this.manager.Tools[ key ].SharedProps.ToolInstances.Cast<ToolBase>( ).Single( t => t.UIElement != null );
		}

		// A left press and release on an element, as the window receives them.
		private static void Click( UIElement element )
		{
			Point p = new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 );
			IntPtr lParam = (IntPtr)( p.Y << 16 | p.X );
			Control control = element.Control;
			MethodInfo wndProc = typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic );
			wndProc.Invoke( control, new object[] { Message.Create( control.Handle, WM_LBUTTONDOWN, (IntPtr)1, lParam ) } );
			wndProc.Invoke( control, new object[] { Message.Create( control.Handle, WM_LBUTTONUP, IntPtr.Zero, lParam ) } );
			Application.DoEvents( );
		}

		// A mouse message at the middle of an element, as the message loop's filters and then the
		// window receive it.
		private static void Send( UIElement element, int msg, int wParam )
		{
			Point p = new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 );
			Message m = Message.Create( element.Control.Handle, msg, (IntPtr)wParam, (IntPtr)( p.Y << 16 | p.X ) );
			if ( !Application.FilterMessage( ref m ) )
				typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( element.Control, new object[] { m } );
		}

		[Fact]
		public void AFormOpenedFromTheNewDropDownIsClosedAndTheMainWindowGoesOn( )
		{
			PopupMenuTool newTool = (PopupMenuTool)this.Shown( "newDefault" );
			Click( newTool.UIElement.GetDescendant( typeof( PopupToolDropDownButtonUIElement ) ) );
			Assert.True( newTool.IsOpen );

			// The resource form that the drop-down's last item, Resource, opens, closed with its Close
			// button.
			bool closed = false;
			Timer close = new Timer { Interval = 100 };
			close.Tick += delegate
			{
				ResourceEditForm form = Application.OpenForms.OfType<ResourceEditForm>( ).FirstOrDefault( f => f.Visible );
				if ( form == null ) return;
				( (Button)form.Controls.Find( "closeButton", true ).Single( ) ).PerformClick( );
				closed = true;
			};
			close.Start( );
			Click( this.Shown( "newResource" ).UIElement );
			close.Dispose( );

			Assert.True( closed );
			Assert.False( newTool.IsOpen );
			Assert.True( this.main.Visible );
		}

		[Fact]
		public void TheTipOfNewIsGoneWhileTheFormThatNewOpensIsUp( )
		{
			UIElement newButton = this.Shown( "newDefault" ).UIElement;
			Send( newButton, WM_MOUSEMOVE, 0 );
			Send( newButton, WM_MOUSEHOVER, 0 );
			Assert.True( this.TipUp( ) );

			Assert.False( this.TipUpUnderTheFormThatNewOpens( newButton, false ) );
		}

		[Fact]
		public void AHoverThatReachesNewWhileTheFormItOpenedIsUpShowsNoTip( )
		{
			// New clicked before the pointer rested on it for the hover time: the hover comes to the main
			// window while the form has taken its place as the active window.
			UIElement newButton = this.Shown( "newDefault" ).UIElement;
			Send( newButton, WM_MOUSEMOVE, 0 );
			Assert.False( this.TipUpUnderTheFormThatNewOpens( newButton, true ) );
		}

		// New clicked; whether the tip is up while the form that it opens is up (with hover, after a hover that
		// reaches New once that form has the focus); the form is then closed.
		private bool TipUpUnderTheFormThatNewOpens( UIElement newButton, bool hover )
		{
			bool? upUnderForm = null;
			Timer close = new Timer { Interval = 100 };
			close.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>( ).FirstOrDefault( f => f.Visible && f.Modal );
				if ( form == null ) return;
				if ( hover )
				{
					TakeFocus( form );
					Send( newButton, WM_MOUSEHOVER, 0 );
				}
				upUnderForm = this.TipUp( );
				form.Close( );
			};
			close.Start( );
			Send( newButton, WM_LBUTTONDOWN, 1 );
			Send( newButton, WM_LBUTTONUP, 0 );
			close.Dispose( );
			return upUnderForm ?? true;
		}

		// Whether the toolbars' tip is on screen: the window of the WinForms tip that the manager's tip shows.
		private bool TipUp( )
		{
			object tip = typeof( UltraToolbarsManager ).GetField( "toolTip", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( this.manager );
			return tip != null && ( (Control)typeof( System.Windows.Forms.ToolTip ).GetField( "tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic )
				.GetValue( typeof( Infragistics.Win.ToolTip ).GetField( "tip", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( tip ) ) ).Visible;
		}

		[Fact]
		public void ALetterPressedInAnOpenMenuChoosesTheItemItNames( )
		{
			PopupMenuTool view = (PopupMenuTool)this.Shown( "View" );
			Click( view.UIElement );
			Assert.True( view.IsOpen );
			Assert.True( this.main.StatusBar.Visible );

			// "S" of "&Status Bar".
			Message key = Message.Create( this.main.Handle, WM_KEYDOWN, (IntPtr)Keys.S, IntPtr.Zero );
			Application.FilterMessage( ref key );
			Application.DoEvents( );

			Assert.False( view.IsOpen );
			Assert.False( this.main.StatusBar.Visible );
		}

		// Mono's DoEvents hands key messages to the filters and the window but leaves out the message
		// loop's pre-processing, where a character typed with Alt reaches the form's mnemonics.
		private class PreProcessing : IMessageFilter
		{
			public bool PreFilterMessage( ref Message m )
			{
				Control control = Control.FromHandle( m.HWnd );
				return m.Msg == WM_SYSCHAR && control != null && control.PreProcessControlMessage( ref m ) == PreProcessControlState.MessageProcessed;
			}
		}

		[Fact]
		public void AltWithTheLetterOfAMenuOpensThatMenuAndReturnOpensASubmenuBesideIt( )
		{
			PopupMenuTool tools = (PopupMenuTool)this.Shown( "Tools" );
			IMessageFilter loop = new PreProcessing( );
			Application.AddMessageFilter( loop );

			// Keys as the keyboard types them: a key pressed (1) or released (0); Alt is held around a letter.
			IntPtr display = (IntPtr)typeof( Form ).Assembly.GetType( "System.Windows.Forms.XplatUIX11" ).GetField( "DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null );
			Action<int[][]> type = keys =>
			{
				foreach ( int[] key in keys )
				{
					XTestFakeKeyEvent( display, XKeysymToKeycode( display, (IntPtr)key[ 0 ] ), key[ 1 ] == 1, IntPtr.Zero );
					System.Threading.Thread.Sleep( 50 );
					Application.DoEvents( );
				}
			};
			const int alt = 0xffe9, escape = 0xff1b, f10 = 0xffc7;

			// Go > Clients while the schedule holds the focus, then F10 and Return: the main window's File
			// opens and the header stays, as the Scheduling view left behind Clients takes no keys.
			this.main.Controls.Find( "mainSchedule", true ).Single( ).Controls[ 0 ].Focus( );
			Click( this.Shown( "Go" ).UIElement );
			Click( this.Shown( "goClients" ).UIElement );
			string header = this.main.Controls[ "TopLabel" ].Text;
			type( new[] { new[] { f10, 1 }, new[] { f10, 0 }, new[] { 0xff0d, 1 }, new[] { 0xff0d, 0 } } );
			bool fileByF10 = ( (PopupMenuTool)this.Shown( "File" ) ).IsOpen;
			string headerAfterF10 = this.main.Controls[ "TopLabel" ].Text;
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 },
				new[] { alt, 1 }, new[] { 't', 1 }, new[] { 't', 0 }, new[] { alt, 0 } } );
			bool toolsOpened = tools.IsOpen;

			// Left with Escape, the menu hands the keys back to the main window, where Alt+F opens File.
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 },
				new[] { alt, 1 }, new[] { 'f', 1 }, new[] { 'f', 0 }, new[] { alt, 0 } } );
			bool fileOpened = ( (PopupMenuTool)this.Shown( "File" ) ).IsOpen, toolsClosed = !tools.IsOpen;

			// The same from Scheduling with the focus in its calendar, which Clients hides: the keys come back all the same.
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 } } );
			Click( this.Shown( "Go" ).UIElement );
			Click( this.Shown( "goScheduling" ).UIElement );
			this.main.Controls.Find( "calendarTree", true ).Single( ).Focus( );
			Click( this.Shown( "Go" ).UIElement );
			Click( this.Shown( "goClients" ).UIElement );
			type( new[] { new[] { alt, 1 }, new[] { 't', 1 }, new[] { 't', 0 }, new[] { alt, 0 }, new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 },
				new[] { alt, 1 }, new[] { 'f', 1 }, new[] { 'f', 0 }, new[] { alt, 0 } } );
			Assert.True( ( (PopupMenuTool)this.Shown( "File" ) ).IsOpen );

			// Alt+T, then Return on its first item, Admin: Admin's submenu opens and Tools stays open.
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 },
				new[] { alt, 1 }, new[] { 't', 1 }, new[] { 't', 0 }, new[] { alt, 0 }, new[] { 0xff0d, 1 }, new[] { 0xff0d, 0 } } );
			bool adminOpened = this.manager.Tools[ "toolsAdmin" ].SharedProps.ToolInstances.Cast<PopupMenuTool>( ).Any( t => t.IsOpen ), toolsStayed = tools.IsOpen;

			// Down to Resource and Right: Resource's submenu opens beside the item, at its height.
			type( new[] { new[] { 0xff54, 1 }, new[] { 0xff54, 0 }, new[] { 0xff53, 1 }, new[] { 0xff53, 0 } } );
			UIElement resource = this.Shown( "adminResource" ).UIElement;
			int resourceTop = resource.Control.RectangleToScreen( resource.Rect ).Top;
			int submenuTop = Application.OpenForms.Cast<Form>( ).Last( f => f.Visible && f.GetType( ).Name == "DropDownWindow" ).Top;

			// Left, up to Project, Right, down to Invoice Types and Return: its dialog shows with no menu left open behind it.
			int menusBehindDialog = -1;
			Timer dialog = new Timer { Interval = 50 };
			dialog.Tick += delegate
			{
				Form form = Application.OpenForms.OfType<InvoiceTypeAdminForm>( ).FirstOrDefault( f => f.Visible );
				if ( form == null ) return;
				menusBehindDialog = Application.OpenForms.Cast<Form>( ).Count( f => f.Visible && f.GetType( ).Name == "DropDownWindow" );
				form.Close( );
			};
			dialog.Start( );
			type( new[] { new[] { 0xff51, 1 }, new[] { 0xff51, 0 }, new[] { 0xff52, 1 }, new[] { 0xff52, 0 }, new[] { 0xff53, 1 }, new[] { 0xff53, 0 },
				new[] { 0xff54, 1 }, new[] { 0xff54, 0 }, new[] { 0xff54, 1 }, new[] { 0xff54, 0 }, new[] { 0xff0d, 1 }, new[] { 0xff0d, 0 } } );
			dialog.Dispose( );

			// File opened with the mouse and left with Escape (the menu, then the bar's highlight):
			// Alt pressed and released, then T, opens Tools at the first try.
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 } } );
			Click( this.Shown( "File" ).UIElement );
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 },
				new[] { alt, 1 }, new[] { alt, 0 }, new[] { 't', 1 }, new[] { 't', 0 } } );
			bool toolsAtFirstTry = tools.IsOpen;

			// A click on Admin opens its submenu and Tools stays open. The window clicked in takes the activation from the
			// main window, as a window manager hands it on (the root's active window), unless that window takes no input;
			// the display is then left with no active window named, as the other tests find it.
			type( new[] { new[] { escape, 1 }, new[] { escape, 0 }, new[] { escape, 1 }, new[] { escape, 0 } } );
			Action<Control> activate = c =>
			{
				XChangeProperty( display, XDefaultRootWindow( display ), XInternAtom( display, "_NET_ACTIVE_WINDOW", false ), (IntPtr)33, 32, 0, new[] { c.Handle }, 1 );
				System.Threading.Thread.Sleep( 100 );
				Application.DoEvents( );
			};
			activate( this.main );
			Click( tools.UIElement );
			Form menu = this.Shown( "toolsAdmin" ).UIElement.Control.FindForm( );
			if ( ( ( (CreateParams)typeof( Control ).GetProperty( "CreateParams", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( menu, null ) ).Style & 0x08000000 ) == 0 )
				activate( menu );
			Click( this.Shown( "toolsAdmin" ).UIElement );
			XDeleteProperty( display, XDefaultRootWindow( display ), XInternAtom( display, "_NET_ACTIVE_WINDOW", false ) );
			Application.RemoveMessageFilter( loop );

			Assert.Equal( "Clients", header );
			Assert.Equal( header, headerAfterF10 );
			Assert.True( fileByF10 );
			Assert.True( toolsOpened );
			Assert.True( toolsClosed );
			Assert.True( fileOpened );
			Assert.True( adminOpened );
			Assert.True( toolsStayed );
			Assert.InRange( submenuTop, resourceTop - 1, resourceTop + 1 );
			Assert.Equal( 0, menusBehindDialog );
			Assert.True( toolsAtFirstTry );
			Assert.True( this.manager.Tools[ "toolsAdmin" ].SharedProps.ToolInstances.Cast<PopupMenuTool>( ).Any( t => t.IsOpen ) );
			Assert.True( tools.IsOpen );
		}

		[Fact]
		public void AnOpenMenuLeavesTheOtherMenusOfTheBarInSight( )
		{
			Form[] before = Application.OpenForms.Cast<Form>( ).ToArray( );
			PopupMenuTool file = (PopupMenuTool)this.Shown( "File" );
			Click( file.UIElement );
			Assert.True( file.IsOpen );

			// No window that the menu opened (its drop shadow) lies over the View menu beside it.
			UIElement view = this.Shown( "View" ).UIElement;
			Rectangle onScreen = view.Control.RectangleToScreen( view.Rect );
			Assert.DoesNotContain( Application.OpenForms.Cast<Form>( ).Except( before ), f => f.Visible && f.Bounds.IntersectsWith( onScreen ) );
		}
	}
}
