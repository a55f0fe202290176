/*
 * Wraps user32 window, menu, hook and messaging functions and declares the Win32 struct layouts
 * and message, flag and key constants they take. The extern declarations are private and are
 * reached through internal *Api methods, most of which pass their arguments straight through;
 * MapVirtualKeyApi instead falls back to a managed mapping when the native call throws. CloseForm
 * and ResetTreeTooltips first check that a window handle exists and then guard the native path
 * with an unmanaged-code permission check: CloseForm falls back to Form.Close when the demand
 * fails, while ResetTreeTooltips asserts the permission and ignores any failure. Under the Win32
 * hook model, a hook set through SetWindowsHookExApi is chained with CallNextHookExApi and
 * released with UnhookWindowsHookExApi.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Security;
	using System.Security.Permissions;

	/// <summary>
	/// SuppressUnmanagedCodeSecurity skips the runtime's per-call stack walk for unmanaged code
	/// permission on the externs here, which is why the two helper methods below do their own
	/// permission checks; ComVisible(false) keeps the class out of COM.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, ComVisible(false)]
	internal class NativeWindowMethods 
	{

		/// <summary>
		/// Sequential layout with X then Y, both 32-bit, matches the native POINT, so field order
		/// must not change even though the fields are declared after the members.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			internal struct POINT
		{
			internal POINT(int x, int y)
			{
				this.X = x; 
				this.Y = y;
			}
			internal Point Point
			{
				get{return new Point(this.X, this.Y);}
			}
			
			/// <summary>
			/// Copies X and Y unchanged; the Point property converts back, so the two round-trip
			/// exactly.
			/// </summary>
			internal static POINT FromPoint(Point point)
			{
				return new POINT(point.X, point.Y);
			}
			
			internal int X;
			internal int Y;
		}

		/// <summary>
		/// Stores edges, not a size; right and bottom are exclusive, the same way Rectangle.Right
		/// and Rectangle.Bottom are.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			internal struct RECT
		{
			internal RECT(int left, int top, int right, int bottom)
			{
				this.left = left; 
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			internal Rectangle Rect
			{
				// Width and height come from edge differences: RECT(10, 20, 40, 60) gives
				// Rectangle(10, 20, 30, 40).
				get{return new Rectangle(this.left, this.top, this.right-this.left, bottom-top);}
			}

			
			/// <summary>
			/// Adds the size to the origin, so FromXYWH(5, 5, 10, 20) gives left 5, top 5, right
			/// 15, bottom 25.
			/// </summary>
			internal static RECT FromXYWH(int x, int y, int width, int height)
			{
				return new RECT(x, y, x + width, y + height);				
			}

			internal static RECT FromRectangle(Rectangle rect)
			{
				// Right and Bottom are X+Width and Y+Height, so the Rect property restores the
				// same rectangle.
				return new RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);				
			}

			internal int left;
			internal int top;
			internal int right;
			internal int bottom;
		}

		// added for WH_CALLWNDPROC
		/// <summary>
		/// CallWindowProc message structure
		/// </summary>		
		[StructLayout(LayoutKind.Sequential)]
			internal struct CWPSTRUCT
		{
			/// <summary>
			/// The fields run lparam, wparam, message, hwnd, matching the native CWPSTRUCT that a
			/// WH_CALLWNDPROC hook receives through lparam; the reverse order relative to MSG is
			/// required.
			/// </summary>
			internal IntPtr lparam;
			internal IntPtr wparam;
			internal int message;
			internal IntPtr hwnd;
		} 

		[StructLayout(LayoutKind.Sequential)]
			internal struct MSG
		{
			/// <summary>
			/// Matches the native MSG layout; a WH_GETMESSAGE hook's lparam points at one of these.
			/// </summary>
			internal IntPtr  hwnd;		// whnd of message 
			internal int     message;	// message 
			internal IntPtr wparam;		// first message parameter 
			internal IntPtr lparam;		// second message parameter 
			internal int     time;		// message time 
			internal POINT pt;			// cursor position 
		};

		// Required for stuff returned by the WH_MOUSE hook that we need for the
		// UltraContextMenu.
		[StructLayout(LayoutKind.Sequential)]
			internal struct MOUSEHOOKSTRUCT 
		{
			/// <summary>
			/// Laid out as the data a WH_MOUSE hook receives through lparam: screen point, target
			/// window, hit-test code, extra info.
			/// </summary>
			internal POINT pt;
			internal IntPtr hwnd;
			internal int hitTestCode;
			internal IntPtr extraInfo;
		}


		/// <summary>
		/// C# structs default to sequential layout, so this matches MENUITEMINFO without an
		/// attribute; cbSize must hold the struct size, and fMask (MIIM_ flags) selects which
		/// fields GetMenuItemInfo fills.
		/// </summary>
		internal struct MENUITEMINFO
		{
			internal uint cbSize; 
			internal uint fMask; 
			internal uint fType; 
			internal uint fState; 
			internal uint wID; 
			internal IntPtr hSubMenu; 
			internal IntPtr hbmpChecked; 
			internal IntPtr hbmpUnchecked; 
			internal IntPtr dwItemData; 
			internal IntPtr dwTypeData; 
			internal uint cch;  // length of the item text when returned from a call to GetMenuItemInfo
			internal IntPtr hbmpItem;
		}

		/// <summary>
		/// Matches the structure whose address arrives in lparam with WM_GETMINMAXINFO; each POINT
		/// carries a width and height or a position.
		/// </summary>
		internal struct MINMAXINFO
		{
			public POINT ptReserved;
			public POINT ptMaxSize;
			public POINT ptMaxPosition;
			public POINT ptMinTrackSize;
			public POINT ptMaxTrackSize;
		}

		/// <summary>
		/// Window message identifiers, compared against the message field of MSG, CWPSTRUCT or a
		/// WndProc message.
		/// </summary>
		internal const int WM_SETREDRAW		= 0x0000B;
		internal const int WM_SETTEXT		= 0x0000C;
		internal const int WM_WINDOWPOSCHANGING = 0x00046;
		internal const int WM_WINDOWPOSCHANGED  = 0x00047;
		internal const int WM_SYSCOMMAND	= 0x00112;
		internal const int WM_MOUSEMOVE		= 0x00200;
		internal const int WM_LBUTTONDOWN   = 0x00201;
		internal const int WM_LBUTTONUP		= 0x00202;
		internal const int WM_LBUTTONDBLCLK	= 0x00203;
		internal const int WM_RBUTTONDOWN   = 0x00204;
		internal const int WM_RBUTTONUP		= 0x00205;
		internal const int WM_RBUTTONDBLCLK	= 0x00206;
		internal const int WM_MBUTTONDOWN   = 0x00207;
		internal const int WM_MBUTTONUP		= 0x00208;
		internal const int WM_MBUTTONDBLCLK	= 0x00209;
		internal const int WM_NCMOUSEMOVE   = 0x000A0;
		internal const int WM_NCLBUTTONDOWN = 0x000A1;
		internal const int WM_NCLBUTTONUP	= 0x000A2;
		internal const int WM_NCLBUTTONDBLCLK=0x000A3;
		internal const int WM_NCRBUTTONDOWN = 0x000A4;
		internal const int WM_NCRBUTTONUP   = 0x000A5;
		internal const int WM_NCRBUTTONDBLCLK=0x000A6;
		internal const int WM_NCMBUTTONDOWN = 0x000A7;
		internal const int WM_NCMBUTTONUP	= 0x000A8;
		internal const int WM_NCMBUTTONDBLCLK=0x000A9;
		internal const int WM_CONTEXTMENU   = 0x0007B;
		internal const int WM_PAINT         = 0x0000F;
		internal const int WM_NCPAINT		= 0x00085;
		internal const int WM_NCACTIVATE	= 0x00086;
		internal const int WM_ERASEBKGND	= 0x00014;
		internal const int WM_MDICREATE		= 0x00220;
		internal const int WM_MDIDESTROY	= 0x00221;
		internal const int WM_MDIACTIVATE	= 0x00222;
		internal const int WM_MDIRESTORE	= 0x00223;
		internal const int WM_MDINEXT		= 0x00224;
		internal const int WM_MDIMAXIMIZE	= 0x00225;
		internal const int WM_MDISETMENU	= 0x00230;
		internal const int WM_MDIREFRESHMENU = 0x00234;
		internal const int WM_ACTIVATE      = 0x00006;
		internal const int WM_MOUSEACTIVATE = 0x00021;
		internal const int WM_KEYDOWN		= 0x00100;
		internal const int WM_KEYUP			= 0x00101;
		internal const int WM_SYSKEYDOWN	= 0x00104;
		internal const int WM_SYSKEYUP		= 0x00105;
		internal const int WM_GETMINMAXINFO = 0x00024;

		/// <summary>
		/// GWL_STYLE selects the window style word for GetWindowLong and SetWindowLong;
		/// TVS_NOTOOLTIPS is the tree view style bit that ResetTreeToolTipsAPI toggles.
		/// </summary>
		private const int GWL_STYLE = -16; 
		private const int TVS_NOTOOLTIPS = 0x0080;
 

		internal const int SW_SCROLLCHILDREN= 0x0001;
		internal const int SW_INVALIDATE	= 0x0002;
		internal const int SW_ERASE			= 0x0004;
		internal const int SW_SMOOTHSCROLL	= 0x0010;
		internal const int NULLREGION		= 1;
		internal const int SIMPLEREGION		= 2;
		internal const int COMPLEXREGION	= 3;
		internal const int WM_NCHITTEST		= 0x00084;
		internal const int HTTRANSPARENT	= (-1);
		internal const int HC_ACTION		= 0;
		internal const int HC_NOREMOVE		= 3;
		internal const int WH_KEYBOARD		= 2;
		internal const int WH_GETMESSAGE	= 3;
		internal const int WH_CALLWNDPROC	= 4;
		internal const int WH_SYSMSGFILTER  = 6;
		internal const int WH_MOUSE			= 7;
		internal const int WH_FOREGROUNDIDLE= 11;
		/// <summary>
		/// Several MF_ values share bits: MF_INSERT, MF_BYCOMMAND, MF_ENABLED, MF_UNCHECKED,
		/// MF_STRING and MF_UNHILITE are all zero, so they can't be tested with a bitwise AND;
		/// MF_HELP and MF_RIGHTJUSTIFY are both 0x4000, and MF_APPEND and MF_OWNERDRAW are both
		/// 0x100, so meaning depends on the call receiving them.
		/// </summary>
		internal const int MF_INSERT		= 0x00000000;
		internal const int MF_CHANGE		= 0x00000080;
		internal const int MF_APPEND		= 0x00000100;
		internal const int MF_DELETE		= 0x00000200;
		internal const int MF_REMOVE		= 0x00001000;
		internal const int MF_BYCOMMAND		= 0x00000000;
		internal const int MF_BYPOSITION	= 0x00000400;
		internal const int MF_SEPARATOR		= 0x00000800;
		internal const int MF_ENABLED		= 0x00000000;
		internal const int MF_GRAYED		= 0x00000001;
		internal const int MF_DISABLED		= 0x00000002;
		internal const int MF_UNCHECKED		= 0x00000000;
		internal const int MF_CHECKED		= 0x00000008;
		internal const int MF_USECHECKBITMAPS = 0x00000200;
		internal const int MF_STRING		= 0x00000000;
		internal const int MF_BITMAP		= 0x00000004;
		internal const int MF_OWNERDRAW		= 0x00000100;
		internal const int MF_POPUP			= 0x00000010;
		internal const int MF_MENUBARBREAK	= 0x00000020;
		internal const int MF_MENUBREAK		= 0x00000040;
		internal const int MF_UNHILITE		= 0x00000000;
		internal const int MF_HILITE		= 0x00000080;
		internal const int MF_DEFAULT		= 0x00001000;
		internal const int MF_SYSMENU		= 0x00002000;
		internal const int MF_HELP			= 0x00004000; 
		internal const int MF_RIGHTJUSTIFY	= 0x00004000;
		internal const int MF_MOUSESELECT	= 0x00008000;
		/// <summary>
		/// MFS_GRAYED and MFS_DISABLED share the value 3, so an fState test can't tell them apart.
		/// </summary>
		internal const int MFS_GRAYED	    = 0x00000003;
		internal const int MFS_DISABLED	    = 0x00000003;
		internal const int MFS_CHECKED	    = 0x00000008;
		internal const int MFT_BITMAP	    = 0x00000004;
		internal const int MFT_SEPARATOR    = 0x00000800;
		internal const int MIIM_STATE       = 0x00000001;
		internal const int MIIM_ID			= 0x00000002;
		internal const int MIIM_SUBMENU     = 0x00000004;
		internal const int MIIM_CHECKMARKS  = 0x00000008;
		internal const int MIIM_TYPE        = 0x00000010;
		internal const int MIIM_DATA        = 0x00000020;
		internal const int MIIM_STRING		= 0x00000040;
		internal const int MIIM_BITMAP		= 0x00000080;
		internal const int MIIM_FTYPE		= 0x00000100;
		/// <summary>
		/// Return values for WM_MOUSEACTIVATE: whether a click activates the window and whether the
		/// click is discarded.
		/// </summary>
		internal const int MA_ACTIVATE			= 1;
		internal const int MA_ACTIVATEANDEAT	= 2;
		internal const int MA_NOACTIVATE		= 3;
		internal const int MA_NOACTIVATEANDEAT	= 4;

		/// <summary>
		/// RDW_ flags are combined with bitwise OR and passed as the flags of RedrawWindowApi.
		/// </summary>
		internal const int RDW_INVALIDATE       = 0x0001;
		internal const int RDW_INTERNALPAINT	= 0x0002;
		internal const int RDW_ERASE			= 0x0004;
		internal const int RDW_VALIDATE         = 0x0008;
		internal const int RDW_NOINTERNALPAINT  = 0x0010;
		internal const int RDW_NOERASE          = 0x0020;
		internal const int RDW_NOCHILDREN		= 0x0040;
		internal const int RDW_ALLCHILDREN		= 0x0080;
		internal const int RDW_UPDATENOW		= 0x0100;
		internal const int RDW_ERASENOW         = 0x0200;
		internal const int RDW_FRAME			= 0x0400;
		internal const int RDW_NOFRAME			= 0x0800; 

		internal const int SW_SHOWNA			= 8;
		internal const int SW_SHOWNOACTIVATE	= 4;

		internal const int SWP_NOACTIVATE		= 0x0010;
		internal const int SWP_SHOWWINDOW		= 0x0040;
		/// <summary>
		/// Declared as int because SetWindowPos here takes int handles; these go in its
		/// insert-after argument.
		/// </summary>
		internal const int HWND_TOP				= 0;
		internal const int HWND_BOTTOM			= 1;		
		internal const int HWND_TOPMOST			= -1;
		internal const int HWND_NOTOPMOST		= -2;
		internal const int SWP_NOSIZE			= 0x0001;
		internal const int SWP_NOMOVE			= 0x0002;
		internal const int SWP_NOSENDCHANGING	= 0x0400;

		/// <summary>
		/// HBMMENU_ values identify system-drawn menu bitmaps for MENUITEMINFO.hbmpItem.
		/// </summary>
		internal const int HBMMENU_POPUP_CLOSE			= 8;
		internal const int HBMMENU_POPUP_RESTORE		= 9;
		internal const int HBMMENU_POPUP_MAXIMIZE		= 10;
		internal const int HBMMENU_POPUP_MINIMIZE		= 11;
		/// <summary>
		/// SC_ values travel in the wparam of WM_SYSCOMMAND, as CloseForm does with SC_CLOSE.
		/// </summary>
		internal const int SC_MINIMIZE					= 0xF020;
		internal const int SC_MAXIMIZE					= 0xF030;
		internal const int SC_NEXTWINDOW				= 0xF040;
		internal const int SC_CLOSE						= 0xF060;
		internal const int SC_RESTORE					= 0xF120;
		internal const int VK_TAB						= 0x09;
		internal const int VK_SHIFT						= 0x0010;
		internal const int VK_CONTROL					= 0x0011;
		internal const int VK_MENU						= 0x0012;
		internal const int VK_ESCAPE					= 0x001B;
		internal const int VK_ENTER						= 0x000D;
		internal const int VK_LEFT						= 0x0025;
		internal const int VK_UP						= 0x0026;
		internal const int VK_RIGHT						= 0x0027;
		internal const int VK_DOWN						= 0x0028;
		/// <summary>
		/// Ready-made IntPtr values of 1 and 0 for message parameters and results that Win32 treats
		/// as booleans.
		/// </summary>
		internal static readonly IntPtr TRUE = new IntPtr(1);
		internal static readonly IntPtr FALSE = new IntPtr(0);

		/// <summary>
		/// The hook callback signature; the delegate passed to SetWindowsHookExApi must stay
		/// referenced for as long as the hook is installed, because native code holds only a
		/// function pointer and a collected delegate would leave it dangling.
		/// </summary>
		internal delegate int HookProc(int ncode, IntPtr wparam, IntPtr lparam);

		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern int CallNextHookEx(IntPtr hook, int nCode,
			IntPtr wparam, IntPtr lparam); 
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool DestroyMenu(IntPtr menu);
 		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern IntPtr GetMenu(IntPtr hwnd);
 		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern int GetMenuItemCount(IntPtr hMenu);
		/// <summary>
		/// With no CharSet the runtime default is Ansi, so this binds the ANSI entry point and any
		/// string in dwTypeData is single-byte.
		/// </summary>
		[DllImport("user32")]
		private static extern bool GetMenuItemInfo(IntPtr hMenu, uint uItem, bool byPosition, ref MENUITEMINFO mii); 
		/// <summary>
		/// Also Ansi: nMaxCount counts bytes of the buffer at lpString, and uFlag picks
		/// MF_BYCOMMAND or MF_BYPOSITION addressing.
		/// </summary>
		[DllImport("user32")]
		private static extern int GetMenuString(IntPtr hMenu, uint uIDItem, IntPtr lpString, int nMaxCount, int uFlag);
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern IntPtr GetParent(IntPtr hwnd);
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern uint MapVirtualKey(uint code, uint mapType);
		/// <summary>
		/// Declared void, so whether the post succeeded is not reported.
		/// </summary>
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern void PostMessage(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam); 
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool RedrawWindow(IntPtr hWnd, IntPtr rectUpdate, IntPtr hrgnUpdate, uint flags);
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam);
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool SetMenu(IntPtr hwnd, IntPtr menu);
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern IntPtr SetWindowsHookEx(int id, HookProc hookProc, int hmod, int dwThreadId); 
		[DllImport("user32", CharSet=CharSet.Auto)]
		private static extern int SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter,
			int x, int y, int cx, int cy, int flags); 
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool ShowWindow(int hWnd, int nCmdShow);
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool UnhookWindowsHookEx(IntPtr hook);
		/// <summary>
		/// System.Drawing.Point is two sequential ints, so it marshals as a native POINT by value.
		/// </summary>
		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern IntPtr WindowFromPoint(Point point);

		#region CloseForm

		/// <summary>
		/// Closes a live form through the window's system command, so it takes the same
		/// WM_SYSCOMMAND path as the caption close button.
		/// </summary>
		internal static void CloseForm(Form form)
		{
			// Returns early instead of touching Handle, which would create a handle for a form
			// that has none, and skips forms being torn down.
			if (form == null || !form.IsHandleCreated || form.Disposing || form.IsDisposed)
				return;

			try
			{
				// Demand unmanaged code permission; if it is not granted the form
				// is closed through the managed Close method instead.
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				// Demand walks the whole call stack; if any caller lacks the permission it throws,
				// and the catch below closes the form through managed code instead.
				securityPermission.Demand();
			}
			catch
			{
				form.Close();
				return;
			}
			
			// SendMessage is synchronous, so the close has been processed, and possibly cancelled
			// by the form, when this returns.
			SendMessageApi( form.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr(NativeWindowMethods.SC_CLOSE), IntPtr.Zero);
		}
		#endregion //CloseForm

		#region ResetTreeTooltips

		// Forces the setting and resetting of the tree's TVS_NOTOOLTIPS
		// style bit to fix a problem that was occuring with the scrollbar tooltips.
		//
		// The try catch guards against errors in partially trusted environments.
		internal static void ResetTreeTooltips(TreeView tree)
		{
			// A tree with no handle has no native style to change, so nothing is done.
			if ( tree == null || !tree.IsHandleCreated )
				return;

			try
			{
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				// Assert stops the permission walk at this frame so partially trusted callers can
				// still reach the native calls; if the assembly itself lacks the permission, the
				// Assert throws and the empty catch ignores it.
				securityPermission.Assert();
				ResetTreeToolTipsAPI(tree);
			}
			catch
			{
			}

		}

		/// <summary>
		/// Sets TVS_NOTOOLTIPS and then writes back the original style, leaving the style word as
		/// it was while making the control see two style changes; with a style of 0x0 it writes
		/// 0x80, then 0x0.
		/// </summary>
		private static void ResetTreeToolTipsAPI(TreeView tree)
		{
			IntPtr hwnd = tree.Handle;

			// Reads the current style word so only the tooltip bit is touched and every other
			// style bit is preserved in both writes.
			int currStyle = GetWindowLong(hwnd, GWL_STYLE);

			// if the bit is already set then just return
			if ((currStyle & TVS_NOTOOLTIPS) != 0)
				return;

			// turn the bit on
			SetWindowLong(hwnd, GWL_STYLE, currStyle | TVS_NOTOOLTIPS);

			// turn it off to restore it
			SetWindowLong(hwnd, GWL_STYLE, currStyle & ~TVS_NOTOOLTIPS);
		}
		#endregion ResetTreeTooltips

		internal static int CallNextHookExApi(IntPtr hook, int nCode, IntPtr wparam, IntPtr lparam)
		{
			// Pass the hook handle received at installation; its return value is what the hook
			// procedure should return.
			return CallNextHookEx( hook, nCode, wparam, lparam );
		}


		internal static bool DestroyMenuApi( IntPtr menu )
		{
			return DestroyMenu( menu );
		}

		internal static IntPtr GetMenuApi( IntPtr hwnd )
		{
			return GetMenu( hwnd );
		}

		internal static int GetMenuItemCountApi( IntPtr hMenu )
		{
			return GetMenuItemCount( hMenu );
		}
		
		internal static bool GetMenuItemInfoApi( IntPtr hMenu, uint uItem, bool byPosition, ref MENUITEMINFO mii )
		{
			return GetMenuItemInfo( hMenu, uItem, byPosition, ref mii );
		}

		internal static int GetMenuStringApi(IntPtr hMenu,	uint uIDItem, IntPtr lpString, int nMaxCount, int uFlag)
		{
			return GetMenuString(hMenu,	uIDItem, lpString, nMaxCount, uFlag);
		}

		internal static IntPtr GetParentApi(IntPtr hwnd)
		{
			return GetParent( hwnd );
		}

		internal static IntPtr GetSystemMenuApi(IntPtr hWnd, bool revert)
		{
			return GetSystemMenu( hWnd, revert );
		}

		/// <summary>
		/// Map type 2 translates a virtual key to its unshifted character, so the virtual key for
		/// 'A' yields 'A'.
		/// </summary>
		internal static char MapVirtualKeyApi(char vkey)
		{
			try
			{
				// The char argument widens to uint, and casting the result back to char keeps only
				// its low 16 bits.
				return (char)MapVirtualKey(vkey, 2);
			}
			catch
			{
				// Where user32 lacks the call (Mono), the letter and digit keys, whose virtual key
				// codes are their characters, map to themselves and the other keys to none.
				if ( ( vkey >= 'A' && vkey <= 'Z' ) || ( vkey >= '0' && vkey <= '9' ) )
					return vkey;
				// Zero means the key has no character mapping.
				return (char)0;
			}
		}

		internal static void PostMessageApi(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
		{
			// Queues the message and returns at once, unlike SendMessageApi, which waits for the
			// window to handle it.
			PostMessage(hWnd, msg, wparam, lparam);
		}

		internal static bool RedrawWindowApi(IntPtr hWnd, IntPtr rectUpdate, IntPtr hrgnUpdate, uint flags)
		{
			// Pass IntPtr.Zero for both rectUpdate and hrgnUpdate to act on the whole window, with
			// RDW_ flags choosing what is invalidated, erased or painted now.
			return RedrawWindow(hWnd, rectUpdate, hrgnUpdate, flags);
		}

		internal static int SendMessageApi(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
		{
			// The int result is whatever the window procedure returned for this message.
			return SendMessage(hWnd,msg,wparam, lparam );
		}

		internal static bool SetMenuApi(IntPtr hwnd, IntPtr menu)
		{
			return SetMenu(hwnd, menu);
		}

		internal static IntPtr SetWindowsHookExApi(int id, HookProc hookProc, int hmod, int dwThreadId)
		{
			// Returns the hook handle, which UnhookWindowsHookExApi and CallNextHookExApi need;
			// hmod and dwThreadId pick the module and thread the hook applies to.
			return SetWindowsHookEx( id,  hookProc,  hmod,  dwThreadId);
		}

		internal static bool SetWindowPosApi(int hWnd, int hWndInsertAfter,int x, int y, int cx, int cy, int flags)
		{
			// flags combine SWP_ values; SWP_NOSIZE or SWP_NOMOVE makes SetWindowPos ignore cx, cy
			// or x, y.
			return SetWindowPos( hWnd,  hWndInsertAfter, x,  y,  cx,  cy,  flags);
		}

		internal static bool ShowWindowApi(int hWnd, int nCmdShow)
		{
			// nCmdShow takes SW_SHOWNA or SW_SHOWNOACTIVATE to show a window without activating
			// it.
			return ShowWindow(hWnd,  nCmdShow);
		}

		internal static bool UnhookWindowsHookExApi(IntPtr hook)
		{
			// Returns false if the handle was not an installed hook.
			return UnhookWindowsHookEx(hook);
		}

		internal static IntPtr WindowFromPointApi(Point point)
		{
			// The point is in screen coordinates; the result is the window under it, or
			// IntPtr.Zero if there is none.
			return WindowFromPoint( point );
		}

	}
}
