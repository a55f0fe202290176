/*
 * Exposes the scheduling ActiveX control's indexed properties and methods to Windows Forms callers
 * by forwarding each call to the COM interface held in ocx. Every member here follows one path: it
 * checks that ocx is non-null, throws AxHost.InvalidActiveXStateException naming itself if it is
 * null, and otherwise passes its arguments through and returns whatever the control returns. The
 * wrappers keep no state of their own, so item, bar, column, style, image and search state all
 * live inside the control, and any required order between calls is the control's rule, not this
 * class's. Only two conversions happen here: the colour getters turn the control's OLE colour into
 * a System.Drawing.Color, and AddImage turns an Image into an OLE picture before passing it on.
 */
namespace AxCTSCHEDULELib
{
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class AxctSchedule : AxHost
    {
        
        /// <summary>
        /// Indexed COM properties appear as get_/set_ method pairs because C# cannot declare
        /// properties that take parameters. nIndex and nBar reach the control as given, with no
        /// range check here, so an out-of-range pair is handled by the control alone.
        /// DebuggerNonUserCode makes the debugger step over this wrapper when Just My Code is on.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_BarTextAlign(short nIndex, short nBar)
        {
            // The same null check is repeated in every member rather than shared, so the exception
            // carries the exact member name. Any call made while ocx is null stops here, before
            // anything reaches the control, instead of failing with a NullReferenceException.
            if ((this.ocx == null))
            {
                // MethodInvoke is passed here and in every get_/set_ pair alike, so the exception
                // describes all of these members as method calls rather than as property gets or
                // sets.
                throw new AxHost.InvalidActiveXStateException("get_BarTextAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's short is returned unchanged; the wrapper maps it to no enumeration and
            // applies no default.
            return this.ocx.get_BarTextAlign(nIndex, nBar);
        }
        
        /// <summary>
        /// Takes the same (nIndex, nBar) pair as get_BarTextAlign plus param0, which goes to the
        /// control's setter untouched; nothing is returned, so any rejection of the value can only
        /// surface as an exception raised by the control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarTextAlign(short nIndex, short nBar, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarTextAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarTextAlign(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Takes only nIndex, unlike the per-bar members that also take nBar. The count comes back
        /// as a short, so the most this wrapper can report is 32767.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_BarCount(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarCount(nIndex);
        }
        
        /// <summary>
        /// The key string comes from the control as is, with no trimming or null substitution.
        /// KeyIDBar takes the same kind of string and is forwarded separately, so no lookup between
        /// keys and bars happens in this class.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual string get_BarKeyID(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarKeyID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarKeyID(nIndex, nBar);
        }
        
        /// <summary>
        /// The string in param0 is marshalled to the control unchanged; the wrapper does not check
        /// whether another bar already uses the same key.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarKeyID(short nIndex, short nBar, string param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarKeyID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarKeyID(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Item-level members take nIndex alone, with no bar number. The string is passed in and
        /// out without any change by this wrapper.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual string get_ItemCargo(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_ItemCargo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemCargo(nIndex);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_ItemCargo(short nIndex, string param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_ItemCargo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemCargo(nIndex, param0);
        }
        
