// Stand-in for the Csla business-object library: the two Windows Forms extender components
// that EltaRia.WindowsUI's forms place (ReadWriteAuthorization, BindingSourceRefresh), written from those forms' calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Csla.Windows
{
    /// <summary>Records, per control, whether authorization applies to it (set by the forms' designer code).</summary>
    [ProvideProperty("ApplyAuthorization", typeof(Control))]
    public class ReadWriteAuthorization : Component, IExtenderProvider
    {
        private readonly Dictionary<Control, bool> _sources = new Dictionary<Control, bool>();

        public ReadWriteAuthorization(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public bool GetApplyAuthorization(Control source)
        {
            bool value;
            return _sources.TryGetValue(source, out value) && value;
        }

        public void SetApplyAuthorization(Control source, bool value)
        {
            _sources[source] = value;
        }
    }

    /// <summary>Where ReadValuesOnChange is set, the source's controls read their values again after each write.</summary>
    [ProvideProperty("ReadValuesOnChange", typeof(BindingSource))]
    public class BindingSourceRefresh : Component, IExtenderProvider
    {
        private readonly Dictionary<BindingSource, bool> _sources = new Dictionary<BindingSource, bool>();

        public BindingSourceRefresh(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is BindingSource;
        }

        public bool GetReadValuesOnChange(BindingSource source)
        {
            bool value;
            return _sources.TryGetValue(source, out value) && value;
        }

        public void SetReadValuesOnChange(BindingSource source, bool value)
        {
            _sources[source] = value;
            source.BindingComplete -= Source_BindingComplete;
            if (value)
                source.BindingComplete += Source_BindingComplete;
        }

        private static void Source_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate && e.Binding != null)
                e.Binding.ReadValue();
        }
    }
}
