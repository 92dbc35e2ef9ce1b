/// <summary>
/// Carries a bag ID byte followed by a uint slot. Write and Read keep that order so both ends stay
/// aligned.
/// </summary>
public class SPvPAttackCard 
{
	public byte bagID;
	public uint slot;


	public SPvPAttackCard() {
	}


    static public void Write(Packet os, SPvPAttackCard v)
	{
		os.WriteByte(v.bagID);
		os.WriteUint(v.slot);
	}

	static public void Read(Packet ins, out SPvPAttackCard v)
	{
		v = new SPvPAttackCard();
		v.bagID = ins.ReadByte();
		v.slot = ins.ReadUint();
	}
}
