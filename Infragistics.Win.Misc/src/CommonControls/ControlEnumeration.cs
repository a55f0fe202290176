using System;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// Specifies the common control window classes.
	/// </summary>
	[Flags]
	public enum CommonControlClasses
	{
		/// <summary>
		/// Win95 classes: animate, header, hotkey, listview, progress, status, tab, tooltip, toolbar, trackbar, treeview and up-down classes. 
		/// </summary>
		Win95Classes = 0xFF,

		/// <summary>
		/// Listview class
		/// </summary>
		ListViewClasses = 0x01,

		/// <summary>
		/// Treeview class
		/// </summary>
		TreeViewClasses = 0x02,

		/// <summary>
		/// Bar class
		/// </summary>
		BarClasses = 0x04,

		/// <summary>
		/// Tab class
		/// </summary>
		TabClasses = 0x08,

		/// <summary>
		/// Updown class
		/// </summary>
		UpDownClass = 0x10,

		/// <summary>
		/// Progress class
		/// </summary>
		ProgressClass = 0x20,

		/// <summary>
		/// Hotkey class
		/// </summary>
		HotKeyClass = 0x40,

		/// <summary>
		/// Animate class
		/// </summary>
		AnimateClass = 0x80,

		/// <summary>
		/// Date and time picker classes. 
		/// </summary>
		DateClasses	= 0x100,

		/// <summary>
		/// Extended combo box class. 
		/// </summary>
		UserExClasses = 512,

		/// <summary>
		/// Rebar class. 
		/// </summary>
		CoolClasses = 1024,

		/// <summary>
		/// IP address class. 
		/// </summary>
		InternetClasses = 2048,

		/// <summary>
		/// Pager control class. 
		/// </summary>
		PageScrollClasses = 4096,

		/// <summary>
		/// Native font control class. 
		/// </summary>
		NativeFontControlClasses = 8192,

		/// <summary>
		/// Standard control classes such as button, edit, static, listbox, combobox and scrollbar.
		/// </summary>
		StandardClasses = 0x00004000,

		/// <summary>
		/// Link control class. Windows XP and Windows Server 2003: This value is not supported until Windows XP with SP2.
		/// </summary>
		LinkClass = 32768
	}

	/// <summary>
	/// Specifies the known animation types.
	/// </summary>
	public enum AnimationType
	{
		/// <summary>
		/// Animates the Find Folder pane of the Find window.
		/// </summary>
		FindFolder = 0x96,
		
		/// <summary>
		/// Animates the Find File pane of the Find window.
		/// </summary>
		FindFile = 0x97,
		
		/// <summary>
		/// Animates the Find Computer pane of the Find window.
		/// </summary>
		FindComputer = 0x98,
		
		/// <summary>
		/// Displays animation of a paper sheet being copied from one folder to another.
		/// </summary>
		FileCopy = 0xa1,
		
		/// <summary>
		/// Displays animation of a paper sheet being moved from one folder to another.
		/// </summary>
		FileMove = 0xa0,

		/// <summary>
		/// Displays animation of a paper sheet being moved to the Recycle Bin.
		/// </summary>
		FileDeleteToRecycle = 0xa2,

		/// <summary>
		/// Displays animation of the Recycle Bin being emptied.
		/// </summary>
		EmptyRecycleBin = 0xa3,

		/// <summary>
		/// Displays animation of a paper sheet being tossed in the trash.
		/// </summary>
		FileDelete = 0xa4,

		/// <summary>
		/// Animates a custom AVI clip.
		/// </summary>
		AviFile = 0x00
	}
}
