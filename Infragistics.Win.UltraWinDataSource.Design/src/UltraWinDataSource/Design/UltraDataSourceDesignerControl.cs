/*
 * Hosts a grid that fills the control and is bound to the UltraDataSource given to InitializeFrom,
 * so edits made in the grid go straight to that source. Each committed cell edit sets IsDirty,
 * which raises DirtyStateChanged only when the flag actually changes, so listeners see one event
 * per transition. The mode is read from the current user's registry when the control is built and
 * written back only when SaveSettingsToRegistry is called. Registry errors are swallowed in both
 * directions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinDataSource.Design
{
	/// <summary>
	/// Edits the data of an UltraDataSource in a grid bound to it; reports when it holds changes
	/// that are not yet applied.
	/// </summary>
	public class UltraDataSourceDesignerControl : UserControl
	{
		public delegate void DirtyStateChangedEventHandler( object sender, DirtyStateChangedEventArgs e );

		public class DirtyStateChangedEventArgs : EventArgs
		{
			private bool dirtyState;

			public DirtyStateChangedEventArgs( bool dirtyState )
			{
				this.dirtyState = dirtyState;
			}

			public bool DirtyState { get { return this.dirtyState; } }
		}

		/// <summary>
		/// Per-user key under HKEY_CURRENT_USER that holds a single integer value named Mode.
		/// </summary>
		private const string REG_KEY = @"Software\Infragistics\UltraWinDataSource\DesignerControl";

		internal UltraGrid ultraGridDataEntry;
		private UltraDataSource ultraDataSource;
		private UltraDataSourceDesignerControlMode mode = UltraDataSourceDesignerControlMode.DataEntry;
		private bool isDirty;

		public event DirtyStateChangedEventHandler DirtyStateChanged;

		public UltraDataSourceDesignerControl()
		{
			this.ultraGridDataEntry = new UltraGrid();
			this.ultraGridDataEntry.Dock = DockStyle.Fill;
			// Every committed cell edit marks the control dirty; within this class only the
			// IsDirty setter can clear the flag again.
			this.ultraGridDataEntry.AfterCellUpdate += delegate( object sender, CellEventArgs e ) { this.IsDirty = true; };
			this.Controls.Add( this.ultraGridDataEntry );
			// Runs before the data source constructor calls InitializeFrom, so a stored mode
			// replaces the DataEntry default right away.
			this.ApplySettingsFromRegistry();
		}

		public UltraDataSourceDesignerControl( UltraDataSource ultraDataSource ) : this()
		{
			this.InitializeFrom( ultraDataSource, null );
		}

		/// <summary>Edits <paramref name="ultraDataSource"/>; the grid shows its rows.</summary>
		public void InitializeFrom( UltraDataSource ultraDataSource, UltraGridBase grid )
		{
			this.ultraDataSource = ultraDataSource;
			this.ultraGridDataEntry.DataSource = ultraDataSource;
		}

		public UltraDataSource UltraDataSource { get { return this.ultraDataSource; } }

		public UltraDataSourceDesignerControlMode Mode
		{
			get { return this.mode; }
			set { this.mode = value; }
		}

		public bool ShowNavigationTree;

		/// <summary>Whether the control holds edits not yet applied; a change raises DirtyStateChanged.</summary>
		public bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				// Setting the current value does nothing, so a run of cell edits raises
				// DirtyStateChanged once, on the change from false to true.
				if ( this.isDirty == value )
					return;
				this.isDirty = value;
				if ( this.DirtyStateChanged != null )
					this.DirtyStateChanged( this, new DirtyStateChangedEventArgs( value ) );
			}
		}

		private void ApplySettingsFromRegistry()
		{
			try
			{
				using ( RegistryKey subKey = Registry.CurrentUser.OpenSubKey( REG_KEY ) )
				{
					if ( subKey != null )
						this.mode = (UltraDataSourceDesignerControlMode)(int)subKey.GetValue( "Mode", (int)this.mode );
				}
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>Keeps the mode for the next time the control is shown.</summary>
		public void SaveSettingsToRegistry()
		{
			try
			{
				// CreateSubKey opens the key, or creates it first if it does not exist yet.
				using ( RegistryKey subKey = Registry.CurrentUser.CreateSubKey( REG_KEY ) )
				{
					if ( subKey != null )
						subKey.SetValue( "Mode", (int)this.mode );
				}
			}
			catch ( Exception )
			{
			}
		}
	}
}
