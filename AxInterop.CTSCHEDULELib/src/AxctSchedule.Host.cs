/*
 * Lets the wrapper act as an ordinary Windows Forms control whose window and messages Control
 * itself handles. It also passes a few members on to the hosted schedule control or to the ocx
 * interface. The static fields each build, once per type, a small dynamic method that calls
 * Control's implementation of a member non-virtually. Each window override routes through one of
 * them, so AxHost's version of that member does not run. The four properties read and write the
 * control field, while the set_ methods pass their arguments to ocx; all of them check ocx first.
 */
namespace AxCTSCHEDULELib
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Windows.Forms;

    /// <summary>
    /// The control behind this wrapper is the ctSchedule stand-in (stubs/ctSchedule), hosted as a
    /// child that fills the wrapper: Mono's AxHost creates no COM object, and refuses to make a
    /// window or to show one. The window members below therefore run Control's own code.
    /// </summary>
    public partial class AxctSchedule
    {
        /// <summary>
        /// The DateEnd, TimeLines, PrintTitle and PrintSubTitle accessors below read and write this
        /// field.
        /// </summary>
        private ctSchedule.ctScheduleControl control;

        /// <summary>
        /// Action and Func cannot take a ref parameter, so WndProc and PreProcessMessage need these
        /// delegate types. The first parameter is the instance the call runs on.
        /// </summary>
        private delegate void MessageCall(Control control, ref Message m);
        private delegate bool MessageTest(Control control, ref Message m);

        /// <summary>
        /// These initialisers run once, when the type is first used. If Control has no member with
        /// the name and parameter types, GetMethod returns null and the type initializer throws,
        /// leaving AxctSchedule unusable.
        /// </summary>
        private static readonly Action<Control> createHandle = ControlMember<Action<Control>>("CreateHandle");
        private static readonly Action<Control, EventArgs> onHandleCreated = ControlMember<Action<Control, EventArgs>>("OnHandleCreated");
        private static readonly Action<Control, EventArgs> onLostFocus = ControlMember<Action<Control, EventArgs>>("OnLostFocus");
        private static readonly Action<Control, bool> setVisibleCore = ControlMember<Action<Control, bool>>("SetVisibleCore");
        private static readonly Func<Control, char, bool> processMnemonic = ControlMember<Func<Control, char, bool>>("ProcessMnemonic");
        private static readonly Func<Control, char, bool> isInputChar = ControlMember<Func<Control, char, bool>>("IsInputChar");
        private static readonly MessageCall wndProc = ControlMember<MessageCall>("WndProc");
        private static readonly MessageTest preProcessMessage = ControlMember<MessageTest>("PreProcessMessage");

        /// <summary>A call of Control's own member, past AxHost's override of it.</summary>
        private static T ControlMember<T>(string name) where T : class
        {
            // The delegate's Invoke signature supplies the types. For MessageCall this gives
            // [Control, Message&]; Skip(1) drops the instance, so the lookup uses [Message&] and
            // finds Control.WndProc(ref Message).
            Type[] types = typeof(T).GetMethod("Invoke").GetParameters().Select(p => p.ParameterType).ToArray();
            MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, types.Skip(1).ToArray(), null);
            // skipVisibility is true, so the method may call Control's protected members. The
            // return type comes from the method found, for example bool for ProcessMnemonic.
            DynamicMethod call = new DynamicMethod(name, method.ReturnType, types, typeof(AxctSchedule), true);
            ILGenerator il = call.GetILGenerator();
            // Loads the instance and then each argument in order. A ref Message is passed on as
            // the same reference.
            for (int i = 0; i < types.Length; i++)
                il.Emit(OpCodes.Ldarg, i);
            // OpCodes.Call binds to Control's own implementation with no virtual dispatch.
            // Callvirt would land back in the overrides below and recurse without end.
            il.Emit(OpCodes.Call, method);
            il.Emit(OpCodes.Ret);
            // T is only constrained to class, so the Delegate from CreateDelegate is cast through
            // object.
            return (T)(object)call.CreateDelegate(typeof(T));
        }

        /// <summary>
        /// Each override passes this to the matching Control-level call. For example, WndProc(ref
        /// m) reaches Control.WndProc and handles the message as a plain Control would.
        /// </summary>
        protected override void CreateHandle() { createHandle(this); }
        protected override void OnHandleCreated(EventArgs e) { onHandleCreated(this, e); }
        protected override void OnLostFocus(EventArgs e) { onLostFocus(this, e); }
        protected override void SetVisibleCore(bool value) { setVisibleCore(this, value); }
        protected override bool ProcessMnemonic(char charCode) { return processMnemonic(this, charCode); }
        protected override bool IsInputChar(char charCode) { return isInputChar(this, charCode); }
        protected override void WndProc(ref Message m) { wndProc(this, ref m); }
        public override bool PreProcessMessage(ref Message msg) { return preProcessMessage(this, ref msg); }

        // Mono's AxHost leaves these unimplemented; the hosted control's properties are always valid.
        protected new bool PropsValid() { return true; }
        /// <summary>
        /// The uint is cast to int and decoded by ColorTranslator.FromOle. For example, 0x000000FF,
        /// whose low byte is red, gives Color.Red. These members hide AxHost's statics, so only
        /// calls made through AxctSchedule reach them.
        /// </summary>
        protected static new Color GetColorFromOleColor(uint color) { return ColorTranslator.FromOle((int)color); }
        /// <summary>
        /// ToOle returns an int, which is cast to uint. A system colour comes back with its high
        /// bit set and so becomes a large uint, not a negative value.
        /// </summary>
        protected static new uint GetOleColorFromColor(Color color) { return (uint)ColorTranslator.ToOle(color); }

        // Members of the control that the interop interface does not declare, and
        // SchedulingControl calls, go to the hosted control itself.

        public virtual int DateEnd
        {
            get
            {
                // Even though the value comes from control, access is allowed only while ocx is
                // attached. This is the same rule the interop members keep, and the accessor
                // reports PropertyGet or PropertySet to match.
                if (ocx == null)
                    throw new InvalidActiveXStateException("DateEnd", ActiveXInvokeKind.PropertyGet);
                return control.DateEnd;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DateEnd", ActiveXInvokeKind.PropertySet);
                control.DateEnd = value;
            }
        }

        public virtual bool TimeLines
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("TimeLines", ActiveXInvokeKind.PropertyGet);
                return control.TimeLines;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("TimeLines", ActiveXInvokeKind.PropertySet);
                control.TimeLines = value;
            }
        }

        public virtual string PrintTitle
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PrintTitle", ActiveXInvokeKind.PropertyGet);
                return control.PrintTitle;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PrintTitle", ActiveXInvokeKind.PropertySet);
                control.PrintTitle = value;
            }
        }

        public virtual string PrintSubTitle
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PrintSubTitle", ActiveXInvokeKind.PropertyGet);
                return control.PrintSubTitle;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PrintSubTitle", ActiveXInvokeKind.PropertySet);
                control.PrintSubTitle = value;
            }
        }

        // Members that the interface declares and the wrapper did not pass on.

        public virtual void set_BarFillType(short nIndex, short nBar, short param0)
        {
            // The arguments pass through unchanged; the wrapper does no range check on the index
            // or the bar.
            if (ocx == null)
                throw new InvalidActiveXStateException("set_BarFillType", ActiveXInvokeKind.MethodInvoke);
            ocx.set_BarFillType(nIndex, nBar, param0);
        }

        public virtual void set_StyleFillType(short nIndex, short param0)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("set_StyleFillType", ActiveXInvokeKind.MethodInvoke);
            ocx.set_StyleFillType(nIndex, param0);
        }

        /// <summary>
        /// Colours go to the control as uint OLE values. A Color can be converted first with
        /// GetOleColorFromColor above.
        /// </summary>
        public virtual void set_StyleGradColorFrom(short nIndex, uint param0)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("set_StyleGradColorFrom", ActiveXInvokeKind.MethodInvoke);
            ocx.set_StyleGradColorFrom(nIndex, param0);
        }

        public virtual void set_StyleGradColorTo(short nIndex, uint param0)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("set_StyleGradColorTo", ActiveXInvokeKind.MethodInvoke);
            ocx.set_StyleGradColorTo(nIndex, param0);
        }

        public virtual void set_StyleBorderColor(short nIndex, uint param0)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("set_StyleBorderColor", ActiveXInvokeKind.MethodInvoke);
            ocx.set_StyleBorderColor(nIndex, param0);
        }
    }
}
