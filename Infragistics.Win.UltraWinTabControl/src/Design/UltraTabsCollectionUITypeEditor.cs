#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinTabs;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl.Design
{
    /// <summary>
    /// A class used to provide a custom UI for when the <see cref="UltraTabsCollection"/> type property is displayed in the PropertyGrid at design time.
    /// </summary>
    [ComVisible( false )]
	public class UltraTabsCollectionUITypeEditor : CollectionEditor
	{

		/// <summary>
		/// Creates an instance of the UltraTabsCollectionUITypeEditor
		/// </summary>
		public UltraTabsCollectionUITypeEditor() : base(typeof(Infragistics.Win.UltraWinTabControl.UltraTabsCollection))
		{
		}

		/// <summary>
		/// Overridden. Gets a value indicating whether the specified value of the property
		/// can be removed.
		/// </summary>
		/// <param name="value">The instance whose remove status is to be tested.</param>
		/// <returns>A value of true if the specified instance can be removed, otherwise false.</returns>
		/// <remarks>
		/// <para class="body">This override is necessary in order to notify the property browser that the control being edited has been changed.</para>
		/// </remarks>
		protected override bool CanRemoveInstance(object value)
		{
			// Before we allow this item to be removed, tell the component change service
			// that the component is changing so that it can capture its current state.
			//
			if ( null != this.Context && this.Context.Instance is UltraTabControlBase )
			{
				// Raising changing and changed before removal lets the designer capture the
				// control's state so the removal can be undone.
				IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

                if (changeService != null)
                {
                    changeService.OnComponentChanging(this.Context.Instance, null);
                    changeService.OnComponentChanged(this.Context.Instance, null, null, null);
                }
			}

            // Finished.
            return base.CanRemoveInstance( value );
		}

        /// <summary>
        /// Overridden. Destroys the indicated instance.
        /// </summary>
        /// <param name="instance">The UltraTab instance to be destroyed.</param>
        protected override void DestroyInstance(object instance)
        {
            if ( instance is UltraTab )
            {
                UltraTab tab = (UltraTab)instance;

				// The tab page has to be unparented by hand before the tab itself is destroyed.
				tab.DestroyTabPage( );
            }
            
            base.DestroyInstance( instance );
        }

        /// <summary>
        /// See <see cref="System.ComponentModel.Design.CollectionEditor"/> for more information.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // When bound we don't want to support editing
            //
            if (context != null && context.Instance is UltraTabControlBase )
            {
                UltraTabControlBase control = context.Instance as UltraTabControlBase;
				// A bound control offers no collection editor, since its tabs come from the data
				// source.
				if ( control.IsBound )
					return UITypeEditorEditStyle.None;
            }

            return base.GetEditStyle(context);
        }

        /// <summary>
        /// See <see cref="System.ComponentModel.Design.CollectionEditor"/> for more information.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The selection is saved before editing and put back afterwards if that tab still
            // exists, because adding and removing in the editor can change it.
            UltraTab selectedTab = null;
            UltraTabControlBase tabControl = null;

            if ( context != null ) 
            {
                tabControl = context.Instance as UltraTabControlBase;

                if ( tabControl != null ) 
                    selectedTab = tabControl.SelectedTab;	
            }

            // pass the buck
            object retVal = base.EditValue(context, provider, value);

            if ( selectedTab != null && tabControl.Tabs.Contains( selectedTab ) ) 
                tabControl.SelectedTab = selectedTab;

            return retVal;
        }
	}
}
