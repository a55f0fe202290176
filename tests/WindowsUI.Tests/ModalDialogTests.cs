/*
 * Drives the program's modal dialogs while they run, the way a user would. Run starts a WinForms
 * timer and then opens the dialog, whose own modal loop keeps the timer ticking. On each tick, the
 * current step checks whether what it waits for is there and acts by posting messages or setting
 * fields. Mono's private keyboard state, message posting and X11 focus are reached by reflection.
 * Each step records values in the test's locals, and those are asserted after the dialog closes.
 * The class fixture supplies the practice database, and every test starts logged in as admin.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Security;
using EltaRia.WindowsUI;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace WindowsUI.Tests
{
    /// <summary>
    /// The program's modal dialogs as MainForm opens them, answered step by step as a user would,
    /// with the dialog set-up that Main makes.
    /// </summary>
    public class ModalDialogTests : IClassFixture<PracticeFixture>
    {
        public ModalDialogTests()
        {
            // xUnit builds a new instance for each test, so this login and DialogButtons.Install
            // run before every test.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            DialogButtons.Install();
        }

        // Runs the steps in order on a timer while show runs: each step returns false, having done
        // nothing, until what it waits for is there. Past a minute, the open dialogs are closed.
        private static void Run(Action show, params Func<bool>[] steps)
        {
            // Counts the steps that have succeeded; it is checked against steps.Length once show
            // returns.
            int next = 0;
            DateTime deadline = DateTime.Now.AddMinutes(1);
            // A Forms timer ticks through the message loop, so it keeps ticking inside the
            // ShowDialog loop that show enters; at 100 ms there are about 600 ticks before the
            // deadline.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // Closing every modal form lets show return, so a stuck test fails at the
                    // final assertion instead of hanging.
                    if (DateTime.Now > deadline)
                        Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                    else if (next < steps.Length && steps[next]())
                        next++;
                };
                timer.Start();
                // Blocks until the dialog closes; the timer is disposed after that, when the using
                // block ends.
                show();
            }
            Assert.Equal(steps.Length, next);
        }

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        // The tests' display has no window manager: the focus goes to the dialog as one would put it there.
        private static void FocusOn(Form form)
        {
            // The X display connection is read from XplatUIX11's private static DisplayHandle
            // field and passed with the form's window handle.
            XSetInputFocus((IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                .GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), form.Handle, 0, IntPtr.Zero);
        }

        // A first step: the form of type T, once it shows, is handed to found and given the focus.
        private static Func<bool> FocusedWhenShown<T>(Action<T> found) where T : Form
        {
            // Succeeds once, on the first tick where a visible form of type T exists; until then
            // it returns false and does nothing.
            return () =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return false;
                found(form);
                FocusOn(form);
                return true;
            };
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children; Single throws when the name matches no control or
            // several, so a renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        // Clicked after the timer's tick: a message box that the click shows runs its own loop,
        // in which the timer ticks again.
        private static void Click(Button button)
        {
            // Without BeginInvoke, the click would run inside the tick while next is not yet
            // incremented, and the nested loop's ticks would run this same step again. Posting it
            // lets Run count the step first.
            button.BeginInvoke((Action)button.PerformClick);
        }

        // Typed into the box and left: the box's binding writes the text to its object.
        private static void Type(Form form, string box, string text)
        {
            TextBox textBox = Find<TextBox>(form, box);
            // Setting Text does not move focus, so the validation that normally writes the value
            // never runs; each binding is written by hand instead.
            textBox.Text = text;
            foreach (Binding binding in textBox.DataBindings)
                binding.WriteValue();
        }

        // A key as the keyboard brings it: posted to the control, read by the dialog's own loop
        // (its message filters, then the control's and the form's key processing).
        private static void Press(Control control, Keys key)
        {
            // 0x0100 is WM_KEYDOWN with the key code as wParam; no key-up is posted.
            Post(control.Handle, 0x0100, (int)key, 0);
        }

        // A modifier held down, as the X server's key events leave it in Mono's keyboard state.
        private static void Hold(Keys modifier, bool down)
        {
            Assembly forms = typeof(Form).Assembly;
            // Mono's private keyboard object is fetched so its key-state table can be changed
            // directly.
            object keyboard = forms.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            // The table is indexed by key code, and the high bit 0x80 marks a key as down. A held
            // modifier stays down until Hold is called again with false, which each test does in
            // its next step.
            state[(int)modifier] = (byte)(down ? 0x80 : 0);
        }

        private static void Post(IntPtr handle, int message, int wParam, int lParam)
        {
            Assembly forms = typeof(Form).Assembly;
            // PostMessage is internal and takes Mono's Msg enum, so the int is converted with
            // Enum.ToObject, and the exact parameter types select the overload.
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { handle, Enum.ToObject(msg, message), (IntPtr)wParam, (IntPtr)lParam });
        }

        // The window that the keyboard's keys go to.
        private static IntPtr KeyboardFocus()
        {
            // Calls Mono's internal XplatUI.GetFocus; the result is the handle used to post a key
            // where the keyboard would send it.
            return (IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        private static Form MessageBoxShown()
        {
            // The message box form is matched by its type name, not by typeof.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>
        /// Returns false while no box is showing, so as a step it waits. Otherwise, before runs
        /// while the box is still open, then OK is clicked after the tick.
        /// </summary>
        private static bool AnswerMessageBox(Action before = null)
        {
            Form box = MessageBoxShown();
            if (box == null) return false;
            if (before != null) before();
            Click(box.Controls.OfType<Button>().Single(b => b.Text == "OK"));
            return true;
        }

        [Fact]
        public void ANewClientRefusedByItsRulesOrItsSaveKeepsItsFormOpenWithWhatWasTyped()
        {
            // The test's own order: a rules refusal, a save failure, then a success, each message
            // answered before the form is used again.
            MainForm main = new MainForm();
            ClientEditForm form = null;
            int shownTicks = 0;
            string codeAfterMessage = null;
            Run(main.ShowEditClient,
                () =>
                {
                    // A user sees the form before clicking: its loop has handled its first messages.
                    form = Application.OpenForms.OfType<ClientEditForm>().FirstOrDefault(f => f.Visible);
                    // Ticks one and two return false, so the form has been visible for three
                    // ticks, about 200 ms, before it is filled in.
                    if (form == null || ++shownTicks < 3) return false;
                    Type(form, "codeTextBox", "C901");
                    Click(Find<Button>(form, "okButton"));
                    return true;
                },
                () => AnswerMessageBox(),
                () =>
                {
                    // Waits until the message box is gone; if the form had closed instead, the
                    // step never succeeds and Run's assertion fails.
                    if (MessageBoxShown() != null || !form.Visible) return false;
                    // The code is read after the refusal to prove the typed text survived it.
                    codeAfterMessage = Find<TextBox>(form, "codeTextBox").Text;
                    // Longer than the column that keeps it: the save fails.
                    Type(form, "nameTextBox", new string('i', 101));
                    Type(form, "emailTextBox", "c901@example.com");
                    Click(Find<Button>(form, "okButton"));
                    return true;
                },
                () => AnswerMessageBox(),
                () =>
                {
                    if (MessageBoxShown() != null || !form.Visible) return false;
                    Type(form, "nameTextBox", "Iota");
                    Click(Find<Button>(form, "okButton"));
                    return true;
                });
            Assert.Equal("C901", codeAfterMessage);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // IsNew being false shows the third OK actually saved the client.
            Assert.False(form.Client.IsNew);
            Assert.Equal("Iota", form.Client.Name);
        }

        [Fact]
        public void EscapeInAnOpenListClosesTheListOnlyAndASecondEscapeCancelsTheForm()
        {
            ProjectInvoiceEditForm form = null;
            ComboBox list = null;
            // Each flag starts opposite to its expected value, so a step that never ran fails its
            // assertion.
            bool openAfterFirst = false, listDownAfterFirst = true;
            string numberAfterFirst = null;
            // As the project form's Invoices > Add opens it.
            Run(() => { form = new ProjectInvoiceEditForm(); form.ShowDialog(); },
                () =>
                {
                    if (form == null || !form.Visible) return false;
                    // Set directly, with no binding written, so it only checks that the first
                    // Escape leaves the field alone.
                    Find<TextBox>(form, "invoiceNumberTextBox").Text = "INV-7";
                    list = Find<ComboBox>(form, "invoiceTypeCombo");
                    list.Focus();
                    list.DroppedDown = true;
                    // The Escape is only posted here; the dialog's loop handles it after this
                    // tick, before the next step reads the result.
                    Press(list, Keys.Escape);
                    return true;
                },
                () =>
                {
                    openAfterFirst = form.Visible;
                    listDownAfterFirst = list.DroppedDown;
                    numberAfterFirst = Find<TextBox>(form, "invoiceNumberTextBox").Text;
                    // The second Escape should end ShowDialog; because this is the last step, Run
                    // returns with next equal to 2.
                    Press(list, Keys.Escape);
                    return true;
                });
            Assert.True(openAfterFirst);
            Assert.False(listDownAfterFirst);
            Assert.Equal("INV-7", numberAfterFirst);
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        [Fact]
        public void EscapeInAnOpenClientListOfANewProjectLeavesTheProjectAsItWasAndTheFocusFree()
        {
            // A saved client gives the list at least one item for Down to move to.
            Client client = Client.NewClient();
            client.Code = "C902";
            client.Name = "Kappa";
            client.Email = "c902@example.com";
            client.Save();
            ProjectEditForm form = null;
            ComboBox list = null;
            TextBox name = null;
            int clientId = -1;
            string nameAfter = null;
            bool leftTheList = false;
            // As Projects > New opens it: the Client list opened, Down, Escape, then a click in the Name box.
            Run(new MainForm().ShowEditProject,
                FocusedWhenShown<ProjectEditForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    // clientCombo is a container; the ComboBox that takes the keys is its single
                    // direct child of that type.
                    list = Find<Control>(form, "clientCombo").Controls.OfType<ComboBox>().Single();
                    list.Focus();
                    list.DroppedDown = true;
                    Press(list, Keys.Down);
                    Press(list, Keys.Escape);
                    return true;
                },
                () =>
                {
                    clientId = form.Project.ClientId;
                    nameAfter = form.Project.Name;
                    name = Find<TextBox>(form, "nameTextBox");
                    // 0x0201 and 0x0202 are left button down and up, with wParam 1 for the left
                    // button. The lParam packs y into the high word and x into the low word: 5 <<
                    // 16 | 5 is 327685, the point (5, 5), because << binds tighter than |.
                    Post(name.Handle, 0x0201, 1, 5 << 16 | 5);
                    Post(name.Handle, 0x0202, 0, 5 << 16 | 5);
                    return true;
                },
                () =>
                {
                    leftTheList = name.Focused;
                    // A client picked, which let the form close before the mend.
                    list.Parent.GetType().GetProperty("Value").SetValue(list.Parent, client.Id);
                    form.Close();
                    return true;
                });
            // Zero shows that Down then Escape did not commit a client to the project.
            Assert.Equal(0, clientId);
            Assert.Equal("", nameAfter);
            Assert.True(leftTheList);
        }

        [Fact]
        public void CtrlPageDownInAFieldOfTheProjectFormShowsTheNextPageAndLeavesTheFieldAsItWas()
        {
            ProjectEditForm form = null;
            ComboBox status = null;
            TabControl tabs = null;
            int statusBefore = -1, statusAfter = -1, pageAfter = -1;
            // As Projects > New opens it: the Status list focused, then Ctrl+PageDown.
            Run(new MainForm().ShowEditProject,
                FocusedWhenShown<ProjectEditForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    status = Find<ComboBox>(form, "statusCombo");
                    tabs = Find<TabControl>(form, "projectEditTabControl");
                    status.Focus();
                    // Recorded before the key so the assertion can show Ctrl+PageDown did not
                    // change the list's item.
                    statusBefore = status.SelectedIndex;
                    Hold(Keys.ControlKey, true);
                    // Control is held in the key state first, so this plain key-down arrives as
                    // Ctrl+PageDown.
                    Press(status, Keys.PageDown);
                    return true;
                },
                () =>
                {
                    Hold(Keys.ControlKey, false);
                    statusAfter = status.SelectedIndex;
                    pageAfter = tabs.SelectedIndex;
                    form.Close();
                    return true;
                });
            Assert.Equal(statusBefore, statusAfter);
            // Index 1 is the page after the first, which starts selected.
            Assert.Equal(1, pageAfter);
        }

        [Fact]
        public void ReturnInAnOpenListTakesTheHighlightedItemAndLeavesTheFormOpenAndEscapePutsBackTheItemFromBefore()
        {
            ProjectLogEditForm form = null;
            ComboBox list = null;
            bool openAfterReturn = false, listDownAfterReturn = true, listDownAfterEscape = true;
            // Worked values: if before is 0, Return after one Down makes picked 1, two more Downs
            // make moved 3, and Escape brings after back to 1.
            int before = -1, picked = -1, moved = -1, after = -1;
            // As the project form's Logs > Add opens it.
            Run(() => { form = new ProjectLogEditForm(Project.NewProject()); form.ShowDialog(); },
                () =>
                {
                    if (form == null || !form.Visible) return false;
                    list = Find<ComboBox>(form, "completeTimeCombo");
                    before = list.SelectedIndex;
                    list.Focus();
                    list.DroppedDown = true;
                    Press(list, Keys.Down);
                    Press(list, Keys.Return);
                    return true;
                },
                () =>
                {
                    openAfterReturn = form.Visible;
                    listDownAfterReturn = list.DroppedDown;
                    // Read after the list closed on Return; the form staying open is checked from
                    // openAfterReturn.
                    picked = list.SelectedIndex;
                    // Mono's list selects each item that the keys move to; Escape puts back the one from before.
                    list.DroppedDown = true;
                    Press(list, Keys.Down);
                    Press(list, Keys.Down);
                    return true;
                },
                () =>
                {
                    moved = list.SelectedIndex;
                    Press(list, Keys.Escape);
                    return true;
                },
                () =>
                {
                    listDownAfterEscape = list.DroppedDown;
                    after = list.SelectedIndex;
                    form.Close();
                    return true;
                });
            Assert.True(openAfterReturn);
            Assert.False(listDownAfterReturn);
            Assert.Equal(before + 1, picked);
            Assert.Equal(picked + 2, moved);
            Assert.False(listDownAfterEscape);
            Assert.Equal(picked, after);
        }

        [Fact]
        public void EscapeInAnOpenListOfABoxThatTakesTypingKeepsTheTextTypedBefore()
        {
            ResourceEditForm form = null;
            ComboBox list = null;
            string after = null;
            // As Resources > New opens it: "Oq" typed into Pre Name, its list opened, Down, Escape.
            Run(() => { form = new ResourceEditForm(Resource.NewResource()); form.ShowDialog(); },
                FocusedWhenShown<ResourceEditForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    list = Find<ComboBox>(form, "preNameCombo");
                    list.Focus();
                    // The box takes typing, so the text is set directly and must survive the
                    // list's Down and Escape.
                    list.Text = "Oq";
                    list.DroppedDown = true;
                    Press(list, Keys.Down);
                    Press(list, Keys.Escape);
                    return true;
                },
                () =>
                {
                    after = list.Text;
                    form.Close();
                    return true;
                });
            Assert.Equal("Oq", after);
        }

        [Fact]
        public void F4OrAltUpOpensAndClosesAListAndLeavesItsItem()
        {
            ScheduleForm form = null;
            ComboBox list = null;
            bool downAfterFirst = false, downAfterSecond = true, downAfterAltUp = false;
            int before = -1, afterAltUp = -2;
            // As the Scheduling view opens it: F4 on the start time list, F4 again, then Alt+Up.
            Run(() => { form = new ScheduleForm(DateTime.Today.AddHours(8), DateTime.Today.AddHours(17)); form.ShowDialog(); },
                () =>
                {
                    if (form == null || !form.Visible) return false;
                    list = Find<ComboBox>(form, "startTimeCombo");
                    list.Focus();
                    Press(list, Keys.F4);
                    return true;
                },
                () =>
                {
                    downAfterFirst = list.DroppedDown;
                    Press(list, Keys.F4);
                    return true;
                },
                () =>
                {
                    downAfterSecond = list.DroppedDown;
                    before = list.SelectedIndex;
                    // Keys.Menu is the Alt key; 0x0104 is WM_SYSKEYDOWN, the message for a key
                    // pressed with Alt held.
                    Hold(Keys.Menu, true);
                    Post(list.Handle, 0x0104, (int)Keys.Up, 0);
                    return true;
                },
                () =>
                {
                    Hold(Keys.Menu, false);
                    downAfterAltUp = list.DroppedDown;
                    afterAltUp = list.SelectedIndex;
                    // The list is closed before the form, so no dropped-down list is left open
                    // when the dialog ends.
                    list.DroppedDown = false;
                    form.Close();
                    return true;
                });
            Assert.True(downAfterFirst);
            Assert.False(downAfterSecond);
            Assert.True(downAfterAltUp);
            Assert.Equal(before, afterAltUp);
        }

        [Fact]
        public void EscapeInAnOpenCalendarClosesTheCalendarOnlyAndKeepsTheDateFromBefore()
        {
            MainLeaveScheduleForm form = null;
            UltraCalendarCombo start = null;
            bool downBefore = false, openAfter = false, downAfter = true;
            object before = null, after = null;
            // As the Scheduling view opens it for Schedule Unavailable Time.
            Run(() => { form = new MainLeaveScheduleForm(Resource.NewResource(), DateTime.Today, DateTime.Today); form.ShowDialog(); },
                FocusedWhenShown<MainLeaveScheduleForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    start = Find<UltraCalendarCombo>(form, "startDateCombo");
                    start.Focus();
                    before = start.Value;
                    start.DroppedDown = true;
                    downBefore = start.DroppedDown;
                    // The calendar combo's inner TextBox is the control with the keyboard focus,
                    // so the Escape is posted there.
                    Press(start.Controls.OfType<TextBox>().Single(), Keys.Escape);
                    return true;
                },
                () =>
                {
                    openAfter = form.Visible;
                    downAfter = start.DroppedDown;
                    after = start.Value;
                    form.Close();
                    return true;
                });
            Assert.True(downBefore);
            Assert.True(openAfter);
            Assert.False(downAfter);
            Assert.Equal(before, after);
        }

        [Fact]
        public void AltDownOnADateFieldOpensItsCalendar()
        {
            ResourceScheduleForm form = null;
            UltraCalendarCombo start = null;
            bool downAfter = false;
            // As the project form's Resources > Add opens it: Alt+Down on Scheduled Start.
            Run(() => { form = new ResourceScheduleForm(); form.ShowDialog(); },
                FocusedWhenShown<ResourceScheduleForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    start = Find<UltraCalendarCombo>(form, "scheduledStartCombo");
                    start.Focus();
                    Hold(Keys.Menu, true);
                    // Alt+Down is sent to the inner TextBox as a system key, with Alt held in the
                    // key state.
                    Post(start.Controls.OfType<TextBox>().Single().Handle, 0x0104, (int)Keys.Down, 0);
                    return true;
                },
                () =>
                {
                    Hold(Keys.Menu, false);
                    downAfter = start.DroppedDown;
                    start.DroppedDown = false;
                    form.Close();
                    return true;
                });
            Assert.True(downAfter);
        }

        [Fact]
        public void AClickOnAListsArrowAfterADateFieldTakesTheKeysSoEscapeClosesTheList()
        {
            ResourceEditForm form = null;
            ComboBox list = null;
            bool openAfter = false, downBefore = false, downAfter = true;
            // As Resources > New opens it: the Start Date field is used, then the Pre Name list's arrow is clicked.
            Run(() => { form = new ResourceEditForm(Resource.NewResource()); form.ShowDialog(); },
                FocusedWhenShown<ResourceEditForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    Find<UltraCalendarCombo>(form, "startDateCombo").Focus();
                    list = Find<ComboBox>(form, "preNameCombo");
                    // A click on its arrow, as the pointer brings it.
                    Post(list.Handle, 0x0201, 1, (list.Height / 2 << 16) | (list.Width - 8));
                    Post(list.Handle, 0x0202, 0, (list.Height / 2 << 16) | (list.Width - 8));
                    return true;
                },
                () =>
                {
                    downBefore = list.DroppedDown;
                    // Escape goes to whatever window has the keyboard focus, not to the list, so
                    // it closes the list only if the click moved the keys there.
                    Post(KeyboardFocus(), 0x0100, (int)Keys.Escape, 0);
                    return true;
                },
                () =>
                {
                    openAfter = form.Visible;
                    downAfter = list.DroppedDown;
                    form.Close();
                    return true;
                });
            Assert.True(downBefore);
            Assert.True(openAfter);
            Assert.False(downAfter);
        }

        [Fact]
        public void TabOnALinkOfAUsersRolesMovesTheFocusOn()
        {
            UserAdminForm form = null;
            LinkLabel link = null;
            bool onLinkBefore = false, onLinkAfter = true;
            // As Tools > Admin > Security > Users opens it: a user selected, Tab onto Select All, Tab again.
            Run(() => { form = new UserAdminForm(); form.ShowDialog(); },
                FocusedWhenShown<UserAdminForm>(shown => form = shown),
                () =>
                {
                    if (Form.ActiveForm != form) return false;
                    // Selecting a user shows that user's roles; the link is looked for on a later
                    // tick, once the selection has been handled.
                    Find<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "usersGrid").Rows[0].Selected = true;
                    return true;
                },
                () =>
                {
                    // Several controls may share this name, so the visible one is taken, and the
                    // step waits until it appears.
                    link = form.Controls.Find("selectAllLink", true).OfType<LinkLabel>().FirstOrDefault(l => l.Visible);
                    if (link == null) return false;
                    link.Focus();
                    onLinkBefore = link.Focused;
                    Press(link, Keys.Tab);
                    return true;
                },
                () =>
                {
                    onLinkAfter = link.Focused;
                    form.Close();
                    return true;
                });
            Assert.True(onLinkBefore);
            Assert.False(onLinkAfter);
        }

        [Fact]
        public void AnExistingDatabaseNameIsRefusedOnceAndTheUserIsLeftInTheBox()
        {
            SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(Database.SWConnection);
            MainForm main = new MainForm();
            PracticeWizardForm wizard = null;
            int refusals = 0;
            int quietTicks = 0;
            bool leftInTheBox = false;
            // The wizard's buttons are found by their text among the direct children of its
            // practiceWizard control.
            Func<string, Button> wizardButton = text => Find<Control>(wizard, "practiceWizard").Controls.OfType<Button>().Single(b => b.Text == text);
            Run(main.ShowPracticeWizard,
                () =>
                {
                    wizard = Application.OpenForms.OfType<PracticeWizardForm>().FirstOrDefault(f => f.Visible);
                    if (wizard == null) return false;
                    Find<TextBox>(wizard, "practiceNameTextBox").Text = "Second";
                    // Any existing folder works for the path; only the database step is under
                    // test.
                    Find<TextBox>(wizard, "practicePathTextBox").Text = System.IO.Path.GetTempPath();
                    wizardButton("&Next >").PerformClick();
                    Find<Control>(wizard, "sqlServerCombo").Text = connection.DataSource;
                    Find<TextBox>(wizard, "passwordTextBox").Text = connection.Password;
                    // Clicked after the tick because testing the connection shows a message box,
                    // which the next step answers.
                    Click(Find<Button>(wizard, "testSQLConnectionButton"));
                    return true;
                },
                () => AnswerMessageBox(),
                () =>
                {
                    if (MessageBoxShown() != null) return false;
                    wizardButton("&Next >").PerformClick();
                    TextBox name = Find<TextBox>(wizard, "databaseNameTextBox");
                    // The fixture's own database, upper-cased, so the refusal has to match the
                    // existing name regardless of case.
                    name.Text = connection.InitialCatalog.ToUpper();
                    // What Tab does: the next control is selected.
                    wizard.BeginInvoke((Action)(() => wizard.SelectNextControl(name, true, true, true, true)));
                    return true;
                },
                () => AnswerMessageBox(() => refusals++),
                () =>
                {
                    // A refusal again is counted and answered with a new name, which ends them.
                    if (AnswerMessageBox(() => { refusals++; Find<TextBox>(wizard, "databaseNameTextBox").Text = "Second"; }))
                        return false;
                    // Ten ticks without a message box, about one second, pass before the focus is
                    // checked.
                    if (++quietTicks < 10) return false;
                    leftInTheBox = Find<TextBox>(wizard, "databaseNameTextBox").Focused;
                    Click(wizardButton("Cancel"));
                    return true;
                });
            Assert.Equal(1, refusals);
            Assert.True(leftInTheBox);
        }

        [Fact]
        public void AnErrorLeftByAHandlerIsShownAndTheFormGoesOn()
        {
            RestoreForm form = null;
            FileDialog files = null;
            string notABackup = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(notABackup, "code,name\nC1,One\n");
            bool shown = false, openAfter = false;
            // As File > Restore opens it: "..." beside the backup file, and a CSV file picked in the file
            // dialog, which the form's handler reads as a backup's connection string and can't (first commit).
            Run(() => { form = new RestoreForm(); form.ShowDialog(); },
                () =>
                {
                    if (form == null || !form.Visible) return false;
                    // The form's private file dialog field is read so the next step can fill it
                    // in.
                    files = (FileDialog)typeof(RestoreForm).GetField("openBackupFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // Pressed with the mouse: what its handler leaves goes where a click's does.
                    Button browse = Find<Button>(form, "backupPathButton");
                    Post(browse.Handle, 0x0201, 1, 5 << 16 | 5);
                    Post(browse.Handle, 0x0202, 0, 5 << 16 | 5);
                    return true;
                },
                () =>
                {
                    // Waits for another visible modal form, which is the file dialog opened by the
                    // posted click.
                    if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible && f != form)) return false;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(files)).Text = notABackup;
                    // The file name is typed into the dialog's private name box, and its open
                    // button is clicked after the tick.
                    Click((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(files));
                    return true;
                },
                () =>
                {
                    // The error the handler leaves is expected as a visible ThreadExceptionDialog;
                    // closing it lets the restore form carry on.
                    Form error = Application.OpenForms.OfType<ThreadExceptionDialog>().FirstOrDefault(f => f.Visible);
                    if (error == null) return false;
                    shown = true;
                    error.Close();
                    return true;
                },
                () =>
                {
                    openAfter = form.Visible;
                    form.Close();
                    return true;
                });
            // Reached only after Run returns, so the temp file outlives a test that throws during
            // Run.
            System.IO.File.Delete(notABackup);
            Assert.True(shown);
            Assert.True(openAfter);
        }
    }
}
