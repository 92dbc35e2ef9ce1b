// Stand-in for the game's CRC32 helper: mergeCRC32 folds a value into a hash as the CRC-32 (System.IO.Hashing) of both, little-endian.
using System.Buffers.Binary;
using System.IO.Hashing;

public static class CRC32
{
    public static int mergeCRC32(int crc, int value)
    {
        byte[] data = new byte[8];
        BinaryPrimitives.WriteInt32LittleEndian(data, crc);
        BinaryPrimitives.WriteInt32LittleEndian(new System.Span<byte>(data, 4, 4), value);
        return (int)Crc32.HashToUInt32(data);
    }
}
