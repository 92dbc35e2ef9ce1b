/// <summary>
/// Carries a single int FriendID, which defaults to 0 and is serialized as one int.
/// </summary>
public class SPvPFriendCard 
{
	public int FriendID;


	public SPvPFriendCard() {
		FriendID=0;
	}


    static public void Write(Packet os, SPvPFriendCard v)
	{
		os.WriteInt(v.FriendID);
	}

	static public void Read(Packet ins, out SPvPFriendCard v)
	{
		v = new SPvPFriendCard();
		v.FriendID = ins.ReadInt();
	}
}
