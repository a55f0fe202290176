/*
 * Exposes the schedule ActiveX control's indexed list, column, item, cell, bar and style
 * properties as get_/set_ method pairs on this AxHost subclass, each forwarding to the shared ocx
 * interface reference. Every method runs the same steps: check that ocx is set, throw
 * InvalidActiveXStateException carrying its own name if it is not, then make one call on ocx with
 * the arguments unchanged. Color getters pass the control's OLE color through
 * AxHost.GetColorFromOleColor and return a System.Drawing.Color, while the matching setters take a
 * raw uint, so a value read from a getter cannot be passed straight back to its setter. The list
 * image pair converts between a managed Image and the COM picture type through AxHost's picture
 * helpers.
 */
namespace AxCTSCHEDULELib
{
    using CTSCHEDULELib;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AxctSchedule : AxHost
    {
        /// <summary>
        /// Reads a per-list flag straight from the control. nIndex is a short, so a caller holding
        /// an int index must cast it, and no range check happens in this wrapper, so an
        /// out-of-range index reaches the control as is.
        /// </summary>
        public virtual bool get_ListHeader(short nIndex)
        {
            // Every accessor in this class depends on the shared ocx field. Without this test, a
            // call made while the field is unset would fail with a NullReferenceException instead
            // of the specific ActiveX state error.
            if (this.ocx == null)
            {
                // The exception names this accessor and reports MethodInvoke as the kind of
                // access, so the message shows which call came too early. Each accessor passes its
                // own name as a literal, so renaming a method means updating that string as well.
                throw new InvalidActiveXStateException("get_ListHeader", ActiveXInvokeKind.MethodInvoke);
            }
            // Returns whatever the control reports at the moment of the call. Nothing is cached
            // here, so two reads can differ if the control's state changed in between.
            return this.ocx.get_ListHeader(nIndex);
        }

        /// <summary>
        /// Paired with set_ListReadOnly. The wrapper keeps no copy of this flag, so the control
        /// alone holds the state and every read is a fresh COM call.
        /// </summary>
        public virtual bool get_ListReadOnly(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ListReadOnly", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ListReadOnly(nIndex);
        }

        /// <summary>
        /// Unlike the plain getters, this one converts the control's OLE color value through
        /// AxHost.GetColorFromOleColor before returning it.
        /// </summary>
        public virtual Color get_ListItemBackColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ListItemBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            // OLE colors keep red in the low byte, so a raw value of 0x000000FF comes back as a
            // Color equal to red, and 0x00FF0000 comes back as blue.
            return GetColorFromOleColor(this.ocx.get_ListItemBackColor(nIndex));
        }

        /// <summary>
        /// The alignment is returned as a raw short code. This wrapper neither maps it to an enum
        /// nor validates it, so any value the control reports is passed on.
        /// </summary>
        public virtual short get_ColumnTextAlign(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnTextAlign", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnTextAlign(nIndex);
        }

        public virtual short get_ColumnPictureAlign(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnPictureAlign", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnPictureAlign(nIndex);
        }

        public virtual short get_ColumnCheckAlign(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnCheckAlign", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnCheckAlign(nIndex);
        }

        /// <summary>
        /// Returns a short rather than an Image, unlike get_ListImage, so no picture conversion is
        /// applied to this value.
        /// </summary>
        public virtual short get_ColumnPicture(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnPicture", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnPicture(nIndex);
        }

        public virtual short get_ColumnCheckBox(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnCheckBox", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnCheckBox(nIndex);
        }

        public virtual bool get_ColumnLock(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnLock", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnLock(nIndex);
        }

