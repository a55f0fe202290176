/*
 * Holds the file name of one mail attachment, set at construction and changeable afterwards.
 */
namespace EltaRia.BusinessLayer.Utilities
{
	public class MailAttachment
	{
		private string _fileName;
		#region Properties
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		#endregion
		public MailAttachment( string fileName)
		{
			_fileName = fileName;
		}
    }
}
