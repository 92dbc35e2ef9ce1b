global using Packet = ProtocolParser;
using System;
using System.Text;

namespace EBNetwork
{
}

// The packet buffer every generated protocol file reads and writes (named Packet through the global alias).
// One fixed choice for the wire: little-endian numbers; a string is an int32 byte count followed by its UTF-8 bytes.
// A packet to send starts with int32 length, int16 header and int32 message id (length patched by EndPacket);
// a received packet holds the message id and payload, the 6-byte header already taken off by the transport.
public class ProtocolParser
{
    private byte[] buffer;
    private int position;

    public int used_size;

    public ProtocolParser()
    {
        buffer = new byte[64];
    }

    public ProtocolParser(byte[] data)
        : this(data, 0, data.Length)
    {
    }

    public ProtocolParser(byte[] data, int offset, int count)
    {
        buffer = new byte[count];
        Array.Copy(data, offset, buffer, 0, count);
        used_size = count;
    }

    public int get_used_size()
    {
        return used_size;
    }

    public byte[] ToArray()
    {
        byte[] data = new byte[used_size];
        Array.Copy(buffer, data, used_size);
        return data;
    }

    public void Patch(int value, int offset)
    {
        BitConverter.TryWriteBytes(new Span<byte>(buffer, offset, 4), value);
    }

    private Span<byte> Grow(int count)
    {
        if (used_size + count > buffer.Length)
        {
            Array.Resize(ref buffer, Math.Max(buffer.Length * 2, used_size + count));
        }
        Span<byte> span = new Span<byte>(buffer, used_size, count);
        used_size += count;
        return span;
    }

    private ReadOnlySpan<byte> Take(int count)
    {
        if (position + count > used_size)
        {
            throw new IndexOutOfRangeException("packet read past its end");
        }
        ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(buffer, position, count);
        position += count;
        return span;
    }

    public void WriteInt(int v) { BitConverter.TryWriteBytes(Grow(4), v); }
    public void WriteUint(uint v) { BitConverter.TryWriteBytes(Grow(4), v); }
    public void WriteLong(long v) { BitConverter.TryWriteBytes(Grow(8), v); }
    public void WriteUint64(ulong v) { BitConverter.TryWriteBytes(Grow(8), v); }
    public void WriteShort(short v) { BitConverter.TryWriteBytes(Grow(2), v); }
    public void WriteUshort(ushort v) { BitConverter.TryWriteBytes(Grow(2), v); }
    public void WriteFloat(float v) { BitConverter.TryWriteBytes(Grow(4), v); }
    public void WriteByte(byte v) { Grow(1)[0] = v; }
    public void WriteInt8(sbyte v) { Grow(1)[0] = (byte)v; }
    public void WriteBool(bool v) { Grow(1)[0] = (byte)(v ? 1 : 0); }

    public void WriteString(string v)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
        WriteInt(bytes.Length);
        bytes.CopyTo(Grow(bytes.Length));
    }

    public int ReadInt() { return BitConverter.ToInt32(Take(4)); }
    public uint ReadUint() { return BitConverter.ToUInt32(Take(4)); }
    public long ReadLong() { return BitConverter.ToInt64(Take(8)); }
    public ulong ReadUint64() { return BitConverter.ToUInt64(Take(8)); }
    public short ReadShort() { return BitConverter.ToInt16(Take(2)); }
    public ushort ReadUshort() { return BitConverter.ToUInt16(Take(2)); }
    public float ReadFloat() { return BitConverter.ToSingle(Take(4)); }
    public byte ReadByte() { return Take(1)[0]; }
    public sbyte ReadInt8() { return (sbyte)Take(1)[0]; }
    public bool ReadBool() { return Take(1)[0] != 0; }

    public string ReadString()
    {
        int count = ReadInt();
        return Encoding.UTF8.GetString(Take(count));
    }
}
