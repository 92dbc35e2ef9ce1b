/// <summary>
/// Holds a liveness type code, either Guild (0, the default) or Personal (1), and writes or reads
/// it as one int on a Packet. Get, Set and GetString work directly on the raw value.
/// </summary>
public class GuildLivenessType
{
	public const int eGuildLivenessType_Guild = 0;
	public const int eGuildLivenessType_Personal = 1;
	private int _value;
	public  GuildLivenessType(){
		_value = eGuildLivenessType_Guild;
	}
	public  GuildLivenessType(int v){
        _value = v;
    }
    public static void Write(Packet ins, GuildLivenessType v) 
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out GuildLivenessType v) 
    {
        v = new GuildLivenessType();
        v._value = os.ReadInt();
    }
	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString();}
}
