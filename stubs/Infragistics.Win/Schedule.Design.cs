// Stand-in for the type converters of the suite's core library (Infragistics.Win.Design) that the
// schedule part names: a sub-object and a collection of sub-objects show as expandable entries in
// a property grid.
using System.ComponentModel;

namespace Infragistics.Win.Design
{
	/// <summary>Shows a sub-object as an expandable entry.</summary>
	public partial class SubObjectTypeConverter : ExpandableObjectConverter
	{
	}

	/// <summary>Shows a collection of sub-objects as an expandable entry.</summary>
	public partial class SubObjectCollTypeConverter : ExpandableObjectConverter
	{
	}
}