        /// <summary>
        /// Style members take nIndex alone. The X and Y text offsets are separate short properties,
        /// so moving text in both directions takes two setter calls, each reaching the control on
        /// its own.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleTextXOffset(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleTextXOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleTextXOffset(nIndex);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleTextXOffset(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleTextXOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleTextXOffset(nIndex, param0);
        }
        
        /// <summary>
        /// Read separately from get_StyleTextXOffset; reading both means two independent calls to
        /// the control, with nothing here pairing them.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleTextYOffset(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleTextYOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleTextYOffset(nIndex);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleTextYOffset(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleTextYOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleTextYOffset(nIndex, param0);
        }
        
        /// <summary>
        /// (nIndex, nColumn) picks a cell. The wrapper does not check nColumn against ColumnCount,
        /// so a column number left over from before a RemoveColumn or ClearColumns call is passed
        /// on as is.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual string get_CellText(short nIndex, short nColumn)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_CellText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellText(nIndex, nColumn);
        }
        
        /// <summary>
        /// The text in param0 is forwarded untouched; whether an unknown cell is ignored or
        /// reported is left to the control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_CellText(short nIndex, short nColumn, string param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_CellText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellText(nIndex, nColumn, param0);
        }
        
        /// <summary>
        /// A plain short passed through from the control for the style picked by nIndex.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleVOffset(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleVOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleVOffset(nIndex);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleVOffset(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleVOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleVOffset(nIndex, param0);
        }
        
        /// <summary>
        /// The height is a short taken from the control without any conversion to pixels or other
        /// units.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleBarHeight(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleBarHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleBarHeight(nIndex);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleBarHeight(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleBarHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleBarHeight(nIndex, param0);
        }
        
        /// <summary>
        /// Only a bool comes back; BarIsMilestone is a separate, per-bar call that takes nBar as
        /// well and is forwarded on its own.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool get_StyleMilestone(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleMilestone", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleMilestone(nIndex);
        }
        
        /// <summary>
        /// strFileName and nFileInfo reach the control unchanged; the path is not resolved, checked
        /// or created here. Success or failure comes back only as the control's bool, so callers
        /// must test the result, since a false return raises no exception.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool WriteFile(string strFileName, short nFileInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteFile(strFileName, nFileInfo);
        }
        
        /// <summary>
        /// Same shape as WriteFile: the arguments are forwarded untouched and the bool result is
        /// the only sign of success, with no exception raised by this wrapper on false.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool ReadFile(string strFileName, short nFileInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadFile(strFileName, nFileInfo);
        }
        
        /// <summary>
        /// nWidth and nHeight are shorts, so the largest size that can be asked for is 32767 by
        /// 32767; the wrapper does not compare them with the control's own size. As with WriteFile,
        /// only the returned bool tells whether the file was written.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool CreateJPG(string strFileName, short nWidth, short nHeight)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CreateJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateJPG(strFileName, nWidth, nHeight);
        }
        
        /// <summary>
        /// Takes a single short, passes it through as a number and returns the string the control
        /// builds, with no parsing of that string here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual string ReadXMLString(short strFileInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadXMLString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadXMLString(strFileInfo);
        }
        
        /// <summary>
        /// Column widths are shorts read from the control with no unit conversion; nIndex is not
        /// checked against ColumnCount.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_ColumnWidth(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnWidth(nIndex);
        }
        
        /// <summary>
        /// param0 goes to the control as given; a negative short is not rejected here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_ColumnWidth(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnWidth(nIndex, param0);
        }
        
        /// <summary>
        /// The item text is returned from the control unchanged, including a null or empty string.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual string get_ItemText(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_ItemText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemText(nIndex);
        }
        
        /// <summary>
        /// The string in param0 is forwarded as given, with no trimming or check for duplicate
        /// text.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_ItemText(short nIndex, string param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_ItemText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemText(nIndex, param0);
        }
        
        /// <summary>
        /// Bar times and dates are ints, wider than the short indices. Start time, end time, start
        /// date and end date are four separate properties, so moving a bar can take up to four
        /// setter calls, each reaching the control on its own, and nothing here keeps the start
        /// before the end.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int get_BarTimeStart(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarTimeStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarTimeStart(nIndex, nBar);
        }
        
        /// <summary>
        /// Changes only the start time; a caller that also changes the end time makes a second,
        /// separate call, and the bar can be seen in between with only one of them updated.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarTimeStart(short nIndex, short nBar, int param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarTimeStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarTimeStart(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Returned in the control's own int form, without any conversion to DateTime or TimeSpan.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int get_BarTimeEnd(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarTimeEnd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarTimeEnd(nIndex, nBar);
        }
        
        /// <summary>
        /// param0 is forwarded without being compared to the bar's start time.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarTimeEnd(short nIndex, short nBar, int param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarTimeEnd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarTimeEnd(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// The end date comes back as the control's int, with no conversion to DateTime.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int get_BarDateEnd(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarDateEnd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarDateEnd(nIndex, nBar);
        }
        
        /// <summary>
        /// Forwarded without comparing param0 against get_BarDateStart.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarDateEnd(short nIndex, short nBar, int param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarDateEnd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarDateEnd(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Read on its own; combining it with get_BarTimeStart into one moment is left to the
        /// caller.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int get_BarDateStart(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarDateStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarDateStart(nIndex, nBar);
        }
        
        /// <summary>
        /// param0 is passed as given; the date is not checked against the bar's end date.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarDateStart(short nIndex, short nBar, int param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarDateStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarDateStart(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// A per-index short read from the control; it is not compared here with get_BarCount.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_MaxTimeBars(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_MaxTimeBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_MaxTimeBars(nIndex);
        }
        
        /// <summary>
        /// The new limit is forwarded as given; bars that already exist are not counted or removed
        /// by this wrapper.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_MaxTimeBars(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_MaxTimeBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_MaxTimeBars(nIndex, param0);
        }
        
        /// <summary>
        /// The bar's style number comes back as a plain short; the wrapper does not check whether
        /// that style exists.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_BarStyle(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarStyle(nIndex, nBar);
        }
        
        /// <summary>
        /// param0 is passed through as is and is not checked against the style members that take
        /// nIndex.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarStyle(short nIndex, short nBar, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarStyle(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// The control hands back an OLE colour as a uint, and AxHost.GetColorFromOleColor turns it
        /// into a Color. OLE colours keep red in the lowest byte, so 0x000000FF comes back as red
        /// and 0x00FF0000 as blue.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual Color get_BarBackColor(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            uint retVal = this.ocx.get_BarBackColor(nIndex, nBar);
            return AxHost.GetColorFromOleColor(retVal);
        }
        
        /// <summary>
        /// The setter takes the raw uint, not a Color, so a value read from get_BarBackColor must
        /// be turned back into an OLE colour, for example with (uint)ColorTranslator.ToOle(color),
        /// before it is passed here; the uint is forwarded without conversion.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarBackColor(short nIndex, short nBar, uint param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarBackColor(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Converted the same way as get_BarBackColor, from the control's OLE uint to a Color.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual Color get_BarForeColor(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_BarForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            uint retVal = this.ocx.get_BarForeColor(nIndex, nBar);
            return AxHost.GetColorFromOleColor(retVal);
        }
        
        /// <summary>
        /// Like set_BarBackColor, this takes the raw OLE uint and passes it straight to the
        /// control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_BarForeColor(short nIndex, short nBar, uint param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_BarForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarForeColor(nIndex, nBar, param0);
        }
        
        /// <summary>
        /// Style colours follow the same conversion as bar colours: the OLE uint from the control
        /// becomes a Color through GetColorFromOleColor.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual Color get_StyleBackColor(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            uint retVal = this.ocx.get_StyleBackColor(nIndex);
            return AxHost.GetColorFromOleColor(retVal);
        }
        
        /// <summary>
        /// Takes the raw OLE uint, so callers holding a Color must convert it first.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleBackColor(short nIndex, uint param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleBackColor(nIndex, param0);
        }
        
        /// <summary>
        /// The OLE uint returned by the control is converted to a Color before it is returned.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual Color get_StyleForeColor(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            uint retVal = this.ocx.get_StyleForeColor(nIndex);
            return AxHost.GetColorFromOleColor(retVal);
        }
        
        /// <summary>
        /// The uint in param0 reaches the control unchanged, with no Color conversion on this side.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleForeColor(short nIndex, uint param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleForeColor(nIndex, param0);
        }
        
        /// <summary>
        /// The image number is a plain short; it is not checked here against images added with
        /// AddImage or dropped with RemoveImage.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleStartImage(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleStartImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleStartImage(nIndex);
        }
        
        /// <summary>
        /// param0 goes to the control untouched, even if no image with that number was ever added.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleStartImage(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleStartImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleStartImage(nIndex, param0);
        }
        
        /// <summary>
        /// A short offset read from the control for the style picked by nIndex.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short get_StyleStartYOffset(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_StyleStartYOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_StyleStartYOffset(nIndex);
        }
        
        /// <summary>
        /// Forwarded as given; a negative offset is not rejected here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void set_StyleStartYOffset(short nIndex, short param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_StyleStartYOffset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_StyleStartYOffset(nIndex, param0);
        }
        
        /// <summary>
        /// What is undone, and how many steps are kept, is decided inside the control; the wrapper
        /// returns its bool without acting on it.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool Undo()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Undo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Undo();
        }
        
        /// <summary>
        /// A void call forwarded to the control with no arguments; any drag state it clears is held
        /// by the control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void CancelDrop()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CancelDrop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelDrop();
        }
        
        /// <summary>
        /// The wrapper keeps no search cursor. FindFirstItem and FindNextItem receive the same two
        /// arguments and forward them independently, so any state linking a FindNextItem call to an
        /// earlier FindFirstItem lives in the control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short FindFirstItem(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FindFirstItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindFirstItem(nIndex, nBar);
        }
        
        /// <summary>
        /// Forwarded on its own; the short result is returned as the control reports it, with no
        /// end-of-search value recognised here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short FindNextItem(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FindNextItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindNextItem(nIndex, nBar);
        }
        
        /// <summary>
        /// Bar searches take nItem as well as nIndex and nBar. As with the item search, any link
        /// between FindFirstBar and FindNextBar is kept by the control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short FindFirstBar(short nIndex, short nBar, short nItem)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FindFirstBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindFirstBar(nIndex, nBar, nItem);
        }
        
        /// <summary>
        /// The arguments match FindFirstBar and are forwarded without any state stored in this
        /// class.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short FindNextBar(short nIndex, short nBar, short nItem)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FindNextBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindNextBar(nIndex, nBar, nItem);
        }
        
        /// <summary>
        /// bScroll is forwarded as a bool. No Windows Forms Invalidate or Refresh is called here,
        /// so any repaint happens only as far as the control does it.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void ReDraw(bool bScroll)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReDraw", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ReDraw(bScroll);
        }
        
        /// <summary>
        /// The text is passed to the control and its short result is returned; no key table is kept
        /// here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short KeyIDItem(string strText)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("KeyIDItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.KeyIDItem(strText);
        }
        
        /// <summary>
        /// Takes the text first and nIndex second, the reverse of get_BarKeyID and set_BarKeyID,
        /// which put nIndex first.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short KeyIDBar(string strText, short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("KeyIDBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.KeyIDBar(strText, nIndex);
        }
        
        /// <summary>
        /// A per-bar check that takes nBar as well as nIndex, unlike get_StyleMilestone, which
        /// takes only nIndex.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool BarIsMilestone(short nIndex, short nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BarIsMilestone", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BarIsMilestone(nIndex, nBar);
        }
        
        /// <summary>
        /// clrTimeColor is a raw uint OLE colour, not a Color, so callers convert first, as with
        /// the colour setters. nIndex comes last here, while AddTimeBar takes nIndex first, so
        /// argument lists cannot be copied between the two in the same order.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short AddColorBar(int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, uint clrTimeColor, short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddColorBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddColorBar(lTimeStart, lTimeEnd, lDateStart, lDateEnd, clrTimeColor, nIndex);
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no count of what was removed.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void ClearColorBars()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearColorBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearColorBars();
        }
        
        /// <summary>
        /// Only the control's bool tells whether the colour bar was deleted; a false return raises
        /// no exception here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool DeleteColorBar(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteColorBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DeleteColorBar(nIndex);
        }
        
        /// <summary>
        /// The date comes before the time here, while AddColorBar, AddTimeBar and SetView list
        /// times before dates.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void TimeScroll(int lDate, int lTime)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("TimeScroll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.TimeScroll(lDate, lTime);
        }
        
        /// <summary>
        /// A void call with no arguments; the wrapper starts or tracks no timer of its own.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void StopTimer()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopTimer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopTimer();
        }
        
        /// <summary>
        /// GetIPictureFromPicture wraps the Image as an OLE IPicture that the control can take, and
        /// the result is cast to stdole.StdPicture to match the control's parameter type. The
        /// control's short result is returned and not recorded here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short AddImage(Image picImage)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture pPicturePic = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(picImage)));
            return this.ocx.AddImage(pPicturePic);
        }
        
        /// <summary>
        /// Only the control's bool reports whether the image was removed; numbers still held by
        /// style settings are not updated here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool RemoveImage(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RemoveImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveImage(nIndex);
        }
        
        /// <summary>
        /// The line number is a short passed through as is; the bool result comes straight from the
        /// control.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool FirstLine(short nLine)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FirstLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FirstLine(nLine);
        }
        
        /// <summary>
        /// DragOver and ctDragOver forward to two different members of the control with the same
        /// argument list; neither is routed through the other here. Positions are shorts, so
        /// coordinates outside -32768 to 32767 cannot be passed.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short DragOver(short nxPosn, short nyPosn, short nState)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DragOver", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DragOver(nxPosn, nyPosn, nState);
        }
        
        /// <summary>
        /// Takes only the drop position, not a state, and returns the control's short without
        /// interpreting it.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short DragDrop(short nxPosn, short nyPosn)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DragDrop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DragDrop(nxPosn, nyPosn);
        }
        
        /// <summary>
        /// Forwarded separately from DragOver, with the same three short arguments and an unchanged
        /// short result.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short ctDragOver(short nxPosn, short nyPosn, short nState)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ctDragOver", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ctDragOver(nxPosn, nyPosn, nState);
        }
        
        /// <summary>
        /// The counterpart of DragDrop on the control's ct-prefixed member; the arguments and
        /// result pass through untouched.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short ctDragDrop(short nxPosn, short nyPosn)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ctDragDrop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ctDragDrop(nxPosn, nyPosn);
        }
        
        /// <summary>
        /// Takes only an x coordinate as a short. The date the control computes is returned as an
        /// int, with no conversion to DateTime, so callers keep working in the control's own int
        /// form.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int DateAt(short nxPoint)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DateAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DateAt(nxPoint);
        }
        
        /// <summary>
        /// Like DateAt, this takes only an x coordinate and returns the control's int unchanged.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int TimeAt(short nxPoint)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("TimeAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.TimeAt(nxPoint);
        }
        
        /// <summary>
        /// Appends a column with a caption and a short width; the control's short result is
        /// returned without being stored here.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short AddColumn(string strCaption, short nWidth)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddColumn(strCaption, nWidth);
        }
        
        /// <summary>
        /// Differs from AddColumn only by the extra nIndex, which is passed as given and not
        /// checked against ColumnCount.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short InsertColumn(string strCaption, short nWidth, short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InsertColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InsertColumn(strCaption, nWidth, nIndex);
        }
        
        /// <summary>
        /// The bool result is the only sign of whether the column went away; no exception is raised
        /// here on false.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool RemoveColumn(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RemoveColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveColumn(nIndex);
        }
        
        /// <summary>
        /// Queried from the control on every call, since this class caches no column count.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short ColumnCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ColumnCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ColumnCount();
        }
        
        /// <summary>
        /// Returns the control's bool; cell text and widths held by the control are not touched by
        /// this wrapper.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual bool ClearColumns()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearColumns", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ClearColumns();
        }
        
        /// <summary>
        /// Times come before dates, and nMinSize is a short that follows them; all five values
        /// reach the control unchanged and its short result is returned.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short SetView(int nTimeStart, int nTimeEnd, int nDteStart, int nDateEnd, short nMinSize)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetView", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetView(nTimeStart, nTimeEnd, nDteStart, nDateEnd, nMinSize);
        }
        
        /// <summary>
        /// Returns the control's int, not DateTime.Today, so it is in the same int form as DateAt.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual int Today()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Today", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Today();
        }
        
        /// <summary>
        /// Takes the text first and the position second; nIndex is not checked against the number
        /// of items.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short InsertItem(string strText, short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InsertItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InsertItem(strText, nIndex);
        }
        
        /// <summary>
        /// A void call; any items, bars or other data cleared are held by the control, as this
        /// class keeps none.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual void ClearSchedule()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearSchedule", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearSchedule();
        }
        
        /// <summary>
        /// Takes only the text and returns the control's short result without recording it.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short AddItem(string strText)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddItem(strText);
        }
        
        /// <summary>
        /// nIndex comes first here, then times and then dates. Nothing checks that start comes
        /// before end, and the short result is returned as the control reports it.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        public virtual short AddTimeBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddTimeBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddTimeBar(nIndex, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
        }
    }
}
