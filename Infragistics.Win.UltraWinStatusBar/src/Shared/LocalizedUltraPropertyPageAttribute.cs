using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// An LocalizedPropertyPageAttribute class is used to mark a property page that should be dynamically created
	/// by a UltraPropertyGrid control when some action occurs - typically when the user clicks on the 
	/// control's ... button.
	/// </summary>
	[
		AttributeUsage(AttributeTargets.Class, AllowMultiple=true)
	]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		#region Constructors

		/// <summary>
		/// Constructor for the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">A string representing the caption that should be used for the tab associated with the page</param>
		/// <param name="ultraPropControlType">A System.Type object associated with the control that allows the user to edit values for the page.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType) {}

		/// <summary>
		/// Constructor for the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">A string representing the caption that should be used for the tab associated with the page</param>
		/// <param name="ultraPropControlType">A <see cref="Type"/> object associated with the control that allows the user to edit values for the page or the name of the type.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType) {}

		#endregion constructors

		#region TabCaption

		/// <summary>
		/// TabCaption of the page.  This is the string that is displayed on the tab of the page when it's displayed.
		/// </summary>
		public override string TabCaption
		{
			// The base caption is used as a resource key, looked up on every read without caching,
			// and never customized.
			get { return SR.GetUncustomizedString(base.TabCaption); }
		}

		#endregion TabCaption

	}
}
