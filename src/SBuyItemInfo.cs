/// <summary>
/// Carries an item ID, an int type, an unsigned count and a signed-byte currency type. Write and
/// Read must keep that exact order and those widths for the stream to line up.
/// </summary>
public class SBuyItemInfo 
{
	public int itemID;
	public int eType;
	public uint count;
	public sbyte currencyType;


	public SBuyItemInfo() {
	}


    static public void Write(Packet os, SBuyItemInfo v)
	{
		os.WriteInt(v.itemID);
		os.WriteInt(v.eType);
		os.WriteUint(v.count);
		os.WriteInt8(v.currencyType);
	}

	static public void Read(Packet ins, out SBuyItemInfo v)
	{
		v = new SBuyItemInfo();
		v.itemID = ins.ReadInt();
		v.eType = ins.ReadInt();
		v.count = ins.ReadUint();
		v.currencyType= ins.ReadInt8();
	}
}
