/*
 * Lets a property grid edit an OptionSetsCollection through a modal dialog: EditValue asks the
 * host for the Windows Forms editor service, shows the editing form over the collection and hands
 * back the same object, so all changes are made in place on that collection.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Type editor that shows a modal dialog for managing an OptionSetsCollection.
	/// </summary>
	public sealed class OptionSetsCollectionTypeEditor : UITypeEditor
	{
		IWindowsFormsEditorService edSvc = null;
		OptionSetsCollectionTypeEditorForm	editorForm = null;

		public OptionSetsCollectionTypeEditor() { }

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if( context != null && context.Instance != null && provider != null )
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (this.edSvc != null)
				{
					OptionSetsCollection optionSetsCollection = value as OptionSetsCollection;

					if ( optionSetsCollection == null )
						return value;

					editorForm = new OptionSetsCollectionTypeEditorForm( optionSetsCollection );

					edSvc.ShowDialog( this.editorForm );
				}
			}
			// Returned unchanged in every path, including when the context, provider, service or
			// collection is missing.
			return value;
		}
	}
}
