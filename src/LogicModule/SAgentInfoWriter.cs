using System.IO;

// Writes a card's SAgentInfo into a replay stream (ReplayManager), in its wire form behind a byte count.
public static class SAgentInfoWriter
{
    public static void WriteStream(SAgentInfo info, BinaryWriter writer)
    {
        Packet packet = new Packet();
        SAgentInfo.Write(packet, info);
        writer.Write(packet.used_size);
        writer.Write(packet.ToArray());
    }

    public static void ReadStream(SAgentInfo info, BinaryReader reader)
    {
        SAgentInfo read;
        SAgentInfo.Read(new Packet(reader.ReadBytes(reader.ReadInt32())), out read);
        info.cardID = read.cardID;
        info.level = read.level;
        info.flag = read.flag;
        info.property = read.property;
        info.skillInfoMap = read.skillInfoMap;
        info.equipmentMap = read.equipmentMap;
    }
}
