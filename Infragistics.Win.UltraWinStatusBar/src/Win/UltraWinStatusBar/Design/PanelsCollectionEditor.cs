using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System;

namespace Infragistics.Win.UltraWinStatusBar.Design
{
    /// <summary>
    /// Collection editor for UltraStatusPanelsCollection
    /// </summary>
    public class PanelsCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Holds the collection being edited only for the duration of EditValue; reset to null
        /// afterwards.
        /// </summary>
        private object editValue = null; // original collection
        private CollectionEditor.CollectionForm form = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public PanelsCollectionEditor(Type type) : base(type) { }

        /// <summary>
        /// Sets the object to be edited
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // store off the value for later
            editValue = value;

            // We need to unhook from SubObjectPropChanged or we can wind up
            // with a situation where the host (e.g. UltraStatusBar) has a
            // reference to the collection editor via this event handler and
            // will thus not go away.
            // 
            SubObjectPropChangeEventHandler subObjectHandler = null;
            // The handler is hooked only while the editor dialog is open and removed in finally,
            // so the collection does not keep the editor alive.
            UltraStatusPanelsCollection panelsCollection = value as UltraStatusPanelsCollection;
            if (panelsCollection != null)
            {
                subObjectHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                panelsCollection.SubObjectPropChanged += subObjectHandler;
            }

            object retValue = null;

            try
            {
                retValue = base.EditValue(context, provider, value);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (panelsCollection != null && subObjectHandler != null)
                    panelsCollection.SubObjectPropChanged -= subObjectHandler;
                panelsCollection = null;
            }

            // Cleared so later change notifications cannot reach a finished edit.
            editValue = null;

            return retValue;
        }

        private void OnSubObjectPropChanged( PropChangeInfo sender )
        {
            // we don't care about the changes besides the index change
            if (null == sender.FindPropId(StatusBarPropertyIds.Index))
                return;

            UltraStatusPanelsCollection panels = sender.Source as UltraStatusPanelsCollection;

            if (panels == null)
                return;

            object[] panelsArr = panels.All;

            // Copies the current order back into the edited collection so the dialog matches the
            // panels' new positions.
            SetItems(editValue, panelsArr);

            // The collection form does not pick up outside updates to the
            // edit value, so hand it the updated collection again
            //
            this.form.EditValue = editValue;
        }

        /// <summary>
        /// Creates the CollectionForm and returns it
        /// </summary>
        /// <returns></returns>
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            // Kept so OnSubObjectPropChanged can refresh the open dialog.
            this.form = base.CreateCollectionForm();
            return this.form;
        }
    }
}
