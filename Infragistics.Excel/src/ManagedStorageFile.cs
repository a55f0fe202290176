namespace Infragistics.Excel {
using System.IO;

/// <summary>
/// Writes a compound document with one stream in managed code: header and allocation table,
/// then the stream's blocks, then the property table.
/// </summary>
internal class ManagedStorageFile : OLE2StructuredStorage
{
	/// <summary>
	/// Creates a file with a single stream in it
	/// </summary>
	public override void CreateFileWithStream(string fileName, string streamName, byte[] data)
	{
		using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			this.CreateFileWithStream(file, streamName, data);
	}

	/// <summary>
	/// Writes a file with a single stream in it to outStream, which is left open
	/// </summary>
	public override void CreateFileWithStream(Stream outStream, string streamName, byte[] data)
	{
		PseudoFileSystem fileSystem = new PseudoFileSystem();
		fileSystem.AddFile(streamName, data.Length);

		BinaryWriter writer = new BinaryWriter(outStream);
		fileSystem.PreWrite(writer);
		writer.Write(data);

		// the stream fills whole blocks, so the property table starts on a block boundary
		int rest = data.Length % 512;
		if (rest != 0)
			writer.Write(new byte[512 - rest]);

		fileSystem.PostWrite(writer);
	}
} // ManagedStorageFile

}
