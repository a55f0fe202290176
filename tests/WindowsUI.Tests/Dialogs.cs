using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsUI.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test shows, as a user would: each step waits
    /// for a shown form of its type and clicks its button with the given text. Runs from a timer of
    /// the test's thread, in the dialogs' own message loops.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        private readonly Queue<Tuple<Type, string>> _steps = new Queue<Tuple<Type, string>>();
        private readonly Timer _timer = new Timer();

        /// <summary>The dialogs answered, in order.</summary>
        public readonly List<Type> Answered = new List<Type>();

        public Dialogs Click<T>(string button) where T : Form
        {
            _steps.Enqueue(Tuple.Create(typeof(T), button));
            return this;
        }

        public Dialogs()
        {
            _timer.Interval = 100;
            _timer.Tick += delegate
            {
                if (_steps.Count == 0) return;
                Tuple<Type, string> step = _steps.Peek();
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && step.Item1.IsInstanceOfType(f));
                if (form == null) return;
                _steps.Dequeue();
                Answered.Add(step.Item1);
                Button button = form.Controls.OfType<Button>().Single(b => b.Text == step.Item2);
                // A button the user could not click closes the dialog unanswered rather than
                // leaving the test waiting.
                if (button.Enabled) button.PerformClick(); else form.Close();
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
