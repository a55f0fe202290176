namespace Infragistics.Excel
{
	#region Using Directives

	using System.IO;
    using System.Text;

	#endregion // Using Directives

	/// <summary>
	/// Base class for objects that can be written as a block of binary data.
	/// </summary>
	internal abstract class ConvertibleToBinaryData
	{
		/// <summary>
		/// Size in bytes of what WriteData produces; Data allocates exactly this many bytes.
		/// </summary>
		public abstract ushort DataSize	{ get; }

		public virtual byte [] Data
		{
            get
            {
                byte[] result = new byte[this.DataSize];
                MemoryStream memBlock = new MemoryStream(result);
                // The buffer is fixed at DataSize, so a WriteData that writes more than that
                // throws.
                BinaryWriter bS = new BinaryWriter(memBlock, new UnicodeEncoding());

                this.WriteData(bS);

                bS.Close();
                memBlock.Close();

                return result;
            }
        }

		public abstract void WriteData(BinaryWriter bs);
	}
}
