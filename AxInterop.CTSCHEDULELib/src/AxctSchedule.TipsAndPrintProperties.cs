/*
 * Makes another block of the hosted scheduling control's settings available as properties of the
 * AxctSchedule wrapper. These include image position, overlap and today-line drawing, tips, ruler
 * and value range, print text and fonts, and two gradient end colors. Every getter and setter
 * first checks that ocx is non-null and throws AxHost.InvalidActiveXStateException if it is not,
 * naming the property and whether a get or a set was attempted. Otherwise it forwards to the
 * member of the same name on ocx. Color and Font values are converted between their .NET and OLE
 * forms on the way through, while enums, numbers, strings and flags pass unchanged. This code
 * holds no state of its own beyond what ocx holds.
 */
namespace AxCTSCHEDULELib {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class AxctSchedule : AxHost {
        
        /// <summary>
        /// DispId 142 binds this property to the same dispatch member on the control's COM
        /// interface, so the number must not change independently of the control. The Hidden
        /// serialization setting, repeated on every property here, stops the Windows Forms designer
        /// from writing assignments for it into generated form code.
        /// </summary>
        [DispId(142)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumImagePosn ImagePosition {
            // The null check comes before any use of ocx. It turns what would be a
            // NullReferenceException into InvalidActiveXStateException, which carries the property
            // name and ActiveXInvokeKind.PropertyGet.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ImagePosition", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The enum value is returned exactly as ocx reports it, with no range check or
                // mapping on this side.
                return this.ocx.ImagePosition;
            }
            // The setter repeats the guard but tags the exception with PropertySet, so a caller
            // handling the exception can tell which direction of access failed.
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ImagePosition", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any enumImagePosn value is forwarded without validation, including an integer
                // cast to the enum that matches no named member.
                this.ocx.ImagePosition = value;
            }
        }
        
        [DispId(143)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool OverlapLines {
            // A plain bool pass-through; reading it does not touch OverlapColor or OverlapWidth.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapLines", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OverlapLines;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapLines", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Only this one member is set on ocx. The wrapper does not change OverlapColor or
                // OverlapWidth as a side effect.
                this.ocx.OverlapLines = value;
            }
        }
        
