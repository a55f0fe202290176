/*
 * Exposes a block of the wrapped scheduling control's properties as .NET properties on the
 * AxHost-derived wrapper, and each one forwards its read or write to the interface held in the ocx
 * field. Every getter and setter first checks that ocx is not null. If it is null, the accessor
 * throws AxHost.InvalidActiveXStateException with the property name and the kind of access, and
 * nothing is forwarded. Most values pass through unchanged. Color, font and picture properties are
 * converted between System.Drawing types and their OLE forms with AxHost helper methods, in both
 * directions. Every property is hidden from designer code serialization, so the form designer
 * writes no assignment for them into generated code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace AxCTSCHEDULELib
{
    public partial class AxctSchedule : AxHost
    {
        /// <summary>
        /// DateOffset is a 16-bit signed value, so it is limited to -32768 through 32767, and the
        /// wrapper adds no range check of its own: any value in that range reaches the control as
        /// given. DispId 70 starts a run of consecutive dispatch ids, one per property, that ends
        /// at 107 on CheckXOffset with no gaps or duplicates.
        /// </summary>
        [DispId(70)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short DateOffset
        {
            // The explicit null test comes before any member access on ocx. A read with no
            // attached control therefore fails with a descriptive ActiveX state exception rather
            // than a NullReferenceException.
            get
            {
                if (this.ocx == null)
                {
                    // The property name is passed as a string literal, not with nameof. Renaming
                    // DateOffset leaves this exception reporting the old name unless the literal
                    // is edited as well. PropertyGet marks the failure as a read.
                    throw new AxHost.InvalidActiveXStateException("DateOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DateOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    // PropertySet lets a caller tell a failed write from a failed read of the same
                    // property. The wrapper has no backing field, so an assignment that throws
                    // here is not kept anywhere and has no effect.
                    throw new AxHost.InvalidActiveXStateException("DateOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DateOffset = value;
            }
        }

        /// <summary>
        /// UndoType uses the same guarded pass-through as DateOffset: a short read from or written
        /// to ocx with no conversion, no validation and no caching in the wrapper.
        /// </summary>
        [DispId(71)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short UndoType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UndoType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Each read asks the control again, because the wrapper stores no copy. Whatever
                // the control currently holds is what comes back, including a value the control
                // changed on its own.
                return this.ocx.UndoType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UndoType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UndoType = value;
            }
        }

        /// <summary>
        /// ComAliasName records that the underlying COM value is an unsigned 32-bit OLE color,
        /// while callers see System.Drawing.Color. Both accessors translate between the two on
        /// every call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        [DispId(72)]
        public virtual System.Drawing.Color WeekendColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WeekendColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The OLE value keeps red in the low byte, then green, then blue. For example,
                // 0x0000FF00 becomes a Color with red 0, green 255 and blue 0 after
                // GetColorFromOleColor.
                return AxHost.GetColorFromOleColor(this.ocx.WeekendColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WeekendColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor packs the channels the other way, so Color.FromArgb(255, 0,
                // 0) is sent as 0x000000FF. The packed value has no alpha byte, so a translucent
                // color cannot be passed on with its transparency. The conversion runs only after
                // the null check has passed.
                this.ocx.WeekendColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// VertReposition is a plain bool forwarded unchanged. Unlike the color, font and picture
        /// properties, it needs no AxHost helper, and the interop interface on ocx handles the
        /// boolean marshalling.
        /// </summary>
        [DispId(73)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool VertReposition
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VertReposition", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VertReposition;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VertReposition", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The setter does not compare the new value with the current one first, so
                // assigning the value already held still calls into the control.
                this.ocx.VertReposition = value;
            }
        }

        /// <summary>
        /// Like every accessor in this file, AdjustOnMove is virtual. A derived wrapper that
        /// overrides it replaces the null check too. An override that touches ocx directly must
        /// repeat the check to keep the same exception behaviour.
        /// </summary>
        [DispId(74)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AdjustOnMove
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AdjustOnMove", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdjustOnMove;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AdjustOnMove", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // This setter raises no event of its own after the assignment, so code that needs
                // to react to the change cannot rely on the wrapper to announce it.
                this.ocx.AdjustOnMove = value;
            }
        }

        /// <summary>
        /// ListIndex is a short forwarded as is. The wrapper does not check the index against any
        /// count it knows of, such as CBarCount or ImageListCount, so any range rules are left to
        /// the control.
        /// </summary>
        [DispId(75)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ListIndex
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ListIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ListIndex;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ListIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ListIndex = value;
            }
        }

        /// <summary>
        /// CBarCount can be written as well as read here. The wrapper forwards whatever short is
        /// assigned, including zero or a negative number, without relating it to any other property
        /// in this file.
        /// </summary>
        [DispId(76)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CBarCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CBarCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CBarCount;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CBarCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CBarCount = value;
            }
        }

        /// <summary>
        /// ComAliasName records stdole.StdFont as the COM type behind this System.Drawing.Font
        /// property. The accessors convert through the AxHost IFont helpers instead of passing the
        /// object through.
        /// </summary>
        [DispId(77)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdFont")]
        public virtual System.Drawing.Font ItemHeaderFont
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ItemHeaderFont", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // System.Drawing.Font has no setters, so the Font returned here cannot be adjusted
                // in place. To change the header font, build a new Font and assign it to this
                // property.
                return AxHost.GetFontFromIFont(this.ocx.ItemHeaderFont);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ItemHeaderFont", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIFontFromFont yields an OLE font object, and the explicit cast requires it to
                // expose stdole.StdFont. If it does not, the cast throws InvalidCastException
                // before the control's property is assigned, leaving the previous font in place.
                this.ocx.ItemHeaderFont = (stdole.StdFont)AxHost.GetIFontFromFont(value);
            }
        }

        /// <summary>
        /// ItemHeaderColor uses the same OLE color translation as WeekendColor in both directions,
        /// including the loss of the alpha channel on write.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DispId(78)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color ItemHeaderColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ItemHeaderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.ItemHeaderColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ItemHeaderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ItemHeaderColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// ListIndent is another unconverted short. Its value goes straight to the control, and the
        /// wrapper neither clamps it nor relates it to ItemHeaderFont or ListIndex.
        /// </summary>
        [DispId(79)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ListIndent
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ListIndent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ListIndent;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ListIndent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ListIndent = value;
            }
        }

        /// <summary>
        /// RulerDays is a bool and RulerDaySize below is a short. They are independent members of
        /// the wrapper, and setting one here never changes the other on the .NET side.
        /// </summary>
        [DispId(80)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool RulerDays
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RulerDays", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RulerDays;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RulerDays", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerDays = value;
            }
        }

        /// <summary>
        /// A failure inside the control during this forwarded call leaves the accessor without
        /// handling, because there is no try/catch. Whatever exception the interop call raises
        /// reaches the caller unchanged.
        /// </summary>
        [DispId(81)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short RulerDaySize
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RulerDaySize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RulerDaySize;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RulerDaySize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerDaySize = value;
            }
        }

        /// <summary>
        /// Weekends is a short, while WeekendDates is a bool and WeekendColor is a Color. Each
        /// forwards to its own member of the control, and no wrapper code keeps them consistent
        /// with one another.
        /// </summary>
        [DispId(82)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short Weekends
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Weekends", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Weekends;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Weekends", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Weekends = value;
            }
        }

        /// <summary>
        /// TextIntoView follows the plain bool pattern. The getter and setter each run their own
        /// null check, so a write does not depend on an earlier successful read.
        /// </summary>
        [DispId(83)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TextIntoView
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TextIntoView", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TextIntoView;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TextIntoView", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TextIntoView = value;
            }
        }

        /// <summary>
        /// DatesInBars is forwarded unchanged. The order of the attributes differs from some
        /// neighbouring properties, but attribute order has no effect on their meaning.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(84)]
        public virtual bool DatesInBars
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DatesInBars", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DatesInBars;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DatesInBars", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DatesInBars = value;
            }
        }

        /// <summary>
        /// ImageListCount is writable through the wrapper like any other short here. The wrapper
        /// does not connect the number to the image properties further down, such as CheckPicUp.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(85)]
        public virtual short ImageListCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageListCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageListCount;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageListCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageListCount = value;
            }
        }

        /// <summary>
        /// PageXOffset and PageYOffset are separate short pass-throughs with consecutive dispatch
        /// ids 86 and 87. Each must be set on its own, and neither setter touches the other.
        /// </summary>
        [DispId(86)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short PageXOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageXOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PageXOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageXOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PageXOffset = value;
            }
        }

        [DispId(87)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short PageYOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageYOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PageYOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageYOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PageYOffset = value;
            }
        }

        /// <summary>
        /// BarDateTextColor converts through the same pair of OLE color helpers as the other Color
        /// properties in this file, so the byte order described for WeekendColor applies here too.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        [DispId(88)]
        public virtual System.Drawing.Color BarDateTextColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BarDateTextColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.BarDateTextColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BarDateTextColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BarDateTextColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// BarTextWrap is forwarded as a bool with no conversion and no side effects in the wrapper
        /// beyond the null check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(89)]
        public virtual bool BarTextWrap
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BarTextWrap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BarTextWrap;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BarTextWrap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BarTextWrap = value;
            }
        }

        /// <summary>
        /// PrintWeekendColor and PrintColorBars below are plain bool pass-throughs. The wrapper
        /// does not read WeekendColor or any bar color when either one is set.
        /// </summary>
        [DispId(90)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintWeekendColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintWeekendColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintWeekendColor;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintWeekendColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintWeekendColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(91)]
        public virtual bool PrintColorBars
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintColorBars", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintColorBars;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintColorBars", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintColorBars = value;
            }
        }

        /// <summary>
        /// WeekendDates is forwarded unchanged, so its value and Weekends are kept only by the
        /// control, not by this wrapper.
        /// </summary>
        [DispId(92)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool WeekendDates
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WeekendDates", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.WeekendDates;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WeekendDates", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.WeekendDates = value;
            }
        }

        /// <summary>
        /// MaskBitmap is a bool pass-through, and MaskColor below is the matching Color property.
        /// The wrapper sets each on its own and never changes one when the other is assigned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(93)]
        public virtual bool MaskBitmap
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaskBitmap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaskBitmap;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaskBitmap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaskBitmap = value;
            }
        }

        /// <summary>
        /// When a system color such as SystemColors.Window is assigned, GetOleColorFromColor
        /// encodes it as an OLE system color reference rather than its current RGB value. Reading
        /// it back then goes through the same translation in reverse.
        /// </summary>
        [DispId(94)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color MaskColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaskColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.MaskColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaskColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaskColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// PicAlign carries the interop enum type unchanged. C# allows any integer of the
        /// underlying type to be cast to the enum, and the wrapper forwards such undefined values
        /// without an Enum.IsDefined check.
        /// </summary>
        [DispId(95)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumAlign PicAlign
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicAlign", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PicAlign;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicAlign", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PicAlign = value;
            }
        }

        /// <summary>
        /// SmallIcons is a bool forwarded as is, and the wrapper applies no conversion and keeps no
        /// cached copy.
        /// </summary>
        [DispId(96)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SmallIcons
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SmallIcons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SmallIcons;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SmallIcons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SmallIcons = value;
            }
        }

        /// <summary>
        /// PicXOffset, PicYOffset and PicMaxWidth are three independent short pass-throughs with
        /// dispatch ids 97 to 99. Each is limited only by the 16-bit signed range of short.
        /// </summary>
        [DispId(97)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short PicXOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicXOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PicXOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicXOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PicXOffset = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(98)]
        public virtual short PicYOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicYOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PicYOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicYOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PicYOffset = value;
            }
        }

        [DispId(99)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short PicMaxWidth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicMaxWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PicMaxWidth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PicMaxWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PicMaxWidth = value;
            }
        }

        /// <summary>
        /// ConflictOffset is forwarded unchanged, and both accessors throw the state exception
        /// under its own name when no control is attached.
        /// </summary>
        [DispId(100)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short ConflictOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConflictOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConflictOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConflictOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConflictOffset = value;
            }
        }

        /// <summary>
        /// ControlPointer is the only int-typed property in this file. Its values may range over
        /// the full 32-bit signed range, and they are passed to and from the control without
        /// conversion.
        /// </summary>
        [DispId(101)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ControlPointer
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ControlPointer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ControlPointer;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ControlPointer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ControlPointer = value;
            }
        }

        /// <summary>
        /// TitlePosition uses the interop enum directly, like PicAlign. Any value, defined or not,
        /// is handed to the control exactly as assigned.
        /// </summary>
        [DispId(102)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumPosition TitlePosition
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TitlePosition", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TitlePosition;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TitlePosition", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TitlePosition = value;
            }
        }

        /// <summary>
        /// FillList is a bool pass-through, and its getter reads the control's current value on
        /// each call.
        /// </summary>
        [DispId(103)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FillList
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FillList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FillList;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FillList", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FillList = value;
            }
        }

        /// <summary>
        /// ComAliasName records stdole.StdPicture as the COM type behind this System.Drawing.Image
        /// property. CheckPicDown, CheckPicUp and CheckPicDisabled all share the same picture
        /// conversion in both directions.
        /// </summary>
        [DispId(104)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image CheckPicDown
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicDown", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture turns the control's picture object into a
                // System.Drawing.Image on each read, so callers work with an Image rather than the
                // COM picture.
                return AxHost.GetPictureFromIPicture(this.ocx.CheckPicDown);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicDown", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIPictureFromPicture yields an OLE picture object, and the explicit cast
                // requires it to expose stdole.StdPicture. If it does not, InvalidCastException is
                // thrown before the control's property is changed.
                this.ocx.CheckPicDown = (stdole.StdPicture)AxHost.GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// CheckPicUp follows the same checked conversion as CheckPicDown, with its own name in the
        /// state exception so that a failure points to this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(105)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image CheckPicUp
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicUp", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetPictureFromIPicture(this.ocx.CheckPicUp);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicUp", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CheckPicUp = (stdole.StdPicture)AxHost.GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// CheckPicDisabled follows the same picture conversion, and assigning it leaves
        /// CheckPicDown and CheckPicUp as they were in the wrapper.
        /// </summary>
        [DispId(106)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image CheckPicDisabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicDisabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetPictureFromIPicture(this.ocx.CheckPicDisabled);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckPicDisabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CheckPicDisabled = (stdole.StdPicture)AxHost.GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// CheckXOffset closes the dispatch id run at 107. It is a short forwarded unchanged, and
        /// the wrapper does not relate it to PicXOffset or any picture property.
        /// </summary>
        [DispId(107)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CheckXOffset
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckXOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CheckXOffset;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CheckXOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CheckXOffset = value;
            }
        }
    }
}
