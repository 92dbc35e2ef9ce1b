/// <summary>
/// Carries coin, gold and a crit flag. Write and Read handle them as int, int, bool in that fixed
/// order, and Read always builds a new object.
/// </summary>
public class SBuyCoinData 
{
	public int coin;
	public int gold;
	public bool isCrit;


	public SBuyCoinData() {
		coin = 0;
		gold = 0;
	}


    static public void Write(Packet os, SBuyCoinData v)
	{
		os.WriteInt(v.coin);
		os.WriteInt(v.gold);
		os.WriteBool(v.isCrit);
	}

	static public void Read(Packet ins, out SBuyCoinData v)
	{
		v = new SBuyCoinData();
		v.coin = ins.ReadInt();
		v.gold = ins.ReadInt();
		v.isCrit = ins.ReadBool();
	}
}
