namespace Infragistics.Win.UltraWinSchedule.Printing {
    using System.Drawing.Drawing2D;
    using System.Diagnostics.CodeAnalysis;    

    /// <summary>
    /// Represents an element containing a scheduling control used as part of the print preview and printing process.
    /// </summary>    
    public class ScheduleControlPlaceHolderUIElement : UIElement {
        /// <summary>
        /// The value is resolved through the print document every time ScheduleControl is read, and
        /// the internal setter can retarget an existing element.
        /// </summary>
        private SchedulePlaceHolderType placeHolderType;

        internal ScheduleControlPlaceHolderUIElement( UIElement parent, SchedulePlaceHolderType placeHolderType )
            : base( parent ) {
            this.placeHolderType = placeHolderType;
        }
        
        /// <summary>
        /// This cast yields null if the element is hosted by another control type, and
        /// PrintDocument would then throw.
        /// </summary>
        private UltraSchedulePrintControl PrintControl {
            get {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        private UltraSchedulePrintDocument PrintDocument {
            get {
                return this.PrintControl.PrintDocument;
            }
        }

        /// <summary>
        /// Gets the UltraScheduleControlBase control being used to scheduling control used as part of the print preview and printing process.
        /// </summary>
        /// <returns>The UltraScheduleControlBase instance that is to be printed in place of this element.</returns>
        /// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
        /// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraScheduleControlBase"/>
        public UltraScheduleControlBase ScheduleControl {
            get {
                // The control is looked up on each read rather than cached, so it follows the
                // document's current mapping for this placeholder type.
                return this.PrintDocument.GetPlaceHolderControl( this.placeHolderType );
            }
        }

        internal SchedulePlaceHolderType PlaceHolderType {
            get { return this.placeHolderType; }
            set { this.placeHolderType = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the element is actually drawn (always returns false for ScheduleControlPlaceHolderUIElement).
        /// </summary>
        /// <returns>false</returns>
        public override bool IsElementDrawn {
            get { return false; }
        }       
    }
}
