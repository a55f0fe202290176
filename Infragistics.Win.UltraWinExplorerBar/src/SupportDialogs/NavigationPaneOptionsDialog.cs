/*
 * Lists the control's groups in collection order in a checked list, each one checked when the
 * group is visible. Move Up and Move Down shift the selected entry by one place and carry its
 * check state along. Both buttons are enabled only when NavigationAllowGroupReorder is set and a
 * neighbour exists in that direction. The control is left untouched until OK is pressed: OnOk then
 * moves each group to its list position and applies the check states. Cancel just closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;

namespace Infragistics.Win.SupportDialogs.NavigationPaneOptionsDialog
{
	/// <summary>
	/// The dialog in which the user picks which groups of an UltraExplorerBar in the Outlook navigation
	/// pane style are shown, and in which order. Changes are applied when OK is pressed.
	/// </summary>
	public class NavigationPaneOptionsDialog : Form
	{
		private UltraExplorerBar explorerBar;
		private CheckedListBox groupList = new CheckedListBox();
		private Button moveUpButton = new Button();
		private Button moveDownButton = new Button();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		/// <summary>
		/// Creates the dialog for the groups of <paramref name="explorerBar"/>.
		/// </summary>
		public NavigationPaneOptionsDialog( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;

			this.Text = "Navigation Pane Options";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 300, 220 );

			this.groupList.Bounds = new Rectangle( 8, 8, 196, 204 );
			this.groupList.CheckOnClick = true;
			// Every selection change recomputes whether the move buttons are enabled.
			this.groupList.SelectedIndexChanged += new EventHandler( this.OnSelectedGroupChanged );

			this.moveUpButton.Bounds = new Rectangle( 212, 8, 80, 24 );
			this.moveUpButton.Text = "Move Up";
			this.moveUpButton.Click += new EventHandler( this.OnMoveUp );

			this.moveDownButton.Bounds = new Rectangle( 212, 38, 80, 24 );
			this.moveDownButton.Text = "Move Down";
			this.moveDownButton.Click += new EventHandler( this.OnMoveDown );

			this.okButton.Bounds = new Rectangle( 212, 158, 80, 24 );
			this.okButton.Text = "OK";
			// Clicking OK runs OnOk to apply the changes, and the button's DialogResult then
			// closes the form.
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Click += new EventHandler( this.OnOk );

			this.cancelButton.Bounds = new Rectangle( 212, 188, 80, 24 );
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange( new Control[] { this.groupList, this.moveUpButton, this.moveDownButton, this.okButton, this.cancelButton } );

			foreach ( UltraExplorerBarGroup group in explorerBar.Groups )
				this.groupList.Items.Add( new GroupEntry( group ), group.Visible );

			// Called once here because no entry is selected yet (index -1), which leaves both move
			// buttons disabled.
			this.OnSelectedGroupChanged( this, EventArgs.Empty );
		}

		/// <summary>The UltraExplorerBar whose groups are listed.</summary>
		public UltraExplorerBar ExplorerBar
		{
			get { return this.explorerBar; }
		}

		private void OnSelectedGroupChanged( object sender, EventArgs e )
		{
			int index = this.groupList.SelectedIndex;
			bool allowReorder = this.explorerBar.NavigationAllowGroupReorder;

			this.moveUpButton.Enabled = allowReorder && index > 0;
			// For example, with 4 entries at index 3, Move Down is off because 3 < 3 fails, while
			// Move Up is on whenever reordering is allowed.
			this.moveDownButton.Enabled = allowReorder && index >= 0 && index < this.groupList.Items.Count - 1;
		}

		private void OnMoveUp( object sender, EventArgs e )
		{
			this.MoveSelected( -1 );
		}

		private void OnMoveDown( object sender, EventArgs e )
		{
			this.MoveSelected( 1 );
		}

		private void MoveSelected( int offset )
		{
			int index = this.groupList.SelectedIndex;
			int newIndex = index + offset;

			// Uses the same bounds as the button enabling: nothing is moved without a selection or
			// past either end.
			if ( index < 0 || newIndex < 0 || newIndex >= this.groupList.Items.Count )
				return;

			object entry = this.groupList.Items[ index ];
			// The check state is read before the removal because an entry re-inserted with Insert
			// comes back unchecked.
			bool isChecked = this.groupList.GetItemChecked( index );

			this.groupList.Items.RemoveAt( index );
			this.groupList.Items.Insert( newIndex, entry );
			this.groupList.SetItemChecked( newIndex, isChecked );
			// Setting SelectedIndex raises SelectedIndexChanged, which re-enables the buttons for
			// the new position.
			this.groupList.SelectedIndex = newIndex;
		}

		/// <summary>
		/// Applies the order and the shown state of the groups; a group that may not be hidden stays shown.
		/// </summary>
		private void OnOk( object sender, EventArgs e )
		{
			// Groups are placed from the top of the list down, and a group already at its list
			// position is not moved.
			for ( int i = 0; i < this.groupList.Items.Count; i++ )
			{
				UltraExplorerBarGroup group = ( (GroupEntry)this.groupList.Items[ i ] ).Group;

				if ( group.Index != i )
					this.explorerBar.Groups.ChangeIndexOf( group, i );

				bool visible = this.groupList.GetItemChecked( i );

				// A checked group is always shown. An unchecked group is hidden only when its
				// resolved settings allow hiding; otherwise its Visible is left unchanged.
				if ( visible || group.SettingsResolved.NavigationAllowHide )
					group.Visible = visible;
			}
		}

		/// <summary>
		/// Wraps a group so that the list shows the group's Text through ToString, while OnOk can
		/// still get the group back from the entry.
		/// </summary>
		private class GroupEntry
		{
			internal readonly UltraExplorerBarGroup Group;

			internal GroupEntry( UltraExplorerBarGroup group )
			{
				this.Group = group;
			}

			public override string ToString()
			{
				return this.Group.Text;
			}
		}
	}
}
