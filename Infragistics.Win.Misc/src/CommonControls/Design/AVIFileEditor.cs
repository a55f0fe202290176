using Infragistics.Shared;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Infragistics.Win.Misc.CommonControls.Design
{
	#region AVIFileEditor
	/// <summary>
	/// Defines an editor for an AVI file.
	/// </summary>
	public class AVIFileEditor : FileNameEditor
	{	
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="AVIFileEditor"/>.
		/// </summary>
		public AVIFileEditor()
		{
		}
		#endregion // Constructor
		
		#region Abstract/Virtual Methods

		#region InitializeDialog
		/// <summary>
		/// Uses the specified <see cref="OpenFileDialog"/> to initialize the editor.
		/// </summary>
		/// <param name="openFileDialog">The <see cref="OpenFileDialog"/> to use to initialize the editor.</param>
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			// Title, filter and default extension come from the resource table, so changing the
			// accepted file types means editing those strings, not this method.
			openFileDialog.Title = SR.GetString("AviFileEditorDialogTitle");
			openFileDialog.Filter = SR.GetString("AviFileEditorDialogFilter");
			openFileDialog.DefaultExt = SR.GetString("AviFileEditorDialogDefaultExtension");
			// Only an existing file can be chosen, so the property never receives a name typed for
			// a file that does not exist.
			openFileDialog.CheckFileExists = true;
			// Shortcuts resolve to their target, so the stored path names the clip rather than the
			// link file.
			openFileDialog.DereferenceLinks = true;
		}
		#endregion // InitializeDialog

		#endregion // Abstract/Virtual Methods
	}
	#endregion // AVIFileEditor
}
