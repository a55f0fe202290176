/*
 * An EOF record that adds no fields or data of its own beyond its type.
 */
using System;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class EOF : RecordZeroSize
	{
		public override BIFFType Type { get {return BIFFType.EOF;}}
	
		public EOF() {}
	}
}
