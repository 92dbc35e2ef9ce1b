/// <summary>
/// An ArrayList of SDevilFruitInfo serialized as an int count then each entry. Write's foreach
/// casts every element to SDevilFruitInfo, and Read adds entries until its count prefix reaches
/// zero.
/// </summary>
public class vectorSDevilFruitInfos : System.Collections.ArrayList 
{
	public vectorSDevilFruitInfos () {
	}

	static public void Write(Packet os, vectorSDevilFruitInfos v)
	{
		os.WriteInt(v.Count);
		foreach (SDevilFruitInfo item in v) {
		    SDevilFruitInfo.Write(os, item);
		}
	}

	static public void Read(Packet ins, out vectorSDevilFruitInfos v)
	{
		v = new vectorSDevilFruitInfos ();
		for(int i = ins.ReadInt(); i > 0; i--) {
			SDevilFruitInfo item;
			SDevilFruitInfo.Read(ins, out item);
			v.Add(item);
		}
	}
}
