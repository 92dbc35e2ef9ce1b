/// <summary>
/// Carries a bag ID byte, a uint slot and a uint count. Write and Read handle them in that order,
/// and Read returns a new instance.
/// </summary>
public class SDevilFruitInfo 
{
	public byte srcbagID;
	public uint srcslot;
	public uint count;


	public SDevilFruitInfo() {
	}


    static public void Write(Packet os, SDevilFruitInfo v)
	{
		os.WriteByte(v.srcbagID);
		os.WriteUint(v.srcslot);
		os.WriteUint(v.count);
	}

	static public void Read(Packet ins, out SDevilFruitInfo v)
	{
		v = new SDevilFruitInfo();
		v.srcbagID = ins.ReadByte();
		v.srcslot = ins.ReadUint();
		v.count = ins.ReadUint();
	}
}
