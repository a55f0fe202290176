using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's date picker, bound to the dates of its business objects.
    /// </summary>
    public class EltaRiaUltraCalendarCombo : Infragistics.Win.UltraWinSchedule.UltraCalendarCombo
    {
        private bool _typing;
        private bool _changing;

        /// <summary>
        /// While a date is typed in the box, the object's date that its bindings read back after
        /// each character is not set again: it would rewrite the text being typed. Nor is it while
        /// the box's own change is being handed on (Mono's binding writes it straight back).
        /// </summary>
        public new object Value
        {
            get { return base.Value; }
            set
            {
                if (!_typing && !_changing)
                    base.Value = value;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (!_typing && !_changing)
                    base.Text = value;
            }
        }

        public EltaRiaUltraCalendarCombo()
        {
            DataBindings.CollectionChanged += new CollectionChangeEventHandler(DataBindings_CollectionChanged);
        }

        private void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Add)
                ((Binding)e.Element).Parse += new ConvertEventHandler(Binding_Parse);
        }

        /// <summary>
        /// The business objects keep their dates as text, no date as an empty one: a box without
        /// a date, showing its null label, writes that empty text back.
        /// </summary>
        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            if ((e.Value == null || e.Value == DBNull.Value || object.Equals(e.Value, NullDateLabel)) && e.DesiredType == typeof(string))
                e.Value = string.Empty;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            _changing = true;
            try
            {
                base.OnValueChanged(e);
            }
            finally
            {
                _changing = false;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _typing = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            _typing = false;
            base.OnLeave(e);
        }
    }
}
