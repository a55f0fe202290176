using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Lets a Click handler keep its modal form open by setting the form's DialogResult back to
    /// None, as the forms do after a message that refuses their input. On .NET a button sets its
    /// DialogResult on the form before its Click handlers, and the modal loop closes the form
    /// after them if the result is still set. Mono's form closes as soon as the button sets it,
    /// before the handlers. So, on Mono, the buttons of the program's modal forms hand their
    /// DialogResult to the form without closing it before their handlers, and close the form
    /// with it after them. Where Form has no such field (.NET) nothing is changed.
    /// Escape or Return in an open list closes the list only: .NET's combo takes them as its own keys
    /// while its list is down, Mono's leaves them to the form, whose Cancel or OK button then closes
    /// the form. Escape puts back the item from before the list opened, as .NET's does: Mono's combo
    /// selects each item that the keys move to. F4 opens a list and closes it on the item under the
    /// pointer or the keys, as .NET's combo does: Mono's has no F4.
    /// The letter of a button that a message box doesn't have is taken as nothing, as on .NET: Mono's
    /// box reads its third button for I (Ignore) without looking whether it has one, and throws.
    /// An exception that an event handler leaves is shown in the exception dialog, and the program goes
    /// on unless Abort is picked, as on .NET: Mono, which takes no session as interactive, ends the
    /// program's message loops instead and leaves it running with no window.
    /// Ctrl+Tab and Ctrl+PageDown in a field of a tab page show the next page, Ctrl+Shift+Tab and
    /// Ctrl+PageUp the previous one, and the page's first field takes the focus, as .NET's TabControl
    /// does from its children: Mono's takes the keys only where it has the focus itself.
    /// An arrow with Alt or Ctrl that the control doesn't take as its own goes to it as a key (Alt+Down
    /// opens a date field's calendar) and moves no focus, as .NET's forms leave it: Mono's form moves the
    /// focus with it. Alt+Up, as Alt+Down, opens or closes a list: Mono's takes it for Up.
    /// Tab and Shift+Tab on a link label move the focus on from it, as from .NET's label past its last
    /// link: Mono's selects its first link again and keeps the focus.
    /// </summary>
    public sealed class DialogButtons : IMessageFilter
    {
        // Mono's own members: the form's result behind its setter, a control's event handlers and
        // the key of its Click handlers among them, and a combo's list with its highlighted item.
        private static readonly FieldInfo FormResult = typeof(Form).GetField("dialog_result", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly PropertyInfo Events = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ClickEvent = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ComboList = typeof(ComboBox).GetField("listbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo BoxButtons = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic) == null ? null
            : typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo IsInputKey = typeof(Control).GetMethod("IsInputKey", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo ProcessDialogKey = typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly DialogButtons Filter = new DialogButtons();
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_CHAR = 0x0102;

        private readonly ConditionalWeakTable<Form, object> _hooked = new ConditionalWeakTable<Form, object>();
        private ComboBox _dropped;
        private int _selectedBeforeDrop;
        private string _textBeforeDrop;

        /// <summary>Run once by Main: each modal form of the program is taken in hand before its
        /// loop handles its first message.</summary>
        public static void Install()
        {
            if (FormResult == null || ClickEvent == null)
                return;
            Application.RemoveMessageFilter(Filter);
            Application.AddMessageFilter(Filter);
            Application.ThreadException -= ShowException;
            Application.ThreadException += ShowException;
        }

        private static void ShowException(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
                if (dialog.ShowDialog() == DialogResult.Abort)
                    Application.Exit();
        }

        public bool PreFilterMessage(ref Message m)
        {
            Keys key = (Keys)m.WParam;
            TabControl tabs = null;
            if (m.Msg == WM_KEYDOWN && (Control.ModifierKeys & Keys.Control) != 0 && (key == Keys.Tab || key == Keys.PageDown || key == Keys.PageUp))
                for (Control parent = Control.FromHandle(m.HWnd); parent != null && tabs == null; parent = parent.Parent)
                    tabs = parent as TabControl;
            if (tabs != null && !tabs.Focused && tabs.TabCount > 0)
            {
                bool forward = key == Keys.PageDown || key == Keys.Tab && (Control.ModifierKeys & Keys.Shift) == 0;
                // The field is left first: a field whose input is refused keeps the focus and the page.
                if (tabs.Focus() && tabs.Focused)
                {
                    tabs.SelectedIndex = (tabs.SelectedIndex + (forward ? 1 : tabs.TabCount - 1)) % tabs.TabCount;
                    tabs.SelectedTab.SelectNextControl(null, true, true, true, false);
                }
                return true;
            }
            Control focused = (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && key >= Keys.Left && key <= Keys.Down
                && (Control.ModifierKeys & (Keys.Alt | Keys.Control)) != 0 ? Control.FromHandle(m.HWnd) : null;
            // Only in the program's dialogs: the main window's menu bar takes an Alt that no key message followed.
            focused = focused != null && focused.FindForm() != null && focused.FindForm().Modal ? focused : null;
            ComboBox dropping = focused as ComboBox ?? (focused == null ? null : focused.Parent as ComboBox);
            if (dropping != null && (Control.ModifierKeys & Keys.Alt) != 0 && (key == Keys.Up || key == Keys.Down))
            {
                dropping.DroppedDown = !dropping.DroppedDown;
                return true;
            }
            if (focused != null && !(bool)IsInputKey.Invoke(focused, new object[] { key | Control.ModifierKeys }))
            {
                WndProc.Invoke(focused, new object[] { m });
                return true;
            }
            LinkLabel link = m.Msg == WM_KEYDOWN && key == Keys.Tab && (Control.ModifierKeys & (Keys.Alt | Keys.Control)) == 0
                ? Control.FromHandle(m.HWnd) as LinkLabel : null;
            if (link != null && link.Parent != null)
            {
                ProcessDialogKey.Invoke(link.Parent, new object[] { key | Control.ModifierKeys });
                return true;
            }
            Control control = m.Msg == WM_KEYDOWN && (key == Keys.Escape || key == Keys.Return || key == Keys.F4) ? Control.FromHandle(m.HWnd) : null;
            ComboBox combo = control as ComboBox ?? (control == null ? null : control.Parent as ComboBox);
            if (combo != null && key == Keys.F4 && !combo.DroppedDown)
            {
                combo.DroppedDown = true;
                return true;
            }
            if (combo != null && combo.DroppedDown)
            {
                // Return and F4 take the item under the pointer or the keys, as .NET's list does; Escape the one from before.
                object list = key != Keys.Escape && ComboList != null ? ComboList.GetValue(combo) : null;
                PropertyInfo highlighted = list == null ? null : list.GetType().GetProperty("HighlightedIndex", BindingFlags.Public | BindingFlags.Instance);
                if (highlighted != null && (int)highlighted.GetValue(list, null) >= 0)
                    combo.SelectedIndex = (int)highlighted.GetValue(list, null);
                else if (key == Keys.Escape && combo == _dropped)
                {
                    combo.SelectedIndex = _selectedBeforeDrop;
                    // A box that takes typing gets back its text too (one that is no item of the list).
                    if (combo.DropDownStyle != ComboBoxStyle.DropDownList)
                        combo.Text = _textBeforeDrop;
                }
                combo.DroppedDown = false;
                return true;
            }
            Form box = m.Msg == WM_CHAR && char.ToUpperInvariant((char)m.WParam) == 'I' && BoxButtons != null && Control.FromHandle(m.HWnd) != null
                ? Control.FromHandle(m.HWnd).FindForm() : null;
            if (box != null && box.GetType() == BoxButtons.DeclaringType)
            {
                Button[] buttons = (Button[])BoxButtons.GetValue(box);
                if (buttons.Length < 3 || buttons[2] == null)
                    return true;
            }
            object hooked;
            foreach (Form form in Application.OpenForms)
                if (form.Modal && !form.InvokeRequired && form.GetType().Assembly == typeof(DialogButtons).Assembly
                    && !_hooked.TryGetValue(form, out hooked))
                {
                    _hooked.Add(form, null);
                    HookButtons(form, form);
                }
            return false;
        }

        private static void HookButtons(Form form, Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button;
                if (button != null && button.DialogResult != DialogResult.None)
                {
                    DialogResult result = button.DialogResult;
                    // None: Mono's button leaves the form alone.
                    button.DialogResult = DialogResult.None;
                    EventHandlerList events = (EventHandlerList)Events.GetValue(button, null);
                    object key = ClickEvent.GetValue(null);
                    events[key] = Delegate.Combine(
                        new EventHandler(delegate { FormResult.SetValue(form, result); }),
                        events[key],
                        new EventHandler(delegate
                        {
                            if (form.Modal && form.Visible && form.DialogResult != DialogResult.None)
                                form.DialogResult = form.DialogResult;
                        }));
                }
                ComboBox combo = control as ComboBox;
                if (combo != null)
                    // Alt+Down in an open list raises DropDown again: the item from before stays the one from the first.
                    combo.DropDown += delegate { if (!combo.DroppedDown) { Filter._dropped = combo; Filter._selectedBeforeDrop = combo.SelectedIndex; Filter._textBeforeDrop = combo.Text; } };
                HookButtons(form, control);
            }
        }
    }
}
