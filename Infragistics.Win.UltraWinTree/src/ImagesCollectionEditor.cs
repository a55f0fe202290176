#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;

#endregion Using directives

namespace Infragistics.Win.UltraWinTree
{
	#region ImagesCollectionEditor

	/// <summary>
	/// This editor provides IComponent collection editing for multiple collections.
	/// </summary>
	public class ImagesCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// Initializes a new ImagesCollectionEditor object.
		/// </summary>
		/// <param name="type"></param>
		public ImagesCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// Creates an instance of an image. 
		/// </summary>
		/// <param name="itemType"></param>
		/// <returns></returns>
		protected override object CreateInstance(Type itemType)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.InitialDirectory = "c:\\" ;
			openDlg.Filter = "All image files (*.bmp,*.gif,*.jpg,*.jpeg,*.png,*.ico,*.emf,*.wmf)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.emf;*.wmf|Bitmap files (*.bmp,*.gif,*.jpg,*.jpeg,*.png,*.ico)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico|Metafiles(*.emf,*.wmf)|*.emf;*.wmf";
			openDlg.FilterIndex = 1 ;
			openDlg.RestoreDirectory = true ;

			Image image = null;
			// Cancelling the dialog returns null to the collection editor, and no item is created.
			if ( DialogResult.OK == openDlg.ShowDialog( ) && openDlg.FileName != null ) 
			{
				// The Bitmap keeps the chosen file open for as long as the image exists.
				image = new Bitmap( openDlg.FileName );
			}

			return image;
		}

	}

	#endregion //ImagesCollectionEditor 
}
