/*
 * Builds a design-time form with a property grid that fills it, above a bottom strip of buttons.
 * The initial tab picks what the grid edits: the Groups collection for GroupsAndItems and the
 * control itself for any other tab. LoadSaveLayout also gives the Load button focus. The Load and
 * Save buttons each open a LoadSaveDialog modally, owned by this form, for the same control.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The design-time dialog in which the settings of an UltraExplorerBar are edited: the control's
	/// properties, or its groups and items, and the loading and saving of its layout.
	/// </summary>
	internal class DesignerDialog : Form
	{
		private UltraExplorerBar explorerBar;

		internal DesignerDialog( UltraExplorerBar explorerBar, DesignerDialogTab initialTab )
		{
			this.explorerBar = explorerBar;

			this.Text = "UltraExplorerBar Designer";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size( 420, 480 );

			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Fill;
			// The cast to object gives both branches of the conditional a common type.
			propertyGrid.SelectedObject = initialTab == DesignerDialogTab.GroupsAndItems ? (object)explorerBar.Groups : explorerBar;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;

			Button closeButton = new Button();
			closeButton.Text = "Close";
			// A DialogResult on the button closes the modal form without a Click handler.
			closeButton.DialogResult = DialogResult.OK;
			Button saveButton = new Button();
			saveButton.Text = "Save Layout";
			saveButton.Click += new EventHandler( this.OnSaveLayout );
			Button loadButton = new Button();
			loadButton.Text = "Load Layout";
			loadButton.Click += new EventHandler( this.OnLoadLayout );
			// The strip flows right to left, so Close, added first, sits at the right edge,
			// followed by Save and then Load.
			buttons.Controls.AddRange( new Control[] { closeButton, saveButton, loadButton } );

			// Docking is laid out from the last-added control back, so the bottom strip claims its
			// band first and the Fill grid takes what remains.
			this.Controls.Add( propertyGrid );
			this.Controls.Add( buttons );
			this.AcceptButton = closeButton;

			if ( initialTab == DesignerDialogTab.LoadSaveLayout )
				this.ActiveControl = loadButton;
		}

		private void OnLoadLayout( object sender, EventArgs e )
		{
			new LoadSaveDialog( this.explorerBar, LoadSaveDialogType.Load ).ShowDialog( this );
		}

		private void OnSaveLayout( object sender, EventArgs e )
		{
			new LoadSaveDialog( this.explorerBar, LoadSaveDialogType.Save ).ShowDialog( this );
		}
	}
}
