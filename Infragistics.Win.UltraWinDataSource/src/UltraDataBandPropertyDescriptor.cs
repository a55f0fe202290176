#region Using directives

using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms.Design;


using Infragistics.Shared;

using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	#region UltraDataBandPropertyDescriptor

	internal class UltraDataBandPropertyDescriptor : PropertyDescriptor
	{
		private UltraDataBand band = null;
		private string bandDataMember = null;

		internal UltraDataBandPropertyDescriptor( UltraDataBand band )
			: base(band.Key,null)
		{
			this.Initialize( band );
		}

		internal void Initialize( UltraDataBand band )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
			// Saved so a replaced band can be found again by data member when this descriptor's
			// band is no longer valid.
			this.bandDataMember = band.GetBindingContextDataMember();
		}
        
		internal UltraDataBand Band
		{
			get
			{
				return this.band;
			}
		}

		public override string Name 
		{
			get 
			{
				return this.Band.Key;
			}
		}

		public override bool IsReadOnly 
		{
			get 
			{
				return this.Band.ReadOnlyResolved;
			}
		}

		public override Type PropertyType 
		{
			get 
			{
				return typeof( UltraDataRowsCollection );
			}
		}

		public override Type ComponentType 
		{
			get 
			{
				return typeof( UltraDataRow );
			}
		}

		public override bool CanResetValue(object component) 
		{
			return false;
		}

		internal void EnsureValidBand()
		{
			// A still valid band is kept; an invalid one is replaced only when the data source has
			// a band with the saved data member.
			if ( null != this.band && false == this.band.IsStillValid )
			{
				UltraDataSource dataSource = this.Band.DataSource;

				if ( null != dataSource )
				{
					UltraDataBand band = dataSource.GetBandWithDataMember( this.bandDataMember );

					if ( null != band )
						this.band = band;
				}
			}
		}
		
		public override object GetValue(object component) 
		{
			UltraDataRowsCollection returnValue = ( (UltraDataRow)component ).GetChildRows( this.Band, true, false );

			// A null child rows result happens for the top band or when the band held here has
			// been replaced in the data structure.
			if ( null == returnValue )
			{
				// if this is a topmost band then use the top level rows
				//
				if ( this.Band.IsTopMostBand )
				{
					// The top band has no parent row, so its rows come from the data source's root
					// rows collection.
					returnValue = this.Band.DataSource.Rows;
				}
				else
				{
					// Check to see if the original band was expired - if it was and
					// we still have a valid band in the data structure we should
					// update the property descriptor to use the valid band and
					// re-execute the query with a different starting band.
					UltraDataSource dataSource = this.Band.DataSource;
					// Assumes the expired band still has a data source; if no band matches, null
					// is returned to the caller.
					UltraDataBand band = dataSource.GetBandWithDataMember( this.bandDataMember );

					if ( null != band )
					{
						this.band = band;
						returnValue = ( (UltraDataRow)component ).GetChildRows( this.Band, true, false );
					}
				}
			}
			
			return returnValue;
		}

		public override void ResetValue(object component) 
		{

		}

		// Set the component to a new value
		public override void SetValue(object component, object value) 
		{
			// Child rows are exposed only for reading; the rows collection itself cannot be
			// replaced through binding.
			throw new NotSupportedException( );
		}

		// Return whether the value should be persisted
		public override bool ShouldSerializeValue(object component) 
		{
			return true;
		}
	}
	#endregion UltraDataBandPropertyDescriptor
}