        /// <summary>
        /// Follows the same conversion path as get_ListItemBackColor. set_ColumnBackColor takes a
        /// uint instead of a Color, so the two directions are not symmetric.
        /// </summary>
        public virtual Color get_ColumnBackColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ColumnBackColor(nIndex));
        }

        public virtual Color get_ColumnForeColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ColumnForeColor(nIndex));
        }

        /// <summary>
        /// The string comes back from the COM call unchanged. This wrapper does not replace a null
        /// value or trim the text.
        /// </summary>
        public virtual string get_ColumnText(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnText", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnText(nIndex);
        }

        public virtual short get_ColumnHeaderAlign(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ColumnHeaderAlign", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnHeaderAlign(nIndex);
        }

        /// <summary>
        /// Cell accessors take two indexes, nIndex first and nColumn second, and pass them in that
        /// order. Swapping them addresses a different cell, and nothing here raises an error when
        /// that happens.
        /// </summary>
        public virtual short get_CellCheck(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellCheck", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellCheck(nIndex, nColumn);
        }

        /// <summary>
        /// Combines the two-index cell addressing with the OLE-to-Color conversion used by the
        /// other color getters.
        /// </summary>
        public virtual Color get_CellBackColor(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_CellBackColor(nIndex, nColumn));
        }

        public virtual Color get_CellForeColor(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_CellForeColor(nIndex, nColumn));
        }

        public virtual short get_CellFont(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellFont", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellFont(nIndex, nColumn);
        }

        /// <summary>
        /// Returns the item's font setting as a short, not a Font object, so callers work with the
        /// control's own numbering.
        /// </summary>
        public virtual short get_ItemFont(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemFont", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemFont(nIndex);
        }

        public virtual short get_StyleFillType(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleFillType", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleFillType(nIndex);
        }

        /// <summary>
        /// The start and end dates and times are returned as raw int values, not DateTime, and
        /// conversion is left to the caller. Start and end come from separate calls, so each read
        /// reflects the control's state only at that moment.
        /// </summary>
        public virtual int get_CBarDateStart(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarDateStart", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CBarDateStart(nIndex);
        }

        public virtual int get_CBarDateEnd(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarDateEnd", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CBarDateEnd(nIndex);
        }

        public virtual int get_CBarTimeStart(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarTimeStart", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CBarTimeStart(nIndex);
        }

        public virtual int get_CBarTimeEnd(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarTimeEnd", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CBarTimeEnd(nIndex);
        }

        public virtual Color get_CBarTimeColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarTimeColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_CBarTimeColor(nIndex));
        }

        /// <summary>
        /// Reads the per-item header flag. It is a separate accessor from get_ListHeader, and the
        /// two use different methods on ocx.
        /// </summary>
        public virtual bool get_ItemHeader(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemHeader", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemHeader(nIndex);
        }

        public virtual bool get_ItemReadOnly(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemReadOnly", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemReadOnly(nIndex);
        }

        /// <summary>
        /// Converts the control's COM picture into a managed Image through
        /// AxHost.GetPictureFromIPicture. set_ListImage performs the reverse conversion.
        /// </summary>
        public virtual Image get_ListImage(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ListImage", ActiveXInvokeKind.MethodInvoke);
            }
            return GetPictureFromIPicture(this.ocx.get_ListImage(nIndex));
        }

        /// <summary>
        /// Bar accessors address a bar by the pair nIndex and nBar. The int returned is stored per
        /// bar by the control, and this wrapper does not interpret it.
        /// </summary>
        public virtual int get_BarData(short nIndex, short nBar)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_BarData", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarData(nIndex, nBar);
        }

        /// <summary>
        /// Returns the bar's cargo string exactly as the control gives it. Like get_BarData, it is
        /// addressed by row and bar together.
        /// </summary>
        public virtual string get_BarCargo(short nIndex, short nBar)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_BarCargo", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarCargo(nIndex, nBar);
        }

        public virtual int get_ItemData(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemData", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemData(nIndex);
        }

        public virtual Color get_ItemBackColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ItemBackColor(nIndex));
        }

        public virtual Color get_ItemForeColor(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_ItemForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ItemForeColor(nIndex));
        }

        public virtual short get_CellPicture(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellPicture", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellPicture(nIndex, nColumn);
        }

        public virtual short get_CellPicSelect(short nIndex, short nColumn)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CellPicSelect", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellPicSelect(nIndex, nColumn);
        }

        /// <summary>
        /// Returns a short that the control stores for this index. The value is passed through
        /// without any mapping.
        /// </summary>
        public virtual short get_CBarIndex(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_CBarIndex", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CBarIndex(nIndex);
        }

        public virtual short get_StyleEndImage(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleEndImage", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleEndImage(nIndex);
        }

        /// <summary>
        /// Offsets are shorts, so the signature alone limits them to the range -32768 to 32767.
        /// </summary>
        public virtual short get_StyleEndXOffset(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleEndXOffset", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleEndXOffset(nIndex);
        }

        public virtual short get_StyleEndYOffset(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleEndYOffset", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleEndYOffset(nIndex);
        }

        public virtual short get_StyleStartXOffset(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleStartXOffset", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleStartXOffset(nIndex);
        }

        /// <summary>
        /// Reads the start flag for a style. The end flag has its own accessor, get_StyleEndFront,
        /// and each read is a separate COM call.
        /// </summary>
        public virtual bool get_StyleStartFront(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleStartFront", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleStartFront(nIndex);
        }

        public virtual bool get_StyleEndFront(short nIndex)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_StyleEndFront", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleEndFront(nIndex);
        }

        /// <summary>
        /// Addressed by row and bar like get_BarCargo, but it reads the bar's text, which is a
        /// separate property.
        /// </summary>
        public virtual string get_BarText(short nIndex, short nBar)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_BarText", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarText(nIndex, nBar);
        }

        /// <summary>
        /// Every setter names the new value param0 and places it after the index arguments, which
        /// is the order the forwarding call on ocx receives them.
        /// </summary>
        public virtual void set_StyleFont(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                // A setter called while ocx is unset throws here, and the value is not kept.
                // Nothing in this class stores pending writes to apply later.
                throw new InvalidActiveXStateException("set_StyleFont", ActiveXInvokeKind.MethodInvoke);
            }
            // The write goes straight to the control. Any rejection of a bad index or value comes
            // from the COM call, not from this wrapper.
            this.ocx.set_StyleFont(nIndex, param0);
        }

        /// <summary>
        /// Writes the flag that get_ListHeader reads back. The bool is passed through with no
        /// conversion.
        /// </summary>
        public virtual void set_ListHeader(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ListHeader", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ListHeader(nIndex, param0);
        }

        public virtual void set_ListReadOnly(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ListReadOnly", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ListReadOnly(nIndex, param0);
        }

        public virtual void set_CBarIndex(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarIndex", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarIndex(nIndex, param0);
        }

        /// <summary>
        /// The alignment code is written as given. No validation happens here, so an unsupported
        /// code reaches the control unchanged.
        /// </summary>
        public virtual void set_ColumnTextAlign(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnTextAlign", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnTextAlign(nIndex, param0);
        }

        public virtual void set_ColumnPictureAlign(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnPictureAlign", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnPictureAlign(nIndex, param0);
        }

        public virtual void set_ColumnCheckAlign(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnCheckAlign", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnCheckAlign(nIndex, param0);
        }

        public virtual void set_ColumnPicture(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnPicture", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnPicture(nIndex, param0);
        }

        public virtual void set_ColumnCheckBox(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnCheckBox", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnCheckBox(nIndex, param0);
        }

        public virtual void set_ColumnLock(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnLock", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnLock(nIndex, param0);
        }

        /// <summary>
        /// Takes the color as a raw uint in OLE layout, not a Color. A Color read from
        /// get_ColumnBackColor must be converted back first, for example with ColorTranslator.ToOle
        /// cast to uint, which turns Color.Red into 0x000000FF.
        /// </summary>
        public virtual void set_ColumnBackColor(short nIndex, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnBackColor(nIndex, param0);
        }

        public virtual void set_ColumnForeColor(short nIndex, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnForeColor(nIndex, param0);
        }

        /// <summary>
        /// Passes the string to the control unchanged. Reading it back through get_ColumnText makes
        /// a new COM call rather than returning a local copy.
        /// </summary>
        public virtual void set_ColumnText(short nIndex, string param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnText", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnText(nIndex, param0);
        }

        public virtual void set_ColumnHeaderAlign(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ColumnHeaderAlign", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnHeaderAlign(nIndex, param0);
        }

        /// <summary>
        /// Arguments go in the order row, column, then value. All three are shorts, so the compiler
        /// cannot catch a value placed in an index position by mistake.
        /// </summary>
        public virtual void set_CellCheck(short nIndex, short nColumn, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellCheck", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellCheck(nIndex, nColumn, param0);
        }

        /// <summary>
        /// Combines the two-index cell addressing with a raw uint OLE color, the same layout the
        /// other color setters expect.
        /// </summary>
        public virtual void set_CellBackColor(short nIndex, short nColumn, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellBackColor(nIndex, nColumn, param0);
        }

        public virtual void set_CellForeColor(short nIndex, short nColumn, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellForeColor(nIndex, nColumn, param0);
        }

        public virtual void set_CellFont(short nIndex, short nColumn, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellFont", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellFont(nIndex, nColumn, param0);
        }

        public virtual void set_ItemFont(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemFont", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemFont(nIndex, param0);
        }

        /// <summary>
        /// Writes a style flag as a bool. This class has no matching getter for it.
        /// </summary>
        public virtual void set_StyleMilestone(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleMilestone", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleMilestone(nIndex, param0);
        }

        /// <summary>
        /// Start and end are written by separate calls, so between them the control holds the new
        /// start together with the old end. This wrapper does not check that the start comes before
        /// the end.
        /// </summary>
        public virtual void set_CBarDateStart(short nIndex, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarDateStart", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarDateStart(nIndex, param0);
        }

        public virtual void set_CBarDateEnd(short nIndex, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarDateEnd", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarDateEnd(nIndex, param0);
        }

        public virtual void set_CBarTimeStart(short nIndex, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarTimeStart", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarTimeStart(nIndex, param0);
        }

        public virtual void set_CBarTimeEnd(short nIndex, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarTimeEnd", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarTimeEnd(nIndex, param0);
        }

        /// <summary>
        /// Takes the bar time color as a raw uint, while get_CBarTimeColor returns a Color, so the
        /// value must be converted between the two forms.
        /// </summary>
        public virtual void set_CBarTimeColor(short nIndex, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CBarTimeColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CBarTimeColor(nIndex, param0);
        }

        public virtual void set_ItemHeader(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemHeader", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemHeader(nIndex, param0);
        }

        public virtual void set_ItemReadOnly(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemReadOnly", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemReadOnly(nIndex, param0);
        }

        /// <summary>
        /// Accepts a managed Image and converts it to the control's picture type before forwarding
        /// it.
        /// </summary>
        public virtual void set_ListImage(short nIndex, Image param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ListImage", ActiveXInvokeKind.MethodInvoke);
            }
            // AxHost.GetIPictureFromPicture returns an object, which is cast to stdole.StdPicture,
            // the parameter type that ocx.set_ListImage takes. The cast throws
            // InvalidCastException if the helper returns any other type.
            this.ocx.set_ListImage(nIndex, (stdole.StdPicture) GetIPictureFromPicture(param0));
        }

        /// <summary>
        /// Stores an int for the bar at nIndex and nBar. get_BarData reads it back with the same
        /// two indexes.
        /// </summary>
        public virtual void set_BarData(short nIndex, short nBar, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_BarData", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarData(nIndex, nBar, param0);
        }

        /// <summary>
        /// Writes the cargo string for one bar. The string is passed through without any length
        /// check or null check.
        /// </summary>
        public virtual void set_BarCargo(short nIndex, short nBar, string param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_BarCargo", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarCargo(nIndex, nBar, param0);
        }

        /// <summary>
        /// Stores an int per item. The value is opaque to this wrapper and is read back through
        /// get_ItemData.
        /// </summary>
        public virtual void set_ItemData(short nIndex, int param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemData", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemData(nIndex, param0);
        }

        /// <summary>
        /// The raw uint goes to the control as is. get_ItemBackColor returns it as a Color after
        /// OLE conversion.
        /// </summary>
        public virtual void set_ItemBackColor(short nIndex, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemBackColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemBackColor(nIndex, param0);
        }

        public virtual void set_ItemForeColor(short nIndex, uint param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_ItemForeColor", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemForeColor(nIndex, param0);
        }

        /// <summary>
        /// Sets the cell's picture as a short, not an Image. The cell picture accessors never use
        /// the picture conversion helpers.
        /// </summary>
        public virtual void set_CellPicture(short nIndex, short nColumn, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellPicture", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellPicture(nIndex, nColumn, param0);
        }

        public virtual void set_CellPicSelect(short nIndex, short nColumn, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_CellPicSelect", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellPicSelect(nIndex, nColumn, param0);
        }

        /// <summary>
        /// Writes the style's end image as a short. Like get_StyleEndImage, it does not convert
        /// anything to or from a managed Image.
        /// </summary>
        public virtual void set_StyleEndImage(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleEndImage", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleEndImage(nIndex, param0);
        }

        public virtual void set_StyleEndXOffset(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleEndXOffset", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleEndXOffset(nIndex, param0);
        }

        public virtual void set_StyleEndYOffset(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleEndYOffset", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleEndYOffset(nIndex, param0);
        }

        /// <summary>
        /// Writes an offset limited by its short type to -32768 to 32767. Values outside the range
        /// cannot reach this method without a cast.
        /// </summary>
        public virtual void set_StyleStartXOffset(short nIndex, short param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleStartXOffset", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleStartXOffset(nIndex, param0);
        }

        public virtual void set_StyleStartFront(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleStartFront", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleStartFront(nIndex, param0);
        }

        /// <summary>
        /// Writes the end flag for a style. It is independent of set_StyleStartFront, so setting
        /// both takes two calls.
        /// </summary>
        public virtual void set_StyleEndFront(short nIndex, bool param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_StyleEndFront", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleEndFront(nIndex, param0);
        }

        /// <summary>
        /// Writes the bar's text for the given row and bar. Reading it back through get_BarText
        /// makes a new COM call rather than returning a stored copy.
        /// </summary>
        public virtual void set_BarText(short nIndex, short nBar, string param0)
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("set_BarText", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarText(nIndex, nBar, param0);
        }
    }
}
