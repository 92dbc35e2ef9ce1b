/// <summary>
/// Wraps an int guild daily event code, with named values from Invalid (0) to Max (9): four boxes,
/// a guild boss and three expedition entries. Default construction gives Invalid. The value is
/// serialized as a single int.
/// </summary>
public class GuildDailyEventIndex {
   public const int eGuildDailyEventIndex_Invalid = 0;
   public const int eGuildDailyEventIndex_FirstBox = 1;
   public const int eGuildDailyEventIndex_SecondBox = 2;
   public const int eGuildDailyEventIndex_ThirdBox = 3;
   public const int eGuildDailyEventIndex_FourthBox = 4;
   public const int eGuildDailyEventIndex_GuildBoss = 5;
   public const int eGuildDailyEventIndex_Expedition1 = 6;
   public const int eGuildDailyEventIndex_Expedition2 = 7;
   public const int eGuildDailyEventIndex_Expedition3 = 8;
   public const int eGuildDailyEventIndex_Max = 9;
   private int _value;
   public  GuildDailyEventIndex(){
      _value = eGuildDailyEventIndex_Invalid;
   }
   public  GuildDailyEventIndex(int v){
        _value = v;
    }
    public static void Write(Packet ins, GuildDailyEventIndex v) 
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out GuildDailyEventIndex v) 
    {
        v = new GuildDailyEventIndex();
        v._value = os.ReadInt();
    }
   public int Get() { return _value; }
   public void Set(int v) { _value = v; }
   public string GetString() { return _value.ToString();}
};


/// <summary>
/// Holds eIndex as a plain int rather than a GuildDailyEventIndex, so it goes through WriteInt
/// directly. Its Write and Read put the index first and the status map second.
/// </summary>
public class GuildDailyEvent
{
    public GuildDailyEvent(){}

    public static void Write(Packet os, GuildDailyEvent v) 
    {
        os.WriteInt(v.eIndex);
        mapInt64Int.Write(os,v.Status);
    }

    public static void Read(Packet ins, out GuildDailyEvent v) 
    {
        v = new GuildDailyEvent();
        v.eIndex = ins.ReadInt();
        // Status keeps no value until this Read fills it from the stream.
        mapInt64Int.Read(ins, out v.Status);
    }
    
    public int eIndex;
    public mapInt64Int Status;
}
