namespace Infragistics.Excel {
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Writes a compound document through the system's OLE structured storage (ole32, Windows
/// only); used by WriteWorkbookToFile for streams above its size limit.
/// </summary>
internal class OLE2StorageFile : OLE2StructuredStorage
{
	[DllImport("ole32.dll")]
	private static extern int StgCreateDocfile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, OLE_MODE grfMode, int reserved, out IStorage ppstgOpen);

	/// <summary>
	/// The IStorage methods up to Commit, in their table order; only CreateStream and Commit are
	/// called.
	/// </summary>
	[ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	private interface IStorage
	{
		void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, OLE_MODE grfMode, int reserved1, int reserved2, out IStream ppstm);
		void OpenStream();
		void CreateStorage();
		void OpenStorage();
		void CopyTo();
		void MoveElementTo();
		void Commit(int grfCommitFlags);
	}

	/// <summary>
	/// Creates a file with a single stream in it
	/// </summary>
	public override void CreateFileWithStream(string fileName, string streamName, byte[] data)
	{
		OLE_MODE mode = OLE_MODE.STGM_CREATE | OLE_MODE.STGM_READWRITE | OLE_MODE.STGM_SHARE_EXCLUSIVE;
		IStorage storage;
		Marshal.ThrowExceptionForHR(StgCreateDocfile(fileName, mode, 0, out storage));
		try
		{
			IStream stream;
			storage.CreateStream(streamName, mode, 0, 0, out stream);
			try
			{
				stream.Write(data, data.Length, IntPtr.Zero);
				stream.Commit(0);
			}
			finally
			{
				Marshal.ReleaseComObject(stream);
			}
			storage.Commit(0);
		}
		finally
		{
			Marshal.ReleaseComObject(storage);
		}
	}
} // OLE2StorageFile

}
