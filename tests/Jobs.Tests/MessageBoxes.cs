using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Jobs.Tests
{
    /// <summary>
    /// Answers the message boxes that the forms show, as a user would: OK, or the only button. Keeps
    /// each box's message. Runs from a timer of the test's thread, in the boxes' own message loops.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };

        public readonly List<string> Shown = new List<string>();

        public MessageBoxes()
        {
            _timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box draws its message rather than showing it in a control.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Shown.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.Controls.OfType<Button>().OrderBy(b => b.Text == "OK" ? 0 : 1).First().PerformClick();
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
