using System;
using System.Buffers.Binary;
using System.Text;

//-- Desc : one received packet's body, read in wire order (format: the top of Net/PacketWriter.cs).
//          Reading past the end gives 0, false or "" and marks the packet isOverflow, so a short reply cannot throw in a handler.
public class PacketRead
{
	public PacketRead(int protocol, byte[] body)
	{
		this.protocol = protocol;
		this.body = body ?? new byte[0];
		position = 0;
	}

	public bool ReadBoolean()		{ return ReadByte() != 0; }

	public byte ReadByte()
	{
		if (!Has(1))
			return 0;
		return body[position++];
	}

	public short ReadInt16()
	{
		if (!Has(2))
			return 0;
		short value = BinaryPrimitives.ReadInt16LittleEndian(new ReadOnlySpan<byte>(body, position, 2));
		position += 2;
		return value;
	}

	public ushort ReadUInt16()
	{
		if (!Has(2))
			return 0;
		ushort value = BinaryPrimitives.ReadUInt16LittleEndian(new ReadOnlySpan<byte>(body, position, 2));
		position += 2;
		return value;
	}

	public int ReadInt32()
	{
		if (!Has(4))
			return 0;
		int value = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(body, position, 4));
		position += 4;
		return value;
	}

	public uint ReadUInt32()
	{
		if (!Has(4))
			return 0;
		uint value = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(body, position, 4));
		position += 4;
		return value;
	}

	public long ReadInt64()
	{
		if (!Has(8))
			return 0;
		long value = BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(body, position, 8));
		position += 8;
		return value;
	}

	public float ReadFloat()
	{
		if (!Has(4))
			return 0f;
		float value = BinaryPrimitives.ReadSingleLittleEndian(new ReadOnlySpan<byte>(body, position, 4));
		position += 4;
		return value;
	}

	public double ReadDouble()
	{
		if (!Has(8))
			return 0.0;
		double value = BinaryPrimitives.ReadDoubleLittleEndian(new ReadOnlySpan<byte>(body, position, 8));
		position += 8;
		return value;
	}

	//-- [uint16 character count][UTF-16LE]
	public string ReadString()
	{
		int count = ReadUInt16();
		if (count == 0 || !Has(count * 2))
			return string.Empty;
		string value = Encoding.Unicode.GetString(body, position, count * 2);
		position += count * 2;
		return value;
	}

	//-- [uint16 byte count][ASCII]
	public string ReadStringA()
	{
		int count = ReadUInt16();
		if (count == 0 || !Has(count))
			return string.Empty;
		string value = Encoding.ASCII.GetString(body, position, count);
		position += count;
		return value;
	}

	//-- [int32 count][bytes]
	public byte[] ReadBytes()
	{
		int count = ReadInt32();
		if (count <= 0 || !Has(count))
			return new byte[0];
		byte[] value = new byte[count];
		Buffer.BlockCopy(body, position, value, 0, count);
		position += count;
		return value;
	}

	bool Has(int count)
	{
		if (position + count <= body.Length)
			return true;
		position = body.Length;
		isOverflow = true;
		return false;
	}

	public int protocol { get; private set; }				//!< the id of the packet
	public int position { get; private set; }				//!< bytes read so far
	public int length { get { return body.Length; } }		//!< the body's size
	public int remain { get { return body.Length - position; } }
	public bool isOverflow { get; private set; }			//!< something was read past the end

	readonly byte[] body;
}
