using System;

namespace Infragistics.Win.UltraWinDataSource
{
	public partial class UltraDataRowsCollection
	{
		/// <summary>
		/// Rebuilds the cell data holder so that slot i belongs to the band's column i, keeping the
		/// cached values of the columns still in the band and dropping those of removed columns.
		/// </summary>
		private void SyncCellDataHolder( )
		{
			UltraDataColumnsCollection columns = this.band.Columns;
			ColumnTablePair[] holder = new ColumnTablePair[ columns.Count ];
			for ( int i = 0; i < holder.Length; i++ )
			{
				holder[ i ] = new ColumnTablePair( columns[ i ] );
				if ( null != this.cellDataHolder )
				{
					foreach ( ColumnTablePair old in this.cellDataHolder )
					{
						if ( old.column == columns[ i ] )
						{
							holder[ i ] = old;
							break;
						}
					}
				}
			}
			this.cellDataHolder = holder;
		}

		/// <summary>
		/// Rebuilds the child rows holder so that slot i belongs to the band's child band i, keeping
		/// the child rows of the bands still there and dropping those of removed bands.
		/// </summary>
		private void SyncChildRowsHolder( )
		{
			int count = this.band.HasChildBands ? this.band.ChildBands.Count : 0;
			BandTablePair[] holder = new BandTablePair[ count ];
			for ( int i = 0; i < count; i++ )
			{
				UltraDataBand childBand = this.band.ChildBands[ i ];
				holder[ i ] = new BandTablePair( childBand );
				if ( null != this.childRowsHolder )
				{
					foreach ( BandTablePair old in this.childRowsHolder )
					{
						if ( old.band == childBand )
						{
							holder[ i ] = old;
							break;
						}
					}
				}
			}
			this.childRowsHolder = holder;
		}
	}
}
