namespace Infragistics.Win.UltraWinTree.Design
{
    #region using statements



    using System;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    #endregion using statements

    /// <summary>
    /// Designer class for the UltraTree control.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The UltraTreeDesigner class is the Designer class for the UltraTree.  It provides a designer verb 
    /// that shows a dialog for loading and saving configuration files.
    /// </p>
    /// </remarks>
    public class UltraTreeDesigner : UltraControlDesigner
    {
        private bool verbsAdded = false;
        private DesignerVerb verbLoadSaveConfiguration = null;
   
        /// <summary>
        /// Verbs for the design-time tag of the UltraTree.
        /// </summary>
        public override System.ComponentModel.Design.DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection designVerbColl = base.Verbs;
                // The verb is created once per designer; later reads only refresh its enabled
                // state.
                if (false == this.verbsAdded && null != designVerbColl)
                {
                    // Only an UltraTree component gets the load/save verb; the flag is still set
                    // so the check is not repeated.
                    if (this.Component is UltraTree)
                    {
                        this.verbLoadSaveConfiguration = new DesignerVerb(Infragistics.Shared.SR.GetString("DesigntimeVerbLoadSaveConfiguration"), new System.EventHandler(this.LoadSaveConfiguration));
                        designVerbColl.Add(this.verbLoadSaveConfiguration);
                    }
                    this.verbsAdded = true;
                }
                // Runs on every read so the enabled state follows the current inherited status.
                this.SetVerbsEnabledStatus(this.Component as UltraTree);
                return designVerbColl;
            }
        }

        /// <summary>
        /// Performs designer initialization.
        /// </summary>
        /// <param name="component">The UltraTree control being initialized.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Make sure to call the base class's Initialize method
            base.Initialize(component);

            UltraTree ultraTree = component as UltraTree;
            this.SetVerbsEnabledStatus(ultraTree);
        }

        // ***** LOAD/SAVE CONFIGURATION *****.
        private void LoadSaveConfiguration(object sender, System.EventArgs e)
        {
            // IMPORTANT, because this dialog cares about the Control's Site
            // property, we can't create it in the designers constructor because
            // the site can be null in the designers constructor.
            //
            try
            {
                UltraTree tree = (UltraTree)this.Component;
                LoadSaveDialog dlg = new LoadSaveDialog(tree);
                
                // With a tree the dialog is owned by the control's window; otherwise it is shown
                // without an owner.
                if ( tree != null )
                    dlg.ShowDialog( tree );
                else
					dlg.ShowDialog();
            }
            catch ( System.Exception )
            {
                // Swallow the exceptions.
            }

        }

        /// <summary>
        /// Does nothing until the verb exists and a tree is supplied, so calling it from Initialize
        /// before Verbs is read is harmless.
        /// </summary>
        private void SetVerbsEnabledStatus( UltraTree tree )
        {
            if ( this.verbLoadSaveConfiguration == null )
                return; 
            
            if (tree == null)
                return; 

            // Inherited components cannot have their configuration loaded or saved from this verb.
            this.verbLoadSaveConfiguration.Enabled = !this.Inherited;

        }
    }
}
