/*
 * Wraps an UltraDataBand in a type descriptor that exposes all of its properties except ChildBands
 * and Columns. Both GetProperties overloads fetch the base collection and pass it through the same
 * filter, so attribute-filtered and unfiltered queries hide the same two properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using Infragistics.Win.Misc;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDataSource.Design
{
	internal class UltraDataBandSurrogate : CustomTypeDescriptorAdapter
	{
		internal UltraDataBandSurrogate( UltraDataBand band ) : base( band )
		{
		}

		public override PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			PropertyDescriptorCollection pds = base.GetProperties( attributes );

			return FilterProperties( pds );
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			PropertyDescriptorCollection pds = base.GetProperties();

			return FilterProperties( pds );
		}

		/// <summary>
		/// Builds a new collection instead of changing the base one; names are compared exactly and
		/// case-sensitively, and the remaining descriptors keep their order.
		/// </summary>
		private PropertyDescriptorCollection FilterProperties( PropertyDescriptorCollection pds )
		{
			// remove the "ChildBands" & "Columns" properties
			ArrayList properties = new ArrayList();
			foreach( PropertyDescriptor pd in pds )
			{
				if ( pd.Name != "ChildBands" && 
					pd.Name != "Columns" )
					properties.Add( pd );
			}
			return new PropertyDescriptorCollection( (PropertyDescriptor[])properties.ToArray( typeof( PropertyDescriptor ) ) );
		}
	}
}
