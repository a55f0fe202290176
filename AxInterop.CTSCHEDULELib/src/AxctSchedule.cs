/*
 * Wraps the schedule control in an AxHost so a Windows Forms form can host it and reach its
 * properties through typed .NET members. The constructor creates and adds the hosted control, then
 * calls AttachInterfaces and then CreateSink. Every property forwards to the ocx interface field.
 * Enabled and BackColor also write the AxHost base value, and read it back whenever ocx is null or
 * PropsValid is false. Every other property throws InvalidActiveXStateException when ocx is null.
 * Color and font properties convert between .NET types and OLE types on each call; the properties
 * keep no copy of their own.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace AxCTSCHEDULELib
{
	[DefaultEvent("CtrlError")]
	[DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{e5547788-da26-4a69-bbd3-b0af198e86e8}")]
	public partial class AxctSchedule : AxHost
	{
		/// <summary>
		/// The interface that every property goes through. Each getter and setter checks it for
		/// null before making its call.
		/// </summary>
		private CTSCHEDULELib._DctSchedule ocx = null;

		private AxctScheduleEventMulticaster eventMulticaster = null;
		/// <summary>
		/// ConnectionPointCookie is the AxHost type that records a sink's connection to a control's
		/// event source, and it offers Disconnect to end that connection.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;
		/// <summary>
		/// One delegate field per event of the control. The _DctScheduleEvents_ types carry
		/// event-specific arguments, while click, double-click and notify use plain EventHandler.
		/// </summary>
		private _DctScheduleEvents_PreLoadEventHandler preLoadHandler;
		private _DctScheduleEvents_SetTipsEventHandler setTipsHandler;
		private _DctScheduleEvents_DropItemEventHandler dropItemHandler;
		private _DctScheduleEvents_ValuePointEventHandler valuePointHandler;
		private EventHandler clickHandler;
		private EventHandler dblClickHandler;
		private _DctScheduleEvents_KeyDownEventHandler keyDownHandler;
		private _DctScheduleEvents_KeyPressEventHandler keyPressHandler;
		private _DctScheduleEvents_MouseUpEventHandler mouseUpHandler;
		private _DctScheduleEvents_MouseDownEventHandler mouseDownHandler;
		private _DctScheduleEvents_MouseMoveEventHandler mouseMoveHandler;
		private _DctScheduleEvents_KeyUpEventHandler keyUpHandler;
		private _DctScheduleEvents_CtrlErrorEventHandler ctrlErrorHandler;
		private _DctScheduleEvents_BarRightClickEventHandler barRightClickHandler;
		private _DctScheduleEvents_BarLeftClickEventHandler barLeftClickHandler;
		private _DctScheduleEvents_BarDblClickEventHandler barDblClickHandler;
		private _DctScheduleEvents_ItemSelectEventHandler itemSelectHandler;
		private _DctScheduleEvents_ListClickEventHandler listClickHandler;
		private _DctScheduleEvents_ListDblClickEventHandler listDblClickHandler;
		private _DctScheduleEvents_BarAddedEventHandler barAddedHandler;
		private _DctScheduleEvents_BarDeletedEventHandler barDeletedHandler;
		private _DctScheduleEvents_BarSelectEventHandler barSelectHandler;
		private _DctScheduleEvents_BarUnSelectEventHandler barUnSelectHandler;
		private _DctScheduleEvents_BarPreSelectEventHandler barPreSelectHandler;
		private _DctScheduleEvents_BarChangedEventHandler barChangedHandler;
		private _DctScheduleEvents_BarSizingEventHandler barSizingHandler;
		private _DctScheduleEvents_UndoChangedEventHandler undoChangedHandler;
		private _DctScheduleEvents_ScheduleOverEventHandler scheduleOverHandler;
		private _DctScheduleEvents_ScrollTrackEventHandler scrollTrackHandler;
		private _DctScheduleEvents_BarVertMoveEventHandler barVertMoveHandler;
		private _DctScheduleEvents_BarPreDropEventHandler barPreDropHandler;
		private _DctScheduleEvents_PrePrintEventHandler prePrintHandler;
		private EventHandler notifyHandler;
		private _DctScheduleEvents_ScheduleClickEventHandler scheduleClickHandler;
		private _DctScheduleEvents_CheckClickEventHandler checkClickHandler;
		private _DctScheduleEvents_ListSizeEventHandler listSizeHandler;

		/// <summary>
		/// The string given to the AxHost base constructor is the same CLSID as the ClsidAttribute
		/// on the class.
		/// </summary>
		public AxctSchedule() : base("e5547788-da26-4a69-bbd3-b0af198e86e8")
		{
			// Registers AboutBox so that AxHost.ShowAboutBox has a method to call.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
			// The hosted ctSchedule stand-in is the control; it is attached and its events sunk here,
			// where AxHost would have created it.
			control = new ctSchedule.ctScheduleControl { Dock = DockStyle.Fill };
			// Adding the child to Controls places it in this host's window tree, and with Dock set
			// to Fill it resizes along with the host.
			Controls.Add(control);
			// The calls run in a fixed order: the child control is created and added first, then
			// AttachInterfaces runs, then CreateSink.
			AttachInterfaces();
			CreateSink();
		}

		//Stock Methods and Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-514), Browsable(true)]
		public override bool Enabled 
		{
			get 
			{
				// Reads from ocx only when the interface exists and PropsValid reports the
				// properties as readable; otherwise it returns the base value, which the setter
				// keeps in step.
				if( ocx != null && PropsValid() )
					return ocx.Enabled;
				else
					return base.Enabled;
			}
			set 
			{
				// The base value is written first and unconditionally, so a value set while ocx is
				// null is still what the getter returns through its fallback.
				base.Enabled = value;
				// Unlike the getter, the setter checks only for null and does not consult
				// PropsValid.
				if( ocx != null )
					ocx.Enabled = value;
			}
		}

        /// <summary>
        /// ComAliasName records that the underlying property is an unsigned 32-bit OLE color, and
        /// the members convert it to and from Color.
        /// </summary>
        [DispId(-501), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
		public override Color BackColor 
		{
			get 
			{
				// GetColorFromOleColor turns the OLE value into a Color. For example, 0x000000FF,
				// with red in the low byte, comes back as red.
				if( ocx != null && PropsValid() )
					return GetColorFromOleColor( ocx.BackColor );
				else
					return base.BackColor;
			}
			set 
			{
				// As with Enabled, the base color is set even when ocx is null, so the getter's
				// fallback returns the last value assigned.
				base.BackColor = value;
				// GetOleColorFromColor is the reverse conversion. Color.Blue becomes 0x00FF0000,
				// because blue sits in the third byte of an OLE color.
				if( ocx != null )
					ocx.BackColor = GetOleColorFromColor( value );
			}
		}

		//Control Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-515)]
        [ComAliasName("System.Int32")]
		public virtual int hWnd 
		{
			get
			{
				// Throws instead of falling back, unlike Enabled and BackColor. The exception
				// names the property and whether a get or a set failed. Every control property
				// below repeats this same check in both accessors.
				if( ocx == null )
					throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertyGet);
				// The handle arrives as a 32-bit int, as the ComAliasName on the property states.
				return ocx.hWnd;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertySet);
				ocx.hWnd= value;
			}
		}

		/// <summary>
		/// These control properties are marked Hidden, so the designer writes none of them into
		/// generated code and values assigned to them are not persisted by it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        [ComAliasName("System.UInt32")]
		public virtual Color ListBarColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBarColor", ActiveXInvokeKind.PropertyGet);
				// Uses the same OLE color conversion as BackColor, but with no base fallback: a
				// null ocx throws here.
				return GetColorFromOleColor( ocx.ListBarColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBarColor", ActiveXInvokeKind.PropertySet);
				ocx.ListBarColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
		public virtual short ListBarWidth 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBarWidth", ActiveXInvokeKind.PropertyGet);
				// ListBarWidth is a 16-bit short, so its type alone limits callers to -32768
				// through 32767. This wrapper adds no further range check before passing the value
				// on.
				return ocx.ListBarWidth;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBarWidth", ActiveXInvokeKind.PropertySet);
				ocx.ListBarWidth = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
		public virtual bool LockListBar 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("LockListBar", ActiveXInvokeKind.PropertyGet);
				return ocx.LockListBar;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("LockListBar", ActiveXInvokeKind.PropertySet);
				ocx.LockListBar = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
		public virtual short ListWidth 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListWidth", ActiveXInvokeKind.PropertyGet);
				return ocx.ListWidth;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListWidth", ActiveXInvokeKind.PropertySet);
				ocx.ListWidth = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
        [ComAliasName("System.UInt32")]
		public virtual Color BorderColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.BorderColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertySet);
				ocx.BorderColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
		public virtual CTSCHEDULELib.enumBorder BorderType 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("BorderType", ActiveXInvokeKind.PropertyGet);
				// enumBorder comes from the type library and is returned as is. BorderType,
				// TitleBorder, RulerBorder and ListBorder all share this enum type.
				return ocx.BorderType;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("BorderType", ActiveXInvokeKind.PropertySet);
				ocx.BorderType = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
		public virtual short TitleHeight 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleHeight", ActiveXInvokeKind.PropertyGet);
				// TitleHeight is another short passed straight through, with no conversion and no
				// check beyond the null test.
				return ocx.TitleHeight;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleHeight", ActiveXInvokeKind.PropertySet);
				ocx.TitleHeight = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        [ComAliasName("System.UInt32")]
		public virtual Color TitleBackColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleBackColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.TitleBackColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleBackColor", ActiveXInvokeKind.PropertySet);
				ocx.TitleBackColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9)]
        [ComAliasName("System.UInt32")]
		public virtual Color TitleForeColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleForeColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.TitleForeColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleForeColor", ActiveXInvokeKind.PropertySet);
				ocx.TitleForeColor = GetOleColorFromColor( value );
			}
		}

		/// <summary>
		/// ComAliasName marks the underlying property as an OLE StdFont. The getter and setter
		/// convert to and from System.Drawing.Font on every call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10)]
        [ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font TitleFont 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleFont", ActiveXInvokeKind.PropertyGet);
				// The conversion runs on every read, so each access to TitleFont makes a call to
				// ocx and then to GetFontFromIFont.
				return GetFontFromIFont( ocx.TitleFont );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleFont", ActiveXInvokeKind.PropertySet);
				// GetIFontFromFont returns an object, and the cast requires it to be a
				// stdole.StdFont; a result of any other type would throw InvalidCastException.
				ocx.TitleFont = (stdole.StdFont) GetIFontFromFont( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(11)]
		public virtual CTSCHEDULELib.enumBorder TitleBorder 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleBorder", ActiveXInvokeKind.PropertyGet);
				return ocx.TitleBorder;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleBorder", ActiveXInvokeKind.PropertySet);
				ocx.TitleBorder = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
        [ComAliasName("System.UInt32")]
		public virtual Color RulerBackColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerBackColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.RulerBackColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerBackColor", ActiveXInvokeKind.PropertySet);
				ocx.RulerBackColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(13)]
		public virtual CTSCHEDULELib.enumAlign TitleAlign 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleAlign", ActiveXInvokeKind.PropertyGet);
				// TitleAlign uses enumAlign, an enum separate from the border properties, and its
				// value crosses to ocx unchanged.
				return ocx.TitleAlign;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleAlign", ActiveXInvokeKind.PropertySet);
				ocx.TitleAlign = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(14)]
		public virtual CTSCHEDULELib.enumBorder RulerBorder 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerBorder", ActiveXInvokeKind.PropertyGet);
				return ocx.RulerBorder;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerBorder", ActiveXInvokeKind.PropertySet);
				ocx.RulerBorder = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(15)]
        [ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font ListFont 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListFont", ActiveXInvokeKind.PropertyGet);
				return GetFontFromIFont( ocx.ListFont );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListFont", ActiveXInvokeKind.PropertySet);
				// Applies the same font conversion and StdFont cast as TitleFont, here to the list
				// font.
				ocx.ListFont = (stdole.StdFont) GetIFontFromFont( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(16)]
		public virtual short HeightOffset 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("HeightOffset", ActiveXInvokeKind.PropertyGet);
				return ocx.HeightOffset;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("HeightOffset", ActiveXInvokeKind.PropertySet);
				ocx.HeightOffset = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(17)]
        [ComAliasName("System.UInt32")]
		public virtual Color ListBackColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBackColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.ListBackColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBackColor", ActiveXInvokeKind.PropertySet);
				ocx.ListBackColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(18)]
        [ComAliasName("System.UInt32")]
		public virtual Color ListForeColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListForeColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.ListForeColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListForeColor", ActiveXInvokeKind.PropertySet);
				ocx.ListForeColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(19)]
		public virtual CTSCHEDULELib.enumBorder ListBorder 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBorder", ActiveXInvokeKind.PropertyGet);
				return ocx.ListBorder;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("ListBorder", ActiveXInvokeKind.PropertySet);
				ocx.ListBorder = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(20)]
		public virtual short Selected 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("Selected", ActiveXInvokeKind.PropertyGet);
				// Selected is a short returned exactly as ocx reports it; the wrapper adds no
				// interpretation.
				return ocx.Selected;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("Selected", ActiveXInvokeKind.PropertySet);
				ocx.Selected = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(21)]
        [ComAliasName("System.UInt32")]
		public virtual Color SelectBackColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("SelectBackColor", ActiveXInvokeKind.PropertyGet);
				// SelectBackColor and SelectForeColor convert separately, so each read or write is
				// one conversion and one call to ocx.
				return GetColorFromOleColor( ocx.SelectBackColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("SelectBackColor", ActiveXInvokeKind.PropertySet);
				ocx.SelectBackColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(22)]
        [ComAliasName("System.UInt32")]
		public virtual Color SelectForeColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("SelectForeColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.SelectForeColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("SelectForeColor", ActiveXInvokeKind.PropertySet);
				ocx.SelectForeColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(23)]
		public virtual short TitleXOffset 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleXOffset", ActiveXInvokeKind.PropertyGet);
				// TitleXOffset and TitleYOffset are plain shorts, each read and written through
				// its own accessor.
				return ocx.TitleXOffset;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleXOffset", ActiveXInvokeKind.PropertySet);
				ocx.TitleXOffset = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(24)]
		public virtual short TitleYOffset 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleYOffset", ActiveXInvokeKind.PropertyGet);
				return ocx.TitleYOffset;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TitleYOffset", ActiveXInvokeKind.PropertySet);
				ocx.TitleYOffset = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(25)]
		public virtual CTSCHEDULELib.enumTimeType TimeType 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeType", ActiveXInvokeKind.PropertyGet);
				// enumTimeType is another type-library enum, passed through without conversion.
				return ocx.TimeType;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeType", ActiveXInvokeKind.PropertySet);
				ocx.TimeType = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(26)]
		public virtual bool RulerSplit 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerSplit", ActiveXInvokeKind.PropertyGet);
				return ocx.RulerSplit;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerSplit", ActiveXInvokeKind.PropertySet);
				ocx.RulerSplit = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(27)]
        [ComAliasName("System.UInt32")]
		public virtual Color RulerForeColor 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerForeColor", ActiveXInvokeKind.PropertyGet);
				return GetColorFromOleColor( ocx.RulerForeColor );
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("RulerForeColor", ActiveXInvokeKind.PropertySet);
				ocx.RulerForeColor = GetOleColorFromColor( value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(28)]
		public virtual short TimeDistance 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeDistance", ActiveXInvokeKind.PropertyGet);
				// TimeDistance is a short passed through unchanged; the wrapper applies no unit
				// conversion.
				return ocx.TimeDistance;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeDistance", ActiveXInvokeKind.PropertySet);
				ocx.TimeDistance = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(29)]
		public virtual int TimeStart 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeStart", ActiveXInvokeKind.PropertyGet);
				// TimeStart is a 32-bit int. This wrapper does no range check and no ordering
				// check against TimeEnd, so any pair of values reaches ocx.
				return ocx.TimeStart;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeStart", ActiveXInvokeKind.PropertySet);
				ocx.TimeStart = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(30)]
		public virtual int TimeEnd 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeEnd", ActiveXInvokeKind.PropertyGet);
				return ocx.TimeEnd;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("TimeEnd", ActiveXInvokeKind.PropertySet);
				// TimeStart and TimeEnd are written by separate setters, so setting both takes two
				// calls to ocx, made in whatever order the caller uses.
				ocx.TimeEnd = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(31)]
		public virtual int DateStart 
		{
			get
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("DateStart", ActiveXInvokeKind.PropertyGet);
				// DateStart is a plain int read straight from ocx; the wrapper applies no date
				// conversion.
				return ocx.DateStart;
			}
			set
			{
				if( ocx == null )
					throw new InvalidActiveXStateException("DateStart", ActiveXInvokeKind.PropertySet);
				// As in every setter here, the value is written only after the null check, so a
				// failed check throws before ocx is touched.
				ocx.DateStart = value;
			}
		}
	}
}
