/// <summary>
/// An ArrayList of SPvPAttackCard written as an int count followed by each card. Write's foreach
/// casts every element to SPvPAttackCard, so elements must be that type. A read count of zero or
/// less yields an empty list.
/// </summary>
public class vectorPvPAttackCard : System.Collections.ArrayList 
{
	public vectorPvPAttackCard () {
	}

	static public void Write(Packet os, vectorPvPAttackCard v)
	{
		os.WriteInt(v.Count);
		foreach (SPvPAttackCard item in v) {
		    SPvPAttackCard.Write(os, item);
		}
	}

	static public void Read(Packet ins, out vectorPvPAttackCard v)
	{
		v = new vectorPvPAttackCard ();
		for(int i = ins.ReadInt(); i > 0; i--) {
			SPvPAttackCard item;
			SPvPAttackCard.Read(ins, out item);
			v.Add(item);
		}
	}
}
