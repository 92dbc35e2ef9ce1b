/// <summary>
/// A typed list of SBuyCoinData serialized as an int count followed by each item. Read counts down
/// from that prefix, so a count of zero or less yields an empty list.
/// </summary>
public class vectorBuyCoinData : System.Collections.Generic.List<SBuyCoinData> 
{
	public vectorBuyCoinData () {
	}

	static public void Write(Packet os, vectorBuyCoinData v)
	{
		os.WriteInt(v.Count);
		foreach (SBuyCoinData item in v) {
		    SBuyCoinData.Write(os, item);
		}
	}

	static public void Read(Packet ins, out vectorBuyCoinData v)
	{
		v = new vectorBuyCoinData ();
		for(int i = ins.ReadInt(); i > 0; i--) {
			SBuyCoinData item;
			SBuyCoinData.Read(ins, out item);
			v.Add(item);
		}
	}
}