        /// <summary>
        /// ComAliasName records that the COM side types this value as an unsigned 32-bit OLE color.
        /// That is why both accessors below convert instead of passing a System.Drawing.Color
        /// straight through.
        /// </summary>
        [DispId(144)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual Color OverlapColor {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor applies the standard OLE-to-Color translation, with red in
                // the low byte. For example, an OLE value of 0x000000FF comes back as an opaque
                // color with red 255, green 0 and blue 0.
                return AxHost.GetColorFromOleColor(this.ocx.OverlapColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor packs the Color in OLE byte order, red lowest, so
                // Color.FromArgb(0, 128, 255) is sent as 0x00FF8000. The OLE form has no alpha
                // channel, so any transparency in the assigned Color is lost and cannot be read
                // back.
                this.ocx.OverlapColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Declared as short, so callers can only pass values from -32768 to 32767. Zero and
        /// negative widths are forwarded without any check here.
        /// </summary>
        [DispId(145)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short OverlapWidth {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OverlapWidth;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlapWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value reaches ocx unchanged; nothing here clamps it to a minimum or maximum.
                this.ocx.OverlapWidth = value;
            }
        }
        
        /// <summary>
        /// The attributes are listed in a different order from OverlapColor, which makes no
        /// difference. The conversion pattern below is the same.
        /// </summary>
        [DispId(146)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color BarSelectBorderColor {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BarSelectBorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A stored system-color reference, whose OLE form has the high bit set, comes back
                // through this conversion as the matching system Color rather than a fixed RGB
                // value.
                return AxHost.GetColorFromOleColor(this.ocx.BarSelectBorderColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BarSelectBorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A system color such as SystemColors.Window is sent as its system-color index
                // with the high bit set (0x80000005) rather than as RGB. This lets it keep
                // following the system setting.
                this.ocx.BarSelectBorderColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Independent of TodayLineColor, TodayLineWidth and TodayLineSize; the wrapper sets none
        /// of those alongside it.
        /// </summary>
        [DispId(147)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TodayLine {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLine", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TodayLine;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLine", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TodayLine = value;
            }
        }
        
        /// <summary>
        /// Uses the same Color-to-OLE conversion as the other color properties, so the alpha and
        /// system-color rules described above apply here too.
        /// </summary>
        [DispId(148)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual Color TodayLineColor {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.TodayLineColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TodayLineColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Despite the name, this is typed enumLineType and is set with an enum member rather than
        /// a count. TodayLineSize, DispId 168, is the separate short-valued member.
        /// </summary>
        [DispId(149)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumLineType TodayLineWidth {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returned unchanged; no mapping is made between this enum and the short held by
                // TodayLineSize.
                return this.ocx.TodayLineWidth;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TodayLineWidth = value;
            }
        }
        
        /// <summary>
        /// A bool forwarded directly. The wrapper does nothing extra when it changes, such as
        /// loading or refreshing data.
        /// </summary>
        [DispId(150)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UsePreLoad {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("UsePreLoad", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UsePreLoad;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("UsePreLoad", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UsePreLoad = value;
            }
        }
        
        /// <summary>
        /// The tips back and fore colors are converted and stored independently. Nothing here stops
        /// them from being set to the same value.
        /// </summary>
        [DispId(151)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color TipsBackColor {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.TipsBackColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Converted with GetOleColorFromColor before assignment. Setting Color.Transparent
                // sends the same RGB as opaque black-alpha data would, because alpha is dropped.
                this.ocx.TipsBackColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Converted the same way as TipsBackColor. The two colors are separate calls to ocx, so
        /// changing both takes two assignments.
        /// </summary>
        [DispId(152)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual Color TipsForeColor {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.TipsForeColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsForeColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// A short with no units or bounds applied on this side. Whatever ocx does with zero or
        /// negative values is outside the wrapper.
        /// </summary>
        [DispId(153)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TipsDelay {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsDelay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsDelay;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsDelay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsDelay = value;
            }
        }
        
        /// <summary>
        /// ComAliasName stdole.StdFont marks the COM type as an OLE font object. This is why the
        /// accessors convert with GetFontFromIFont and GetIFontFromFont rather than assigning
        /// directly.
        /// </summary>
        [DispId(154)]
        [ComAliasName("stdole.StdFont")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Font TipsFont {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsFont", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The Font returned is built from the OLE font that ocx holds at the time of the
                // read. Compare it with a previously assigned Font by value, not by reference,
                // because both directions go through a conversion.
                return GetFontFromIFont(this.ocx.TipsFont);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsFont", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIFontFromFont returns object. The explicit cast to stdole.StdFont is required
                // because the member on ocx is typed that way, and it throws InvalidCastException
                // if the result is some other type.
                this.ocx.TipsFont = ((stdole.StdFont)(GetIFontFromFont(value)));
            }
        }
        
        /// <summary>
        /// The enum is passed through unchanged in both directions, with no check that the value is
        /// a defined member.
        /// </summary>
        [DispId(155)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumTipsType TipsType {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsType = value;
            }
        }
        
        /// <summary>
        /// Like TipsType, this is forwarded as is; the wrapper does not reconcile it with
        /// TipsDistance.
        /// </summary>
        [DispId(156)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumTipsPosn TipsPosition {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsPosition", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsPosition;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsPosition", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsPosition = value;
            }
        }
        
        /// <summary>
        /// Shares the enumAlign type with PrintTitleAlign (DispId 174), so a value read from one
        /// can be assigned to the other without conversion.
        /// </summary>
        [DispId(157)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumAlign TipsTextAlign {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsTextAlign", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsTextAlign;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsTextAlign", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsTextAlign = value;
            }
        }
        
        /// <summary>
        /// The string goes to ocx as given. A null or empty value is not intercepted here.
        /// </summary>
        [DispId(158)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TipsText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsText = value;
            }
        }
        
        /// <summary>
        /// A short with no range check here. Negative values are forwarded just like positive ones.
        /// </summary>
        [DispId(159)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TipsDistance {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsDistance", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TipsDistance;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TipsDistance", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TipsDistance = value;
            }
        }
        
        /// <summary>
        /// A bool forwarded directly, with no related properties set alongside it.
        /// </summary>
        [DispId(160)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DisplaySubText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisplaySubText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisplaySubText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisplaySubText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisplaySubText = value;
            }
        }
        
        /// <summary>
        /// A plain flag. It is stored on ocx like any other property, and no print call is made
        /// from this wrapper.
        /// </summary>
        [DispId(161)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintAltSchedColors {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintAltSchedColors", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintAltSchedColors;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintAltSchedColors", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintAltSchedColors = value;
            }
        }
        
        /// <summary>
        /// An int, so the full 32-bit range is accepted on this side. No relation to ValueStart or
        /// ValueEnd is enforced.
        /// </summary>
        [DispId(162)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MajorValue {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MajorValue", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MajorValue;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MajorValue", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MajorValue = value;
            }
        }
        
        /// <summary>
        /// ValueStart and ValueEnd are set by separate calls. Between the two assignments, ocx
        /// holds the new start alongside the old end, and no ordering check stops the start from
        /// exceeding the end.
        /// </summary>
        [DispId(163)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ValueStart {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ValueStart", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ValueStart;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ValueStart", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ValueStart = value;
            }
        }
        
        /// <summary>
        /// Forwarded as an int without comparison against ValueStart. Setting both in either order
        /// is equally possible here.
        /// </summary>
        [DispId(164)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ValueEnd {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ValueEnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ValueEnd;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ValueEnd", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ValueEnd = value;
            }
        }
        
        /// <summary>
        /// The text goes to ocx unchanged. It is a separate member from RulerTitle (DispId 175),
        /// and setting one does not touch the other.
        /// </summary>
        [DispId(165)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RulerText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RulerText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerText = value;
            }
        }
        
        /// <summary>
        /// Forwarded enum; YearlyType and MonthlyType are independent members with no cross-check
        /// in the wrapper.
        /// </summary>
        [DispId(166)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumYearlyType YearlyType {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("YearlyType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YearlyType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("YearlyType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.YearlyType = value;
            }
        }
        
        /// <summary>
        /// Returned and assigned as an enumMonthlyType with no validation, following the same
        /// pattern as YearlyType.
        /// </summary>
        [DispId(167)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumMonthlyType MonthlyType {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MonthlyType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MonthlyType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MonthlyType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MonthlyType = value;
            }
        }
        
        /// <summary>
        /// This short is distinct from TodayLineWidth, which is an enum. Both are forwarded
        /// independently, and neither is derived from the other here.
        /// </summary>
        [DispId(168)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TodayLineSize {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TodayLineSize;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TodayLineSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TodayLineSize = value;
            }
        }
        
        /// <summary>
        /// Typed short, so the top row index cannot exceed 32767 from this side. Values are not
        /// compared against any row count before being forwarded.
        /// </summary>
        [DispId(169)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TopRow {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TopRow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TopRow;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TopRow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TopRow = value;
            }
        }
        
        /// <summary>
        /// Forwarded as a short with no lower bound applied. Zero or negative minimums reach ocx
        /// unchanged.
        /// </summary>
        [DispId(170)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short BarMinSize {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BarMinSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BarMinSize;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BarMinSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BarMinSize = value;
            }
        }
        
        /// <summary>
        /// Print strings are only stored on ocx by these accessors. Nothing here starts printing or
        /// formats the text.
        /// </summary>
        [DispId(171)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PrintFooter {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintFooter", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintFooter;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintFooter", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintFooter = value;
            }
        }
        
        /// <summary>
        /// The string is forwarded verbatim, including null; any placeholder handling is not done
        /// in the wrapper.
        /// </summary>
        [DispId(172)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PrintPageText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintPageText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintPageText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintPageText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintPageText = value;
            }
        }
        
        /// <summary>
        /// Same OLE font conversion as TipsFont. Assigning a Font that GetIFontFromFont cannot turn
        /// into a StdFont fails at the cast in the setter.
        /// </summary>
        [DispId(173)]
        [ComAliasName("stdole.StdFont")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Font PrintTitleFont {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintTitleFont", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The read returns a converted Font rather than a stored .NET object, so a
                // reference-equality check against the last assigned Font is not reliable.
                return GetFontFromIFont(this.ocx.PrintTitleFont);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintTitleFont", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintTitleFont = ((stdole.StdFont)(GetIFontFromFont(value)));
            }
        }
        
        /// <summary>
        /// Uses enumAlign like TipsTextAlign. This property and the title font are set through
        /// separate calls and are not linked here.
        /// </summary>
        [DispId(174)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumAlign PrintTitleAlign {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintTitleAlign", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintTitleAlign;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PrintTitleAlign", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintTitleAlign = value;
            }
        }
        
        /// <summary>
        /// Stored on ocx as given. This is a separate member from RulerText, so changing one leaves
        /// the other as it was.
        /// </summary>
        [DispId(175)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RulerTitle {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerTitle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RulerTitle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerTitle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerTitle = value;
            }
        }
        
        /// <summary>
        /// The enumFillType value is forwarded without checks. RulerBackColorTo is a separate
        /// member that this setter does not change.
        /// </summary>
        [DispId(176)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CTSCHEDULELib.enumFillType RulerFillType {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerFillType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RulerFillType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerFillType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerFillType = value;
            }
        }
        
        /// <summary>
        /// Converted to and from OLE form like the other colors. The alpha and system-color rules
        /// apply, and ocx receives only the packed value.
        /// </summary>
        [DispId(177)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual Color RulerBackColorTo {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerBackColorTo", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.RulerBackColorTo);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RulerBackColorTo", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RulerBackColorTo = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Attribute order differs again but changes nothing. The accessors follow the same
        /// guard-then-convert pattern as RulerBackColorTo.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DispId(178)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color TitleBackColorTo {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TitleBackColorTo", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.TitleBackColorTo);
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TitleBackColorTo", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // This is the last member in this part of the class. Like every setter here, it
                // converts first and then makes a single assignment to ocx, with no further side
                // effects.
                this.ocx.TitleBackColorTo = AxHost.GetOleColorFromColor(value);
            }
        }
    }
}
