using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Scheduling.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test shows, as a user would: each step waits
    /// for a shown form of its type, fills it in and clicks the button with the text it returns.
    /// Runs from a timer of the test's thread, in the dialogs' own message loops.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        private readonly Queue<Tuple<Type, Func<Form, string>>> _steps = new Queue<Tuple<Type, Func<Form, string>>>();
        private readonly Timer _timer = new Timer { Interval = 100 };
        private Form _answered;

        /// <summary>The dialogs answered, in order.</summary>
        public readonly List<Type> Answered = new List<Type>();

        /// <summary>The messages of the message boxes shown, each answered with its first button.</summary>
        public readonly List<string> Messages = new List<string>();

        public Dialogs Click<T>(string button) where T : Form
        {
            return Answer<T>(form => button);
        }

        public Dialogs Answer<T>(Func<T, string> answer) where T : Form
        {
            _steps.Enqueue(Tuple.Create(typeof(T), (Func<Form, string>)(form => answer((T)form))));
            return this;
        }

        public Dialogs()
        {
            _timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box draws its message rather than showing it in a control.
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    Buttons(box).First().PerformClick();
                }
                // A dialog that its answer left open (its own check refused it) is closed, so that
                // the test goes on to fail rather than wait.
                if (_answered != null && _answered.Visible && Application.OpenForms.Cast<Form>().Last(f => f.Visible) == _answered)
                    _answered.Close();
                if (_steps.Count == 0) return;
                Tuple<Type, Func<Form, string>> step = _steps.Peek();
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && step.Item1.IsInstanceOfType(f));
                if (form == null) return;
                _steps.Dequeue();
                Answered.Add(step.Item1);
                string text = step.Item2(form);
                Button button = Buttons(form).SingleOrDefault(b => b.Text == text);
                _answered = form;
                // A button the user could not click, or one the form has not (a form closed with
                // its title bar), closes the dialog unanswered rather than leaving the test
                // waiting. The click runs after this tick, so that the timer answers the message
                // boxes that it shows.
                form.BeginInvoke((Action)(() =>
                {
                    if (form.IsDisposed || !form.Visible) return;
                    if (button != null && button.Enabled) button.PerformClick(); else form.Close();
                }));
            };
            _timer.Start();
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button) yield return (Button)c;
                foreach (Button b in Buttons(c)) yield return b;
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
