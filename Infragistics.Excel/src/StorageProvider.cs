namespace Infragistics.Excel {
using System;
using System.IO;

/// <summary>
/// Base class for structured storage providers.
/// </summary>
internal class OLE2StructuredStorage
{
	/// <summary>
	/// Declares constants for storage types.
	/// </summary>
	public enum StorageProviderType
	{
		/// <summary>
		/// Uses the managed file system when working with structured storage.
		/// </summary>
		Managed = 1,
		/// <summary>
		/// Uses the OLE compobound file system when working with structured storage.
		/// </summary>
		Ole2 = 2
	} // StorageProviderType


	#region Private Definitions

	/// <summary>
	/// Mode for opening a structured storage file or stream.
	/// </summary>
	[Flags]
	protected enum OLE_MODE
	{
		STGM_DIRECT            = 0x00000000,
		STGM_TRANSACTED        = 0x00010000,
		STGM_SIMPLE            = 0x08000000,
		STGM_READ              = 0x00000000,
		STGM_WRITE             = 0x00000001,
		STGM_READWRITE         = 0x00000002,
		STGM_SHARE_DENY_NONE   = 0x00000040,
		STGM_SHARE_DENY_READ   = 0x00000030,
		STGM_SHARE_DENY_WRITE  = 0x00000020,
		STGM_SHARE_EXCLUSIVE   = 0x00000010,
		STGM_PRIORITY          = 0x00040000,
		STGM_DELETEONRELEASE   = 0x04000000,
		STGM_NOSCRATCH         = 0x00100000,
		STGM_CREATE            = 0x00001000,
		STGM_CONVERT           = 0x00020000,
		STGM_FAILIFTHERE       = 0x00000000,
		STGM_NOSNAPSHOT        = 0X00200000,
		STGM_DIRECT_SWMR       = 0x00400000,
	} // OLE_MODE

	#endregion //Private Definitions

	/// <summary>Protected constructor for OLE2StructuredStorage</summary>
	protected OLE2StructuredStorage()
	{
	}

	/// <summary>
	/// Creates a file with a single stream in it
	/// </summary>
	/// <param name="fileName">The name of the file</param>
	/// <param name="streamName">The name of the stream</param>
	/// <param name="data">The data to write into the stream</param>
	public virtual void CreateFileWithStream(string fileName, string streamName, byte[] data) 
	{
		//noop
	}

	/// <summary>
	/// Creates a file with a single stream in it
	/// </summary>
	/// <param name="outStream">The stream to write the file to</param>
	/// <param name="streamName">The name of the stream</param>
	/// <param name="data">The data to write into the stream</param>
	public virtual void CreateFileWithStream(System.IO.Stream outStream, string streamName, byte[] data) 
	{
		//noop
	}

	/// <summary>
	/// Exports the stream from the specified file
	/// </summary>
	/// <param name="fileName">The name of the file to export the stream from</param>
	/// <param name="streamName">The name of the stream to export</param>
	/// <param name="data">byte array to hold the contents - should be null</param>
	public virtual void ExportStreamFromFile(string fileName, string streamName, out byte[] data) 
	{
		//noop
		data = null;
	}

	/// <summary>
	/// Returns an instance of an OLE2StructuredStorage implementor corresponding
	/// to the passed in StorageProviderType enumeration.
	/// </summary>
	/// <param name="type">The type of implementation to return</param>
	/// <returns>An instance of the OLE2StructuredStorage implementation
	/// associated with the passed in StorageProviderType.</returns>
	public static OLE2StructuredStorage GetImplementation(StorageProviderType type)
	{
		// Any type value outside the two cases returns null.
		OLE2StructuredStorage provider = null;

		switch(type)
		{
			case StorageProviderType.Ole2:
				provider = new OLE2StorageFile();
				break;
			case StorageProviderType.Managed:
				provider = new ManagedStorageFile();
				break;
		} // switch
		
		return provider;
	} // GetImplementation
	
} // OLE2StructuredStorage


/// <summary>
/// Class that manages the FAT
/// </summary>
internal class Header {

	/// <summary>
	/// Holds the block ID of the next free block
	/// </summary>
	public static int nextBlock = 0;

	/// <summary>
	/// The number of BAT blocks - set to 0 for ease of calculation
	/// </summary>
	public int batCount = 0;

	/// <summary>
	/// The number of the first property block
	/// </summary>
	public int startProperties = 0;

	/// <summary>
	/// The array containing the BAT
	/// </summary>
	public int[] batArray = new int[0];		

	/// <summary>
	/// The OLE2 identifier
	/// </summary>
	public ulong magicNumber =  0xE11AB1A1E011CFD0;	// = {0xd0cf11e0, 0xa1b11ae1};

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk1 = 0x00000000;				// = 0x00000000;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk2 =   0x00000000;				// = 0x00000000;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk3 =   0x00000000;				// = 0x00000000;

	/// <summary>
	/// Revision level?
	/// </summary>
	public short	revision = 0x003e;				// = 62;

	/// <summary>
	/// Version
	/// </summary>
	public short	version =   0x0003;				// = 3;

	/// <summary>
	/// Endianess
	/// </summary>
	private short	byteOrder =   -2;						// = 0xfffe;

	/// <summary>
	/// The base-2 log of the block size. Usually 9.
	/// </summary>
	public short	bigBlockSizeLog2 =   0x0009;	// = 9;

	/// <summary>
	/// The base-2 log of the small block size. Usually 6.
	/// </summary>
	public short	smallBlockSizeLog2 =   0x0006;	// = 6;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk7 =   0x00000000;				// = 0x00000000;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk8 =   0x00000000;				// = 0x00000000;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk9 =   0x00000000;				// = 0x00000000;

	/// <summary>
	/// Unknown
	/// </summary>
	private int		uk10 =  0x00001000;				// = 0x00001000;

	/// <summary>
	/// The starting number of the SBAT chain
	/// </summary>
	public int		startSbat = -2;					// = -2;

	/// <summary>
	/// The number of SBAT blocks
	/// </summary>
	public int		sbatCount = 0;					// = 0;

	/// <summary>
	/// The starting number of the XBAT chain
	/// </summary>
	public int		startXbat = -2;					// = -2;

	/// <summary>
	/// The number of XBAT blocks
	/// </summary>
	public int		xbatCount = 0;					// = 0;

	/// <summary>
	/// The number of property entries in the properties table
	/// </summary>
	public int		propertyCount = 1;

	/// <summary>
	/// Constructor
	/// </summary>
	public Header() {
		// Repeats the field initializers, so a header always starts with an empty BAT.
		this.batCount = 0;
		this.startProperties = 0;
		this.batArray = new int[0];
	}

	/// <summary>
	/// Adds a chain to the BAT
	/// </summary>
	/// <param name="lengthOfChain">The length of the chain</param>
	public void Add(int lengthOfChain) 
	{
		// Calculate the BAT size - the blocks we need for the header
		int batSize;
		// The first chain assumes a single BAT block; later chains count the blocks needed by
		// entries already added.
		if (this.batCount == 0) {
			batSize = 1;
		}
		else {
			// With a block size of 512 this is 128 entries per BAT block.
			batSize = this.CalculateBATBlocks(1 << bigBlockSizeLog2); // 1 << bigBlockSizeLog2 => 512
		}

		// Grows the array by one entry per block in the new chain; a length of zero would write at
		// index -1 and throw.
		int[] newBat = new int[batArray.Length + lengthOfChain];
		System.Array.Copy(batArray, 0, newBat, 0, batArray.Length);
		
		// Now add the new chain to the array
		for(int i = 0; i < lengthOfChain - 1; i++)
		{
			// We need to add the batSize to the nextBlock 
			// number to ensure we stay after BAT
			newBat[batArray.Length + i] = ++Header.nextBlock + batSize;
		}

		// -2 ends the chain.
		newBat[batArray.Length + lengthOfChain - 1] = -2;
		// nextBlock is static and shared by every Header, so PseudoFileSystem resets it before it
		// builds a file.
		Header.nextBlock++;

		this.batArray = newBat;
		this.batCount += lengthOfChain;
	}


	#region Private Methods

	internal int CalculateFileBlocks(int fileSize)
	{
		// Rounds up, for example 1000 bytes gives 1 + 1 = 2 blocks of 512. Zero bytes gives zero
		// blocks.
		int fileBlkCount = fileSize >> this.bigBlockSizeLog2;
		if(fileSize % (1 << this.bigBlockSizeLog2) != 0)
			fileBlkCount++;

		return fileBlkCount;
	}


	protected int CalculatePropertyBlocks(int blockSize) 
	{
		// We can fit 4 properties in a 512 byte block. So:
		
		// Shift 7 positions right to get the number of properties we can fit
		int pptsPerBlock = blockSize >> 7;

		// Rounds up, for example 5 properties gives 2 blocks.
		int propCount = this.propertyCount / pptsPerBlock;
		if (this.propertyCount % pptsPerBlock != 0)
			propCount++;

		return propCount;
	}


	internal int CalculateBATBlocks(int blockSize) 
	{
		// First, calculate the size of the BAT
		// calculate how many blocks we need to fit the data
		int entriesPerBlock = blockSize >> 2;	// Number of ints that'll fit in the block
		// For example, 300 entries at 128 per block gives 3 blocks.
		int batCnt = this.batCount / entriesPerBlock;	
		if ((this.batCount % entriesPerBlock) != 0)
			batCnt++;
		// if we're going to have part of a new block of space at the end of the BAT, we need to
		// add another block to account for it
		if (((this.batCount + batCnt) % entriesPerBlock) <= batCnt)
			batCnt += ((batCnt - 1) / entriesPerBlock) + 1;
		// the XBAT blocks and the property blocks take BAT entries too
		while (batCnt * entriesPerBlock < this.batCount + batCnt + this.CalculateXBATBlocks(batCnt) + this.CalculatePropertyBlocks(blockSize))
			batCnt++;

		return batCnt;
	}

	internal int CalculateXBATBlocks(int batBlocks)
	{
		// The header lists the first 109 BAT blocks; each XBAT block lists 127 more and the
		// next XBAT block.
		return (batBlocks - 109 + 126) / 127;
	}

	#endregion //Private Methods

	#region Write Methods

	/// <summary>
	/// Writes out the FAT to the provided stream
	/// </summary>
	/// <param name="sink">The stream to write to</param>
	/// <remarks>The sink is not closed after writing</remarks>
	public virtual void Write(BinaryWriter sink) {
		int blockSize = 1 << this.bigBlockSizeLog2;
		// This recomputes the count on the final batCount, which may differ from the values used
		// in Add.
		int batBlockCount = this.CalculateBATBlocks(blockSize);
		// The XBAT blocks, if any, come right after the BAT blocks.
		this.xbatCount = this.CalculateXBATBlocks(batBlockCount);
		if (this.xbatCount > 0)
			this.startXbat = batBlockCount;

		int propBlockCount = this.CalculatePropertyBlocks(blockSize);

		byte[] headerBlock = new byte[blockSize];

	    System.BitConverter.GetBytes(this.magicNumber).CopyTo(headerBlock, 0);
		System.BitConverter.GetBytes(this.uk1 ).CopyTo(headerBlock, 8);
		System.BitConverter.GetBytes(this.uk2 ).CopyTo(headerBlock, 12);
		// Offsets 16 to 19 are skipped and stay zero.
		System.BitConverter.GetBytes(this.uk3 ).CopyTo(headerBlock, 20);
		System.BitConverter.GetBytes(this.revision ).CopyTo(headerBlock, 24);
		System.BitConverter.GetBytes(this.version ).CopyTo(headerBlock, 26);
		
		// Byte order identifier
		System.BitConverter.GetBytes(this.byteOrder ).CopyTo(headerBlock, 28);

        // The size of a block is 1 << bigBlockSizeLog2 - obviously
        // Both member variables. We make this write a value of 0x09.
		System.BitConverter.GetBytes(this.bigBlockSizeLog2 ).CopyTo(headerBlock, 30);
		System.BitConverter.GetBytes(this.smallBlockSizeLog2 ).CopyTo(headerBlock, 32);

		System.BitConverter.GetBytes(this.uk7 ).CopyTo(headerBlock, 36);
		System.BitConverter.GetBytes(this.uk8 ).CopyTo(headerBlock, 40);
		// Offset 44 holds the BAT block count.
		System.BitConverter.GetBytes(batBlockCount).CopyTo(headerBlock, 44);			// Write the number of BAT blocks
		// Offset 48 holds batCount plus the BAT and XBAT blocks, which is used as the start of the
		// property table that is written after the data.
		System.BitConverter.GetBytes(this.batCount + batBlockCount + this.xbatCount).CopyTo(headerBlock, 48);	// Write the total number of blocks
		System.BitConverter.GetBytes(this.uk9 ).CopyTo(headerBlock, 52);
		System.BitConverter.GetBytes(this.uk10 ).CopyTo(headerBlock, 56);
		System.BitConverter.GetBytes(this.startSbat ).CopyTo(headerBlock, 60);
		System.BitConverter.GetBytes(this.sbatCount ).CopyTo(headerBlock, 64);	
		System.BitConverter.GetBytes(this.startXbat ).CopyTo(headerBlock, 68);
		System.BitConverter.GetBytes(this.xbatCount ).CopyTo(headerBlock, 72);	

		// Write the chains of numbers pointing to the BAT
		int offSet = 76;	// Have already written 76 bytes in the header
		// The BAT blocks are listed as blocks 0 through n-1, right after the header; only 109 of
		// them fit in the header block, the rest are listed in the XBAT blocks.
		for(int i = 0; i < batBlockCount && i < 109; i++) 
		{
			System.BitConverter.GetBytes(i).CopyTo(headerBlock, offSet);	
			offSet += 4;
		}

		// We need to fill the space out to the minimum block size
		while(offSet < blockSize) 
		{
			// Unused slots are filled with -1 up to the end of the 512-byte block.
			System.BitConverter.GetBytes((int)-1).CopyTo(headerBlock, offSet);	
			offSet += 4;
		}
		
		// Write the padding between the header and the BAT.
		// Both the size of the BAT and padding are calculated on total size, so we
		// need to pad between the two.
		int size = blockSize * batBlockCount;			// Calculation out of convenience	
		// The BAT covers blockSize * batBlockCount bytes. All entries written below must fit in
		// it, or CopyTo throws.
		byte[] paddingBlock = new byte[size];
		
			
		int padOffSet = 0;
		// First we need to pad out for the BAT blocks, if any
		for(int i = 0; i < batBlockCount; i++) 
		{
			// Go ahead and write the BAT blocks in
			System.BitConverter.GetBytes((int)-3).CopyTo(paddingBlock, padOffSet);	
			padOffSet += 4;
		}
		// Then the XBAT blocks
		for(int i = 0; i < this.xbatCount; i++) 
		{
			System.BitConverter.GetBytes((int)-4).CopyTo(paddingBlock, padOffSet);	
			padOffSet += 4;
		}
		// Now we pad out the space between the end of the BAT and the first properties block
		for(int i = 1; i <= this.batCount; i++)
		{
			// Entry i points to block i + batBlockCount + xbatCount, the next data block; the last
			// data block ends the chain with -2.
			System.BitConverter.GetBytes(i == this.batCount ? -2 : i + batBlockCount + this.xbatCount).CopyTo(paddingBlock, padOffSet);	
			padOffSet += 4;
		}

		// Now add the property blocks
		for(int i = 0; i < propBlockCount; i++)
		{
			// Each property block is marked with -2.
			System.BitConverter.GetBytes((int)-2).CopyTo(paddingBlock, padOffSet);	
			padOffSet += 4;
		}

		// Now fill out the rest of the space
		while(padOffSet < size) 
		{
			// The rest is filled with -1.
			System.BitConverter.GetBytes((int)-1).CopyTo(paddingBlock, padOffSet);	
			padOffSet += 4;
		}
		
		// The XBAT blocks list BAT block 109 on, 127 to a block; each block's last entry is the
		// next XBAT block, -2 in the last one.
		byte[] xbatBlock = new byte[blockSize * this.xbatCount];
		for(int i = 0; i < xbatBlock.Length; i += 4)
			System.BitConverter.GetBytes((int)-1).CopyTo(xbatBlock, i);
		for(int i = 109; i < batBlockCount; i++)
			System.BitConverter.GetBytes(i).CopyTo(xbatBlock, ((i - 109) / 127 * 128 + (i - 109) % 127) * 4);
		for(int i = 1; i <= this.xbatCount; i++)
			System.BitConverter.GetBytes(i == this.xbatCount ? -2 : batBlockCount + i).CopyTo(xbatBlock, i * blockSize - 4);

		// Write out the header
        sink.Write(headerBlock);

		// Write out the BAT
		sink.Write(paddingBlock);
		sink.Write(xbatBlock);
	}

	#endregion // Write Methods
} // end class Header

/// <summary>
/// Class that describes the overall file system
/// </summary>
internal class PropertyTable
{
	/// <summary>
	/// The number of properties that we have
	/// </summary>
	public int propertyCount;

	/// <summary>
	/// Array of properties
	/// </summary>
	public Property[] properties;

	/// <summary>
	/// Constructor
	/// </summary>
	public PropertyTable() {
		// We start out with just the root entry
		this.properties = new Property[1] {
			new Property("Root Entry", PropertyType.RootEntry, null, null, null) };
		// -2 marks a root entry that has no data.
		properties[0].startBlock = -2;	// The root entry node
		properties[0].color = NodeType.Red;
		this.propertyCount = 1;
	}

	/// <summary>
	/// Add a new property to the list
	/// </summary>
	/// <param name="name">The property name</param>
	/// <param name="propType">The type of property</param>
	/// <param name="parentID">The ID of the parent property</param>
	/// <param name="startBlock">The block at which the property starts</param>
	/// <param name="actualSize">The actual size of the data reference by the property</param>
	/// <returns>The ID of the new property</returns>
	public int AddProperty(string name, PropertyType propType, int parentID, int startBlock, int actualSize)
	{
		Property newProp;
		// The first child becomes parent.child directly.
		if (this.properties[parentID].child == null)
			newProp = new Property(name, propType, null, null, null);
		else
		{
			// Go ahead and set the new sibling
			newProp = new Property(name, propType, this.properties[parentID].child, null, null);
			// The newest child becomes parent.child, so siblings are linked through prev from the
			// newest back to the oldest; the older sibling keeps no link to the newer one.
			this.properties[parentID].child.next = null;
		}
		// Set the child of the parent
		this.properties[parentID].child = newProp;
		// Go ahead and set the startBlock accordingly
		newProp.startBlock = startBlock;
		newProp.actualSize = actualSize;

		// Now just add the prop to the array
		Property[] newPropList = new Property[this.properties.Length + 1];
		System.Array.Copy(this.properties, 0, newPropList, 0, this.properties.Length);
		// The array position equals the ID only while IDs start at 0 from the reset in
		// PseudoFileSystem.
		newPropList[this.properties.Length] = newProp;
		//... and replace the prop list
        this.properties = newPropList;
		
		// Increment the count
		this.propertyCount++;

		// Return the ID of the property
		return newProp.ID;
	}

	/// <summary>
	/// Writes out the property array to the stream
	/// </summary>
	/// <param name="sink">The stream to write out to</param>
	public virtual void Write(BinaryWriter sink) {
		for(int i = 0; i < this.propertyCount; i++) 
		{
			// Write them all out
			this.properties[i].Write(sink);			
		}

		// Check for empty properties and give them a -1 (represented as FFFFFFFF)
		int requiredPadding = (4 - this.propertyCount % 4) % 4;
		// Pads up to a multiple of 4 entries, so the table fills whole 512-byte blocks. This adds
		// 4 - count % 4 entries only when count % 4 is 1, 2 or 3. For example, 2 entries get 2 pad
		// entries.
		if(requiredPadding != 0) 
		{
			// There are empty properties
			while(requiredPadding > 0) 
			{
				// Create a Property with its sibling and child links set to -1.
				byte[] blockData = new byte[128];
				// The prev, next and child links are set to -1 (0xFFFFFFFF).
				for(int i = 68; i < 80; i++) 
				{
					blockData[i] = 0xFF;
				}
				sink.Write(blockData);
				requiredPadding--;
			}
		}
	}
} // end class PropertyTable

/// <summary>
/// Class that describes a Property in the pseudo file system
/// </summary>
internal class Property {
		/// <summary>
		/// Static variable to hold the next ProperyID that we will create
		/// </summary>
		public static int nextPropertyID = -1;

		/// <summary>
		/// The ID of this property
		/// </summary>
		public int ID;

		/// <summary>
		/// Name of the property (in English usually)
		/// </summary>
		public string name;

		/// <summary>
		/// Type of the propery (PropertyType)
		/// </summary>
		public PropertyType type;

		/// <summary>
		/// Color of the node (either Red or Black in current use)
		/// </summary>
		public NodeType color;

		/// <summary>
		/// The previous sibling
		/// </summary>
		public Property prev;

		/// <summary>
		/// The next sibling
		/// </summary>
		public Property next;

		/// <summary>
		/// The child (only applies to part of a doubly-linked list.
		/// The assumed children for a given node will be small
		/// numbers in most cases, so a search against the children
		/// should't be too expensive.
		/// </summary>
		public Property child;

		/// <summary>
		/// The block that this property is in
		/// </summary>
		public int startBlock;

		/// <summary>
		/// The actual size of the property
		/// </summary>
		public int actualSize;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="propName">The name of the property</param>
		/// <param name="propType">The type of the property</param>
		/// <param name="prevSibling">The previous sibling</param>
		/// <param name="nextSibling">The next sibling</param>
		/// <param name="firstChild">The first child</param>
		public Property(string propName, PropertyType propType, Property prevSibling, Property nextSibling, Property firstChild) {
			this.name = propName;
			this.type = propType;
			this.color = NodeType.Black;	// We only use red or black, so default to black
			this.prev = prevSibling;
			this.next = nextSibling;
			this.child = firstChild;
			// IDs come from a static counter, so every table relies on PseudoFileSystem resetting
			// it to -1, which makes the root 0.
			this.ID = ++nextPropertyID;
		}

		/// <summary>
		/// Writes the property out to the specified stream
		/// </summary>
		/// <param name="sink">The stream to write to</param>
		public virtual void Write(BinaryWriter sink) {
			// Create the block
			byte[] blockData = new byte[128];
			// Write the name
			// Need at least one Unicode character representing the null terminator
			// If 32 then it will drop some characters, but won't work without it
			int nameLen = Math.Min(name.Length, 31);
			// The name's byte count includes the UTF-16 terminator. For example, "Workbook" has 8
			// characters, giving 18 bytes.
			int nameOffSet = (nameLen + 1) * 2;
			// Names longer than 31 characters are cut short so the terminator still fits in the
			// 64-byte name field.
			System.Text.Encoding.Unicode.GetBytes(name, 0, nameLen, blockData, 0);
			
			System.BitConverter.GetBytes(nameOffSet).CopyTo(blockData, 64);					// length of the name in bytes
			blockData[66] = (byte) this.type;												// type of the property
			blockData[67] = (byte) this.color;												// color

			// IDs of the previous sibling, next sibling and child; -1 when there is none
			System.BitConverter.GetBytes(this.prev != null ? this.prev.ID : -1).CopyTo(blockData, 68);
			System.BitConverter.GetBytes(this.next != null ? this.next.ID : -1).CopyTo(blockData, 72);
			System.BitConverter.GetBytes(this.child != null ? this.child.ID : -1).CopyTo(blockData, 76);

			for(int i = 80; i < 116; i++) 
			{
				blockData[i] = 0x00;
			}

			System.BitConverter.GetBytes(this.startBlock).CopyTo(blockData, 116);	// Start block of the property
			System.BitConverter.GetBytes(this.actualSize).CopyTo(blockData, 120);	// Length of the property
			for(int i = 124; i < 128; i++) 
			{
				blockData[i] = 0x00;
			}
			// Write out the full entry
			sink.Write(blockData);
		}
	} // end class Property

/// <summary>
/// Builds the header, allocation table and property table of a simple compound file
/// </summary>
internal class PseudoFileSystem
{
	/// <summary>
	/// The header and BAT
	/// </summary>
	private Header head;

	/// <summary>
	/// The property table
	/// </summary>
	private PropertyTable props;

	/// <summary>
	/// Constructor
	/// </summary>
	public PseudoFileSystem()
	{
		// The static counters are reset so each file starts at block 0 and property ID 0; building
		// two files at the same time would mix them up.
		Header.nextBlock = 0;
		Property.nextPropertyID = -1;
		this.head = new Header();
		this.props = new PropertyTable();
	}

	/// <summary>
	/// Adds a file stream to the root entry
	/// </summary>
	/// <param name="fileName">The name of the stream</param>
	/// <param name="fileLen">The length of the stream in bytes</param>
	/// <returns>The ID of the new property</returns>
	public int AddFile(string fileName, int fileLen)
	{
		// The stream takes whole 512-byte blocks.
		int fileBlocks = this.head.CalculateFileBlocks(fileLen);
		this.head.Add(fileBlocks);

		// The data blocks follow the BAT and XBAT blocks. For example, the first 1000-byte file
		// has 2 blocks and 1 BAT block, so it starts at 2 - 2 + 1 = 1.
		int batBlocks = this.head.CalculateBATBlocks(1 << this.head.bigBlockSizeLog2);
		int startBlock = this.head.batCount - fileBlocks + batBlocks + this.head.CalculateXBATBlocks(batBlocks);
		return this.props.AddProperty(fileName, PropertyType.File, 0, startBlock, fileLen);
	}

	/// <summary>
	/// Writes the header and BAT that come before the stream data
	/// </summary>
	/// <param name="writer">The writer to write to</param>
	public virtual void PreWrite(BinaryWriter writer)
	{
		// The header sizes the property area from the final property count, so every AddFile call
		// must come before PreWrite.
		this.head.propertyCount = this.props.propertyCount;
		this.head.Write(writer);
	}

	/// <summary>
	/// Writes the property table that comes after the stream data
	/// </summary>
	/// <param name="writer">The writer to write to</param>
	public virtual void PostWrite(BinaryWriter writer)
	{
		this.props.Write(writer);
		// Flushes the writer but does not close the underlying stream.
		writer.Flush();
	}
} // end class PseudoFileSystem

}
