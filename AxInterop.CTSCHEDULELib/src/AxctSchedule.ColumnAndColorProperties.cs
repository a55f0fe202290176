/*
 * Exposes a run of the hosted ActiveX control's properties as ordinary .NET properties on the
 * Windows Forms wrapper, each bound to a fixed COM dispatch ID from 108 to 141. Every getter and
 * setter first checks the ocx field, which holds the live COM interface. When that field is null,
 * the accessor throws InvalidActiveXStateException naming the property and the access kind;
 * otherwise it forwards to the member of the same name on ocx. Colors, pictures and fonts are
 * translated by AxHost's static converters, while numbers, flags and enumeration values pass
 * through unchanged. Nothing is cached on the .NET side, so each read asks the control for its
 * current state.
 */
namespace AxCTSCHEDULELib {
    public partial class AxctSchedule : System.Windows.Forms.AxHost {

            /// <summary>
            /// DispId 108 lets late-bound COM callers reach this property by number, so the ID must
            /// stay paired with the name the control's type library uses. Hidden stops the Windows
            /// Forms designer from writing this property as an assignment in generated code. The
            /// property is virtual, so a subclass can add checks before calling the base accessor,
            /// and the ocx test still runs. The type is a 16-bit short, so a caller holding an int
            /// must narrow it first; in an unchecked context (int)40000 cast to short becomes
            /// -25536 before it reaches the control.
            /// </summary>
            [System.Runtime.InteropServices.DispId(108)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  short CheckYOffset {
                get {
                    // The null test comes before any use of ocx. Without it, a read while ocx is
                    // null would end in a bare NullReferenceException instead of an AxHost
                    // exception that names the property.
                    if ((ocx == null)) {
                        // PropertyGet in the exception tells the caller that a read failed, as
                        // opposed to a write, which matters when one property is used both ways in
                        // the same statement.
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckYOffset", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    // The short comes back exactly as the control reports it, with no clamping or
                    // range check on this side.
                    return ocx.CheckYOffset;
                }
                // The setter repeats the guard instead of sharing a helper, so each accessor
                // reports its own access kind.
                set {
                    if ((ocx == null)) {
                        // PropertySet marks a failed write; nothing has been sent to the control
                        // at this point, so its state is unchanged.
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckYOffset", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // Any short, including negative ones, is forwarded; whether a value is
                    // accepted is decided entirely inside the control.
                    ocx.CheckYOffset = value;
                }
            }

            /// <summary>
            /// ListAlign carries the interop enumeration enumAlign. Because the interop type
            /// already matches the COM type, the value crosses in both directions with no
            /// conversion step, unlike the color and font properties later in this file.
            /// </summary>
            [System.Runtime.InteropServices.DispId(109)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumAlign ListAlign {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ListAlign", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.ListAlign;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ListAlign", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // A value cast from an integer that is not a named member of enumAlign is
                    // still passed on unchanged, since C# enums accept any value of their
                    // underlying type.
                    ocx.ListAlign = value;
                }
            }

            /// <summary>
            /// PreColumnType takes an enumPreColumn value under DispId 110 and, like the other
            /// enumeration properties here, is a plain pass-through guarded only by the ocx check.
            /// </summary>
            [System.Runtime.InteropServices.DispId(110)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumPreColumn PreColumnType {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.PreColumnType;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreColumnType = value;
                }
            }

            /// <summary>
            /// PreColumnWidth is a short, so its range is -32768 to 32767. A value computed as an
            /// int, for example from a layout calculation, needs an explicit cast, and values above
            /// 32767 wrap to negative numbers unless the cast is checked.
            /// </summary>
            [System.Runtime.InteropServices.DispId(111)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  short PreColumnWidth {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.PreColumnWidth;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreColumnWidth = value;
                }
            }

            /// <summary>
            /// PreColumnBorder and PreSelectBorder both use enumBorder, so the same set of values
            /// is valid for either one, each reaching the control under its own DispId (112 and
            /// 117).
            /// </summary>
            [System.Runtime.InteropServices.DispId(112)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumBorder PreColumnBorder {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.PreColumnBorder;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreColumnBorder = value;
                }
            }

            /// <summary>
            /// ComAliasName System.UInt32 records that the COM side stores this color as an
            /// unsigned 32-bit OLE_COLOR, while .NET callers see System.Drawing.Color. The getter
            /// and setter translate between the two on every access.
            /// </summary>
            [System.Runtime.InteropServices.DispId(113)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color PreColumnBackColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    // GetColorFromOleColor reads the OLE_COLOR bytes as 0x00BBGGRR, with red in
                    // the low byte. For example, 0x0000FF becomes a color with red 255, green 0
                    // and blue 0, and 0xFF0000 becomes pure blue.
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.PreColumnBackColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // GetOleColorFromColor keeps only red, green and blue. Color.FromArgb(128,
                    // 255, 0, 0) is sent as 0x0000FF, so reading the property back returns an
                    // opaque red and the alpha of 128 is lost. A system color such as
                    // SystemColors.Window is sent as an OLE system-color reference (high byte
                    // 0x80) instead of fixed RGB values.
                    ocx.PreColumnBackColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// PreColumnForeColor goes through the same OLE_COLOR translation as
            /// PreColumnBackColor, under DispId 114. The two are independent, so setting one never
            /// changes the other from this side.
            /// </summary>
            [System.Runtime.InteropServices.DispId(114)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color PreColumnForeColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.PreColumnForeColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // The conversion runs only after the ocx check passes; with no control
                    // attached, the exception is thrown before the color is converted.
                    ocx.PreColumnForeColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// PreSelectBackColor is an OLE_COLOR property under DispId 115. As with every color
            /// here, alpha is not kept across a write and read.
            /// </summary>
            [System.Runtime.InteropServices.DispId(115)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color PreSelectBackColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.PreSelectBackColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreSelectBackColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// PreSelectForeColor pairs with PreSelectBackColor under DispId 116. A round trip
            /// through this property keeps red, green and blue but not alpha or the original
            /// Color's name.
            /// </summary>
            [System.Runtime.InteropServices.DispId(116)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color PreSelectForeColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.PreSelectForeColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreSelectForeColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// PreSelectBorder reuses enumBorder, the same enumeration type as PreColumnBorder, and
            /// forwards it unchanged under DispId 117.
            /// </summary>
            [System.Runtime.InteropServices.DispId(117)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumBorder PreSelectBorder {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.PreSelectBorder;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreSelectBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.PreSelectBorder = value;
                }
            }

            /// <summary>
            /// ComAliasName stdole.StdPicture marks the COM side as an OLE picture object, while
            /// .NET callers work with System.Drawing.Image. AxHost's picture helpers translate
            /// between them on each access.
            /// </summary>
            [System.Runtime.InteropServices.DispId(118)] [System.Runtime.InteropServices.ComAliasName("stdole.StdPicture")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Image PreColumnPicture {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    // GetPictureFromIPicture takes the control's OLE picture and returns a
                    // System.Drawing.Image that can be drawn or assigned to other Windows Forms
                    // members.
                    return System.Windows.Forms.AxHost.GetPictureFromIPicture(ocx.PreColumnPicture);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // GetIPictureFromPicture returns object, so the cast to stdole.StdPicture is
                    // needed to match the interop property's declared type.
                    ocx.PreColumnPicture = ((stdole.StdPicture)(System.Windows.Forms.AxHost.GetIPictureFromPicture(value)));
                }
            }

            /// <summary>
            /// PreColumnFont crosses the boundary as an OLE font (stdole.StdFont) and is exposed as
            /// System.Drawing.Font under DispId 119.
            /// </summary>
            [System.Runtime.InteropServices.DispId(119)] [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Font PreColumnFont {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    // GetFontFromIFont builds a System.Drawing.Font from the OLE font's
                    // description, so callers never handle the COM font interface directly.
                    return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.PreColumnFont);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreColumnFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // GetIFontFromFont returns object, and the cast to stdole.StdFont matches the
                    // interop property's declared type.
                    ocx.PreColumnFont = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
                }
            }

            /// <summary>
            /// AltListColors is a bool, and interop marshals it to and from the COM boolean type,
            /// so no conversion code appears here.
            /// </summary>
            [System.Runtime.InteropServices.DispId(120)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  bool AltListColors {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.AltListColors;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltListColors = value;
                }
            }

            /// <summary>
            /// AltListItems is a short under DispId 121 and is forwarded unchanged in both
            /// directions. Its range is limited to that of a 16-bit signed integer.
            /// </summary>
            [System.Runtime.InteropServices.DispId(121)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  short AltListItems {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.AltListItems;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltListItems = value;
                }
            }

            /// <summary>
            /// AltListColorOdd uses DispId 122 and the same OLE_COLOR translation as the other
            /// color properties.
            /// </summary>
            [System.Runtime.InteropServices.DispId(122)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color AltListColorOdd {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColorOdd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.AltListColorOdd);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColorOdd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltListColorOdd = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// AltListColorEven uses DispId 123, directly after AltListColorOdd. COM binding goes
            /// by DispId, not by the order of declarations, so moving the properties in this file
            /// has no effect as long as each keeps its ID.
            /// </summary>
            [System.Runtime.InteropServices.DispId(123)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color AltListColorEven {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColorEven", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.AltListColorEven);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltListColorEven", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltListColorEven = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// FontIndex1 through FontIndex4 are four separate font slots, DispIds 124 to 127. Each
            /// converts between System.Drawing.Font and stdole.StdFont on every read and write, and
            /// none of them shares state with the others on this side.
            /// </summary>
            [System.Runtime.InteropServices.DispId(124)] [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Font FontIndex1 {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.FontIndex1);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // The value is converted before assignment, so the control receives an OLE
                    // font built from the .NET font's properties, not the .NET object itself.
                    ocx.FontIndex1 = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
                }
            }

            /// <summary>
            /// FontIndex2 under DispId 125 uses the same font conversion as FontIndex1.
            /// </summary>
            [System.Runtime.InteropServices.DispId(125)] [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Font FontIndex2 {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.FontIndex2);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.FontIndex2 = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
                }
            }

            /// <summary>
            /// FontIndex3 under DispId 126 uses the same font conversion.
            /// </summary>
            [System.Runtime.InteropServices.DispId(126)] [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Font FontIndex3 {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.FontIndex3);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.FontIndex3 = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
                }
            }

            /// <summary>
            /// FontIndex4 under DispId 127 is the last of the four font slots.
            /// </summary>
            [System.Runtime.InteropServices.DispId(127)] [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Font FontIndex4 {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex4", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.FontIndex4);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FontIndex4", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.FontIndex4 = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
                }
            }

            /// <summary>
            /// RulerLineColor is an OLE_COLOR under DispId 128. Passing a system color keeps it as
            /// a system-color reference, so the color that is drawn can follow the user's theme
            /// instead of being fixed RGB values.
            /// </summary>
            [System.Runtime.InteropServices.DispId(128)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color RulerLineColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RulerLineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.RulerLineColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RulerLineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.RulerLineColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// HorzScrollType passes an enumHorzScroll value straight through under DispId 129.
            /// </summary>
            [System.Runtime.InteropServices.DispId(129)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumHorzScroll HorzScrollType {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HorzScrollType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.HorzScrollType;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HorzScrollType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.HorzScrollType = value;
                }
            }

            /// <summary>
            /// BarSelectBackColor is an OLE_COLOR under DispId 130 and is translated with the same
            /// byte order: 0x00FF00 reads back as pure green.
            /// </summary>
            [System.Runtime.InteropServices.DispId(130)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color BarSelectBackColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.BarSelectBackColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.BarSelectBackColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// BarSelectForeColor under DispId 131 goes through the same translation. It is set
            /// independently of BarSelectBackColor, so choosing contrasting values is up to the
            /// caller.
            /// </summary>
            [System.Runtime.InteropServices.DispId(131)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color BarSelectForeColor {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.BarSelectForeColor);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectForeColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.BarSelectForeColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// BarSelectFocus is a bool forwarded unchanged under DispId 132.
            /// </summary>
            [System.Runtime.InteropServices.DispId(132)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  bool BarSelectFocus {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.BarSelectFocus;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BarSelectFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.BarSelectFocus = value;
                }
            }

            /// <summary>
            /// StartWeekDay takes an enumDayStart value under DispId 133 and does no mapping to
            /// System.DayOfWeek. Callers that hold a DayOfWeek must convert it to this interop
            /// enumeration themselves.
            /// </summary>
            [System.Runtime.InteropServices.DispId(133)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumDayStart StartWeekDay {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartWeekDay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.StartWeekDay;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartWeekDay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.StartWeekDay = value;
                }
            }

            /// <summary>
            /// TimeLineStart is the only int in this run of properties, so it carries the full
            /// 32-bit range without the narrowing that the short properties need.
            /// </summary>
            [System.Runtime.InteropServices.DispId(134)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  int TimeLineStart {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.TimeLineStart;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.TimeLineStart = value;
                }
            }

            /// <summary>
            /// TimeLineBreak is a short under DispId 135, so it is limited to -32768 to 32767 and
            /// is forwarded without checks.
            /// </summary>
            [System.Runtime.InteropServices.DispId(135)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  short TimeLineBreak {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineBreak", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.TimeLineBreak;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineBreak", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.TimeLineBreak = value;
                }
            }

            /// <summary>
            /// Despite the word Width in its name, TimeLineWidth is typed as enumLineType, not as a
            /// number, so callers pass a member of that enumeration.
            /// </summary>
            [System.Runtime.InteropServices.DispId(136)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  CTSCHEDULELib.enumLineType TimeLineWidth {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.TimeLineWidth;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeLineWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.TimeLineWidth = value;
                }
            }

            /// <summary>
            /// AltSchedColors is a bool under DispId 137 and is forwarded unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DispId(137)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  bool AltSchedColors {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.AltSchedColors;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltSchedColors = value;
                }
            }

            /// <summary>
            /// AltSchedItems is a short under DispId 138 and is forwarded unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DispId(138)] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  short AltSchedItems {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.AltSchedItems;
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltSchedItems = value;
                }
            }

            /// <summary>
            /// AltSchedColorEven comes before AltSchedColorOdd in ID order (139, 140), the reverse
            /// of the AltList pair. Each name is tied to its own DispId, so the two must not be
            /// swapped when editing.
            /// </summary>
            [System.Runtime.InteropServices.DispId(139)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color AltSchedColorEven {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColorEven", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.AltSchedColorEven);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColorEven", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltSchedColorEven = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// AltSchedColorOdd under DispId 140 uses the usual OLE_COLOR translation, in which
            /// alpha is not kept.
            /// </summary>
            [System.Runtime.InteropServices.DispId(140)] [System.Runtime.InteropServices.ComAliasName("System.UInt32")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Color AltSchedColorOdd {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColorOdd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.AltSchedColorOdd);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AltSchedColorOdd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AltSchedColorOdd = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }

            /// <summary>
            /// BackImage is an OLE picture under DispId 141 and is exposed as System.Drawing.Image.
            /// It is translated with the same pair of picture helpers as PreColumnPicture.
            /// </summary>
            [System.Runtime.InteropServices.DispId(141)] [System.Runtime.InteropServices.ComAliasName("stdole.StdPicture")] [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)] public virtual  System.Drawing.Image BackImage {
                get {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                    }
                    // The getter converts whatever picture the control currently holds, so it
                    // reflects changes the control made itself as well as earlier assignments
                    // through this wrapper.
                    return System.Windows.Forms.AxHost.GetPictureFromIPicture(ocx.BackImage);
                }
                set {
                    if ((ocx == null)) {
                        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                    }
                    // The cast matches the interop property's StdPicture type, since
                    // GetIPictureFromPicture is declared to return object.
                    ocx.BackImage = ((stdole.StdPicture)(System.Windows.Forms.AxHost.GetIPictureFromPicture(value)));
                }
            }
    }
}
