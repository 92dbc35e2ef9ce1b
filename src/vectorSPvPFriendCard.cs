/// <summary>
/// An ArrayList of SPvPFriendCard written as an int count then each card. Write casts every element
/// to SPvPFriendCard, and Read returns an empty list when the count is zero or less.
/// </summary>
public class vectorSPvPFriendCard : System.Collections.ArrayList 
{
	public vectorSPvPFriendCard () {
	}

	static public void Write(Packet os, vectorSPvPFriendCard v)
	{
		os.WriteInt(v.Count);
		foreach (SPvPFriendCard item in v) {
		    SPvPFriendCard.Write(os, item);
		}
	}

	static public void Read(Packet ins, out vectorSPvPFriendCard v)
	{
		v = new vectorSPvPFriendCard ();
		for(int i = ins.ReadInt(); i > 0; i--) {
			SPvPFriendCard item;
			SPvPFriendCard.Read(ins, out item);
			v.Add(item);
		}
	}
}
