namespace Infragistics.Win.UltraWinSchedule.Printing {
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Security.Permissions;
    using System.Diagnostics.CodeAnalysis;
   

    /// <summary>    
    /// Represents a control that is printed or displayed in a print preview.
    /// </summary>
    /// <remarks>
    /// <p class="body">An UltraSchedulePrintControl is only used as part of the print preview or printing processing. It is
    /// analagous to its corresponding UltraControlBase-derived control such as <see cref="UltraControlBase"/> and 
    /// <see cref="UltraGridBase"/>. It has its own user interface and supports all appearance related information. It is derived from
    /// UltraControlBase.
    /// </p>
    /// </remarks>
    [ ToolboxItem(false)]
    public class UltraSchedulePrintControl : UltraControlBase {
        
        #region Private Variables
        private UltraSchedulePrintDocument document;
        private SchedulePrintControlUIElement controlElement;
        #endregion Private Variables
        
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        internal UltraSchedulePrintControl( UltraSchedulePrintDocument printDocument ) {
            // The document is stored before the main element is created, because that element
            // reads the document through this control during layout.
            this.document = printDocument;

            // A single main element is created per control and returned by ControlUIElement for
            // its whole lifetime.
            this.controlElement = new SchedulePrintControlUIElement( this );
        }
        #endregion Constructor

        #region Properties

        internal UltraSchedulePrintDocument PrintDocument {
            get {
                return this.document;
            }
        }
        #endregion Properties

        #region Base Class Overrides

        /// <summary>
        /// Returns the main UIElement object of the control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement {
            get {
                return this.controlElement;
            }
        }
        #endregion Base Class Overrides
    }
}
