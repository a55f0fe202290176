namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// Summary description for ControlType.
	/// </summary>
	public enum ControlType
	{
		/// <summary>
		/// No explicit values, so members number from 0 in order; inserting one shifts the ones
		/// after it.
		/// </summary>
		ClientDropDown,
		ResourceDropDown,
		ProjectDropDown,
		DatePicker,
        TextBox
    }
}
