using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// UltraTabControl component. The visible UI component is represented by the UltraTabPageControl.
	/// </summary>
    [LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
    [UltraLicense( "UltraTabControl" )]
    [System.ComponentModel.Design.Serialization.DesignerSerializer( typeof( Infragistics.Shared.Serialization.UltraCodeDomSerializer ), typeof( System.ComponentModel.Design.Serialization.CodeDomSerializer ) )]
	[ToolboxBitmap( typeof( UltraTabControl ) )]
	public class UltraTabControl : UltraTabControlBase,
		Infragistics.Shared.IUltraLicensedComponent,
        ICodeDomSerializableEX,
        ICodeDomSerializable
    {
		#region Variables

		/// <summary>
		/// License specification for UltraTabControl.
		/// </summary>
		private UltraLicense license = null;

        /// <summary>
        /// Indicates whether the control is being serialized
        /// </summary>
        private bool serializing = false;

		#endregion Variables

		/// <summary>
		/// Creates an instance of Infragistics.Win.UltraWinTabControl.UltraTabControl. 
		/// </summary>
		public UltraTabControl()
			: base()
		{
			try 
			{
				// The validated license is kept so Dispose can release it. A missing license file
				// leaves the license null instead of failing construction.
				this.license = LicenseManager.Validate(typeof(UltraTabControl), this) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				// A missing license file is ignored.
			}
		}

		#region License

		/// <summary>
		/// Returns the license associated with this instance of Infragistics.Win.UltraWinTabControl.UltraTabControl.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		/// <summary>
		/// About object.
		/// </summary>
		[DesignOnly( true ), EditorBrowsable(EditorBrowsableState.Never), ParenthesizePropertyName( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), LocalizedDescription("LD_UltraTabControl_P_About"), LocalizedCategory("LC_Design"), Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		public object About 
		{					
			get	{ return null; }
		}

		#endregion

        #region Serialization

        internal bool Serializing
        {
            get
            {
                return this.serializing;
            }
        }

        /// <summary>
        /// Performs the processing necessary to initialize serialization of the control 
        /// and its children prior to serializing.
        /// </summary>
        /// <param name="serializationInfo">
        /// Contains a <see cref="UltraCodeDomSerializer"/> and other information related to 
        /// serialization.
        /// </param>
        void ICodeDomSerializable.BeforeSerialize( CodeDomSerializationInfo serializationInfo )
        {
            this.serializing = true;

            // Move the SharedControls to their Tab so that the
            // CodeDomSerializer will pick them up and serialize
            // them along with the Tab.
            this.ReparentSharedControlsToTab( null );
        }

        ///	<summary>
        ///	Performs the processing necessary to cleanup after serializing is completed.
        ///	</summary>	
        ///	<param name="serializationInfo">
        ///		Contains a <see cref="UltraCodeDomSerializer"/> and other info related to serialization.
        ///	</param>
        void ICodeDomSerializable.AfterSerialize( CodeDomSerializationInfo serializationInfo )
        {
            this.serializing = false;
        }


        /// <summary>
        /// Called after deserialization. Does nothing.
        /// </summary>
        /// <param name="manager">A designer serialization manager that can be used to get at many services that are relavent to designer serialization</param>
        void ICodeDomSerializable.AfterDeserialize( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
        }

        /// <summary>
        /// Performs processing necessary to complete the serialization of the control   
        /// and child controls after serialization has been completed
        /// </summary>
        /// <param name="manager">A designer serialization manager that can be used to intercept serialization/deserialization events and provides other services that can assist
        /// with serializbaility</param>
        void ICodeDomSerializableEX.AfterSerializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
            // Move the shared controls back now that the TabControl has been serialized.
            this.ReparentSharedControlsToTab( this.SelectedTab );
        }


        void ICodeDomSerializableEX.AfterDeserializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
        }

        #endregion //Serialization

        /// <summary>
        /// Releases the unmanaged resources used by the control (if any) and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // The license is only disposed on an explicit dispose; it is then cleared so a second
            // call does nothing.
            if ( disposing && null != this.license )
            {
                this.license.Dispose( );
                this.license = null;
            }

            // call base to Dispose all children and dispose the control.
            //
            base.Dispose( disposing );
        }
    }
}
