
/// <summary>
/// Defines records that are sent through Packet. Each class pairs a static Write, which appends its
/// fields to a Packet, with a static Read, which builds a fresh instance from the same sequence. A
/// record with nested records calls the nested type's Write or Read at that field's position, so a
/// whole tree is encoded depth first. Dictionary subclasses encode an int count followed by a key
/// and value for each entry, ArrayList subclasses encode a count followed by each element, and the
/// small classes with int constants carry a single int. Read must consume fields in exactly the
/// order Write emitted them, because nothing in the stream marks where one field ends.
/// </summary>
public class MapActivityDataMap : System.Collections.Generic.Dictionary<int, SMapActivityData>
{
    public static void Write(Packet os,MapActivityDataMap v)
    {
        // The count goes first so Read knows how many key and value pairs follow. A null map
        // throws NullReferenceException here at Count.
        os.WriteInt(v.Count);
        foreach (var pair in v)
        {
            os.WriteInt(pair.Key);
            // Each value is encoded right after its key, so every entry is a key followed directly
            // by its record.
            SMapActivityData.Write(os,pair.Value);
        }
    }
    public static void Read(Packet ins,out MapActivityDataMap v)
    {
        v = new MapActivityDataMap();
        // A zero or negative count skips the loop and yields an empty map rather than an error.
        var count = ins.ReadInt();
        for (var i = 0; i < count; ++i)
        {
            var key = ins.ReadInt();
            SMapActivityData value;
            SMapActivityData.Read(ins,out value);
            // Add is used rather than the indexer, so a key that appears twice in the stream
            // throws ArgumentException instead of the later entry replacing the earlier one.
            v.Add(key,value);
        }
    }
}
/// <summary>
/// Holds four ints for one activity. The constructor zeroes them, which matches the runtime
/// default, and Read overwrites all four.
/// </summary>
public class SPVEActivityRelate
{
    public int activityID;             //活动ID
    public int tobalpointNumber;       //总的需求值
    public int leftpointNumber;        //剩余的需求值
    public int todayGetpointNumber;    //今天获得的值
    public SPVEActivityRelate()
    {
    activityID = 0;
    tobalpointNumber = 0;
    leftpointNumber = 0;
    todayGetpointNumber = 0;
    }
    public static void Write(Packet os,SPVEActivityRelate v)
    {
        os.WriteInt(v.activityID);
        os.WriteInt(v.tobalpointNumber);
        os.WriteInt(v.leftpointNumber);
        os.WriteInt(v.todayGetpointNumber);
    }
    /// <summary>
    /// Reads the four ints in the order Write emitted them. Because all four are ints, swapping any
    /// two lines on one side would silently exchange values instead of failing.
    /// </summary>
    public static void Read(Packet ins,out SPVEActivityRelate v)
    {
        v = new SPVEActivityRelate();
        v.activityID=ins.ReadInt();
        v.tobalpointNumber=ins.ReadInt();
        v.leftpointNumber=ins.ReadInt();
        v.todayGetpointNumber=ins.ReadInt();
    }
} 
/// <summary>
/// Holds an int count and a long time. Write puts the int before the long, and Read must keep that
/// order.
/// </summary>
public class GuildMemberBehavior
{
	public int nCount;
	public long llLastTime;
	public GuildMemberBehavior()
	{
    nCount = 0;
    llLastTime = 0L;
	}
    public static void Write(Packet os,GuildMemberBehavior v)
    {
        os.WriteInt(v.nCount);
        os.WriteLong(v.llLastTime);
    }
    public static void Read(Packet ins,out GuildMemberBehavior v)
    {
        v = new GuildMemberBehavior();
        v.nCount=ins.ReadInt();
        v.llLastTime=ins.ReadLong();
    }
} 
/// <summary>
/// Int-keyed map using the shared layout. For example, two entries encode as 2, then key, nCount,
/// llLastTime, then the second key, nCount, llLastTime.
/// </summary>
public class MapGuildBehavior : System.Collections.Generic.Dictionary<int, GuildMemberBehavior>
{
    public static void Write(Packet os,MapGuildBehavior v)
    {
        os.WriteInt(v.Count);
        foreach (var pair in v)
        {
            os.WriteInt(pair.Key);
            GuildMemberBehavior.Write(os,pair.Value);
        }
    }
    public static void Read(Packet ins,out MapGuildBehavior v)
    {
        v = new MapGuildBehavior();
        var count = ins.ReadInt();
        for (var i = 0; i < count; ++i)
        {
            var key = ins.ReadInt();
            GuildMemberBehavior value;
            GuildMemberBehavior.Read(ins,out value);
            v.Add(key,value);
        }
    }
}
/// <summary>
/// Wraps an int action code in a class. UseSkill (1) is its only named value and is also the
/// default.
/// </summary>
public class OnlineWar_ActionType
{
	public const int UseSkill = 1;
	private int _value;
	public OnlineWar_ActionType()
	{
		_value = UseSkill;
	}
	/// <summary>
	/// Accepts any int, named or not; nothing checks it against UseSkill.
	/// </summary>
	public OnlineWar_ActionType(int v)
	{
		_value = v;
	}
    public static void Write(Packet ins,OnlineWar_ActionType v)
    {
        ins.WriteInt(v._value);
    }

    /// <summary>
    /// Read starts from the default UseSkill and then replaces it with whatever int arrives, so an
    /// unknown code is kept as it is.
    /// </summary>
    public static void Read(Packet os,out OnlineWar_ActionType v)
    {
        v = new OnlineWar_ActionType();
        v._value=os.ReadInt();
    }
    public int Get(){return _value;}
    public void Set(int v){_value = v;}
    /// <summary>
    /// Returns the numeric code as text, for example "1" for UseSkill, not the constant's name.
    /// </summary>
    public string GetString(){return _value.ToString();}
}

/// <summary>
/// An action record for one war. It has no constructor, so ActionType starts null and must be set
/// before Write, because OnlineWar_ActionType.Write reads its _value.
/// </summary>
public class OnlineWar_ActionData
{
    public int WarId;
    public OnlineWar_ActionType ActionType;
    public int ActionParam;

    public static void Write(Packet os,OnlineWar_ActionData v)
    {
        os.WriteInt(v.WarId);
        // The action type sits between the two ints on the wire and takes up one int.
        OnlineWar_ActionType.Write(os,v.ActionType);
        os.WriteInt(v.ActionParam);
    }
    public static void Read(Packet ins,out OnlineWar_ActionData v)
    {
        v = new OnlineWar_ActionData();
        v.WarId=ins.ReadInt();
        // Reading into the field through out replaces its null default with a fresh wrapper.
        OnlineWar_ActionType.Read(ins,out v.ActionType);
        v.ActionParam=ins.ReadInt();
    }
} 
/// <summary>
/// Untyped ArrayList of OnlineWar_ActionData. Write casts each element in the foreach, so an
/// element of another type throws InvalidCastException, and a null element throws
/// NullReferenceException inside OnlineWar_ActionData.Write.
/// </summary>
public class vecOnlineWar_ActionData : System.Collections.ArrayList
{
    public static void Write(Packet os,vecOnlineWar_ActionData v)
    {
        os.WriteInt(v.Count);
        foreach (OnlineWar_ActionData value in v)
        {
            OnlineWar_ActionData.Write(os,value);
        }

    }

    public static void Read(Packet ins,out vecOnlineWar_ActionData v)
    {
        v = new vecOnlineWar_ActionData();
        // Count first, then that many records. No index is written, because list order alone
        // carries each element's position.
        var count = ins.ReadInt();
        for (var i = 0; i < count; ++i)
        {
            OnlineWar_ActionData value;
            OnlineWar_ActionData.Read(ins,out value);
            v.Add(value);
        }
    }
}

/// <summary>
/// Four scalars followed by three nested collections. The constructor sets only the scalars,
/// leaving the three collection fields null until Read fills them or a caller assigns them.
/// </summary>
public class SAgentInfoEx
{
	public int WarId;
	public int cardID;
	public int level;
	public uint flag;
	public vectorSItemAttributeInfos property; //属性列表
	public ItemSkillInfoMap skillInfoMap;
	public CardEquipMap equipmentMap; //装备map
	public SAgentInfoEx()
	{
    WarId = 0;
    cardID = 0;
    level = 0;
    flag = 0;
	}
    public static void Write(Packet os,SAgentInfoEx v)
    {
        os.WriteInt(v.WarId);
        os.WriteInt(v.cardID);
        os.WriteInt(v.level);
        // flag is unsigned and goes through WriteUint, so Read must use ReadUint to keep its full
        // range.
        os.WriteUint(v.flag);
        // The nested collections follow the scalars in a fixed order: property, skillInfoMap, then
        // equipmentMap.
        vectorSItemAttributeInfos.Write(os,v.property);
        ItemSkillInfoMap.Write(os,v.skillInfoMap);
        CardEquipMap.Write(os,v.equipmentMap);
    }
    public static void Read(Packet ins,out SAgentInfoEx v)
    {
        v = new SAgentInfoEx();
        v.WarId=ins.ReadInt();
        v.cardID=ins.ReadInt();
        v.level=ins.ReadInt();
        v.flag=ins.ReadUint();
        vectorSItemAttributeInfos.Read(ins,out v.property);
        ItemSkillInfoMap.Read(ins,out v.skillInfoMap);
        CardEquipMap.Read(ins,out v.equipmentMap);
    }
} 
/// <summary>
/// One frame: an int id followed by the actions for that frame. There is no constructor, so
/// FrameData starts null.
/// </summary>
public class KeyFrame
{
    public int FrameId;
    public vecOnlineWar_ActionData FrameData;
    public static void Write(Packet os,KeyFrame v)
    {
        os.WriteInt(v.FrameId);
        // vecOnlineWar_ActionData.Write reads Count first, so FrameData must hold a list, even an
        // empty one, before this runs.
        vecOnlineWar_ActionData.Write(os,v.FrameData);
    }
    public static void Read(Packet ins,out KeyFrame v)
    {
        v = new KeyFrame();
        v.FrameId=ins.ReadInt();
        vecOnlineWar_ActionData.Read(ins,out v.FrameData);
    }

} 
/// <summary>
/// ArrayList of KeyFrame, encoded as a count and then each frame in list order. Read rebuilds the
/// list in the same order, so frame sequence survives a round trip.
/// </summary>
public class vecKeyFrame : System.Collections.ArrayList
{
    public static void Write(Packet os,vecKeyFrame v)
    {
        os.WriteInt(v.Count);
        foreach (KeyFrame value in v)
        {
            KeyFrame.Write(os,value);
        }

    }

    public static void Read(Packet ins,out vecKeyFrame v)
    {
        v = new vecKeyFrame();
        var count = ins.ReadInt();
        for (var i = 0; i < count; ++i)
        {
            KeyFrame value;
            KeyFrame.Read(ins,out value);
            v.Add(value);
        }
    }
}
/// <summary>
/// Holds a single long use time, zero for a fresh instance.
/// </summary>
public class SCardUseInfo{
  public long useTime;
  public SCardUseInfo(){
    useTime=0L;
  }
  public static void Write(Packet os,SCardUseInfo v){
    os.WriteLong(v.useTime);
  }
  public static void Read(Packet ins,out SCardUseInfo v){
    v=new SCardUseInfo();
    v.useTime=ins.ReadLong();
  }
}
/// <summary>
/// Int-keyed map of SCardUseInfo using the shared layout. It serves as hireMap in
/// SGuildMemberUseInfo.
/// </summary>
public class MapCardUseInfo : System.Collections.Generic.Dictionary<int,SCardUseInfo>{
  public MapCardUseInfo(){
  }
  public static void Write(Packet os,MapCardUseInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SCardUseInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapCardUseInfo v){
    v=new MapCardUseInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SCardUseInfo value;
      SCardUseInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// nickname starts as string.Empty, so a fresh instance passes an empty string rather than null to
/// WriteString. hireMap has no initializer and starts null.
/// </summary>
public class SGuildMemberUseInfo{
  public long playerID;
  public string nickname=string.Empty;
  public MapCardUseInfo hireMap;
  public int sendValue;
  public long sendTime;
  public int recvValue;
  public long recvTime;
  public SGuildMemberUseInfo(){
    playerID=0L;
    sendValue=0;
    sendTime=0L;
    recvValue=0;
    recvTime=0L;
  }
  public static void Write(Packet os,SGuildMemberUseInfo v){
    os.WriteLong(v.playerID);
    // The string sits between the long id and the nested map; how its length and characters are
    // encoded is up to Packet.
    os.WriteString(v.nickname);
    MapCardUseInfo.Write(os,v.hireMap);
    // Each int value is followed by its long time, with the send pair written before the receive
    // pair.
    os.WriteInt(v.sendValue);
    os.WriteLong(v.sendTime);
    os.WriteInt(v.recvValue);
    os.WriteLong(v.recvTime);
  }
  public static void Read(Packet ins,out SGuildMemberUseInfo v){
    v=new SGuildMemberUseInfo();
    v.playerID=ins.ReadLong();
    v.nickname=ins.ReadString();
    MapCardUseInfo.Read(ins,out v.hireMap);
    v.sendValue=ins.ReadInt();
    v.sendTime=ins.ReadLong();
    v.recvValue=ins.ReadInt();
    v.recvTime=ins.ReadLong();
  }
}
/// <summary>
/// A level row whose constructor sets nothing. The ints start at 0, and the map and both lists
/// start null until Read assigns them.
/// </summary>
public class SFurnanceLevel{
  public int ID;
  public int level;
  public mapIntInt MaterialMap;
  public int needTime;
  public vectorInt UnlockComposeEquip;
  public vectorInt UnlockDeComposeEquip;
  public SFurnanceLevel(){
  }
  public static void Write(Packet os,SFurnanceLevel v){
    os.WriteInt(v.ID);
    os.WriteInt(v.level);
    // The material map is written between level and needTime, so those two ints are not adjacent
    // on the wire.
    mapIntInt.Write(os,v.MaterialMap);
    os.WriteInt(v.needTime);
    // Two int lists follow in fixed order, UnlockComposeEquip then UnlockDeComposeEquip. Swapping
    // them on one side would exchange the lists without any error.
    vectorInt.Write(os,v.UnlockComposeEquip);
    vectorInt.Write(os,v.UnlockDeComposeEquip);
  }
  public static void Read(Packet ins,out SFurnanceLevel v){
    v=new SFurnanceLevel();
    v.ID=ins.ReadInt();
    v.level=ins.ReadInt();
    mapIntInt.Read(ins,out v.MaterialMap);
    v.needTime=ins.ReadInt();
    vectorInt.Read(ins,out v.UnlockComposeEquip);
    vectorInt.Read(ins,out v.UnlockDeComposeEquip);
  }
}
/// <summary>
/// Rows keyed by int. The key is written separately from the row's own ID field, and nothing checks
/// that the two agree.
/// </summary>
public class MapFurnanceLevel : System.Collections.Generic.Dictionary<int,SFurnanceLevel>{
  public MapFurnanceLevel(){
  }
  public static void Write(Packet os,MapFurnanceLevel v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SFurnanceLevel.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapFurnanceLevel v){
    v=new MapFurnanceLevel();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SFurnanceLevel value;
      SFurnanceLevel.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// Keyed by long, so keys go through WriteLong and ReadLong, while the count is still an int.
/// </summary>
public class MapGuildMemberUseInfo : System.Collections.Generic.Dictionary<long,SGuildMemberUseInfo>{
  public MapGuildMemberUseInfo(){
  }
  public static void Write(Packet os,MapGuildMemberUseInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteLong(pair.Key);
      SGuildMemberUseInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapGuildMemberUseInfo v){
    v=new MapGuildMemberUseInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadLong();
      SGuildMemberUseInfo value;
      SGuildMemberUseInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// Wire order is ID, MaterialMap, needEnergy, needFurnanceLevel. This matches SFurnanceCompose's
/// layout without needTime and without the second map.
/// </summary>
public class SFurnanceDeCompose{
  public int ID;
  public mapIntInt MaterialMap;
  public int needEnergy;
  public int needFurnanceLevel;
  public SFurnanceDeCompose(){
  }
  public static void Write(Packet os,SFurnanceDeCompose v){
    os.WriteInt(v.ID);
    mapIntInt.Write(os,v.MaterialMap);
    os.WriteInt(v.needEnergy);
    os.WriteInt(v.needFurnanceLevel);
  }
  public static void Read(Packet ins,out SFurnanceDeCompose v){
    v=new SFurnanceDeCompose();
    v.ID=ins.ReadInt();
    mapIntInt.Read(ins,out v.MaterialMap);
    v.needEnergy=ins.ReadInt();
    v.needFurnanceLevel=ins.ReadInt();
  }
}
/// <summary>
/// Int-keyed map of SFurnanceDeCompose using the shared count-then-pairs layout.
/// </summary>
public class MapFurnanceDeCompose : System.Collections.Generic.Dictionary<int,SFurnanceDeCompose>{
  public MapFurnanceDeCompose(){
  }
  public static void Write(Packet os,MapFurnanceDeCompose v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SFurnanceDeCompose.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapFurnanceDeCompose v){
    v=new MapFurnanceDeCompose();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SFurnanceDeCompose value;
      SFurnanceDeCompose.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// Carries two int-to-int maps, MaterialMap near the start and needGuildMaterialMap last, with
/// three ints between them.
/// </summary>
public class SFurnanceCompose{
  public int ID;
  public mapIntInt MaterialMap;
  public int needEnergy;
  public int needTime;
  public int needFurnanceLevel;
  public mapIntInt needGuildMaterialMap;
  public SFurnanceCompose(){
  }
  public static void Write(Packet os,SFurnanceCompose v){
    os.WriteInt(v.ID);
    mapIntInt.Write(os,v.MaterialMap);
    os.WriteInt(v.needEnergy);
    os.WriteInt(v.needTime);
    os.WriteInt(v.needFurnanceLevel);
    mapIntInt.Write(os,v.needGuildMaterialMap);
  }
  public static void Read(Packet ins,out SFurnanceCompose v){
    v=new SFurnanceCompose();
    v.ID=ins.ReadInt();
    mapIntInt.Read(ins,out v.MaterialMap);
    v.needEnergy=ins.ReadInt();
    v.needTime=ins.ReadInt();
    v.needFurnanceLevel=ins.ReadInt();
    mapIntInt.Read(ins,out v.needGuildMaterialMap);
  }
}
/// <summary>
/// Int-keyed map of SFurnanceCompose, using the same layout as MapFurnanceDeCompose.
/// </summary>
public class MapFurnanceCompose : System.Collections.Generic.Dictionary<int,SFurnanceCompose>{
  public MapFurnanceCompose(){
  }
  public static void Write(Packet os,MapFurnanceCompose v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SFurnanceCompose.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapFurnanceCompose v){
    v=new MapFurnanceCompose();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SFurnanceCompose value;
      SFurnanceCompose.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// A long uuid followed by three ints. Here beginFuranceTime is an int, unlike the long time fields
/// in the other records.
/// </summary>
public class SFurnanceEquipInfo{
  public long uuid;
  public int equipID;
  public int beginFuranceTime;
  public int subMinute;
  public SFurnanceEquipInfo(){
  }
  public static void Write(Packet os,SFurnanceEquipInfo v){
    os.WriteLong(v.uuid);
    os.WriteInt(v.equipID);
    os.WriteInt(v.beginFuranceTime);
    os.WriteInt(v.subMinute);
  }
  public static void Read(Packet ins,out SFurnanceEquipInfo v){
    v=new SFurnanceEquipInfo();
    v.uuid=ins.ReadLong();
    v.equipID=ins.ReadInt();
    v.beginFuranceTime=ins.ReadInt();
    v.subMinute=ins.ReadInt();
  }
}
/// <summary>
/// Keyed by long. The key is written apart from the value's uuid field, and nothing checks that the
/// two are equal.
/// </summary>
public class MapSFurnanceEquipInfo : System.Collections.Generic.Dictionary<long,SFurnanceEquipInfo>{
  public MapSFurnanceEquipInfo(){
  }
  public static void Write(Packet os,MapSFurnanceEquipInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteLong(pair.Key);
      SFurnanceEquipInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapSFurnanceEquipInfo v){
    v=new MapSFurnanceEquipInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadLong();
      SFurnanceEquipInfo value;
      SFurnanceEquipInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// A fresh instance gets multiply 1 and an empty nickname, while cardInfo starts null. Read
/// overwrites all of these from the stream, so the defaults matter only for objects built in code.
/// </summary>
public class SGuildExpiditionCardInfo{
  public long userID;
  public string nickname=string.Empty;
  public SItemInfo cardInfo;
  public int multiply;
  public int gotReward;
  public int element;
  public SGuildExpiditionCardInfo(){
    userID=0L;
    multiply=1;
    gotReward=0;
    element=0;
  }
  public static void Write(Packet os,SGuildExpiditionCardInfo v){
    os.WriteLong(v.userID);
    os.WriteString(v.nickname);
    // The nested item record sits between the nickname and the three trailing ints.
    SItemInfo.Write(os,v.cardInfo);
    os.WriteInt(v.multiply);
    os.WriteInt(v.gotReward);
    os.WriteInt(v.element);
  }
  public static void Read(Packet ins,out SGuildExpiditionCardInfo v){
    v=new SGuildExpiditionCardInfo();
    v.userID=ins.ReadLong();
    v.nickname=ins.ReadString();
    SItemInfo.Read(ins,out v.cardInfo);
    v.multiply=ins.ReadInt();
    v.gotReward=ins.ReadInt();
    v.element=ins.ReadInt();
  }
}
/// <summary>
/// Int-keyed map of expedition card entries, used as cardMap in SGuildExpeditionTask.
/// </summary>
public class MapGuildExpeditionCardInfo : System.Collections.Generic.Dictionary<int,SGuildExpiditionCardInfo>{
  public MapGuildExpeditionCardInfo(){
  }
  public static void Write(Packet os,MapGuildExpeditionCardInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SGuildExpiditionCardInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapGuildExpeditionCardInfo v){
    v=new MapGuildExpeditionCardInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SGuildExpiditionCardInfo value;
      SGuildExpiditionCardInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// Starts with the same card, multiply, gotReward and element fields as SGuildExpiditionCardInfo,
/// without userID or nickname, then adds a long setTime and three int price fields. multiply
/// defaults to 1.
/// </summary>
public class SHireCardInfo{
  public SItemInfo cardInfo;
  public int multiply;
  public int gotReward;
  public int element;
  public long setTime;
  public int sellPrice;
  public int timePrice;
  public int sellMoney;
  public SHireCardInfo(){
    multiply=1;
    gotReward=0;
    element=0;
    setTime=0L;
    sellPrice=0;
    timePrice=0;
    sellMoney=0;
  }
  public static void Write(Packet os,SHireCardInfo v){
    SItemInfo.Write(os,v.cardInfo);
    os.WriteInt(v.multiply);
    os.WriteInt(v.gotReward);
    os.WriteInt(v.element);
    // setTime is the only long here and is written between element and sellPrice.
    os.WriteLong(v.setTime);
    os.WriteInt(v.sellPrice);
    os.WriteInt(v.timePrice);
    os.WriteInt(v.sellMoney);
  }
  public static void Read(Packet ins,out SHireCardInfo v){
    v=new SHireCardInfo();
    SItemInfo.Read(ins,out v.cardInfo);
    v.multiply=ins.ReadInt();
    v.gotReward=ins.ReadInt();
    v.element=ins.ReadInt();
    v.setTime=ins.ReadLong();
    v.sellPrice=ins.ReadInt();
    v.timePrice=ins.ReadInt();
    v.sellMoney=ins.ReadInt();
  }
}
public class MapHireCardInfo : System.Collections.Generic.Dictionary<int,SHireCardInfo>{
  public MapHireCardInfo(){
  }
  public static void Write(Packet os,MapHireCardInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteInt(pair.Key);
      SHireCardInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapHireCardInfo v){
    v=new MapHireCardInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadInt();
      SHireCardInfo value;
      SHireCardInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// A two-level map in which each long key maps to a whole MapHireCardInfo that writes its own count
/// and pairs. For example, one key holding two cards encodes as 1, the long key, 2, then two int
/// key and record pairs.
/// </summary>
public class MapPlayerHireCardInfo : System.Collections.Generic.Dictionary<long,MapHireCardInfo>{
  public MapPlayerHireCardInfo(){
  }
  public static void Write(Packet os,MapPlayerHireCardInfo v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteLong(pair.Key);
      MapHireCardInfo.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapPlayerHireCardInfo v){
    v=new MapPlayerHireCardInfo();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadLong();
      MapHireCardInfo value;
      // The inner map is read completely before the next outer key, matching the depth-first order
      // of Write.
      MapHireCardInfo.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// An int slot number and a long player id, both 0 for a fresh instance.
/// </summary>
public class SMemberCard{
  public int slotID;
  public long playerID;
  public SMemberCard(){
    slotID=0;
    playerID=0L;
  }
  public static void Write(Packet os,SMemberCard v){
    os.WriteInt(v.slotID);
    os.WriteLong(v.playerID);
  }
  public static void Read(Packet ins,out SMemberCard v){
    v=new SMemberCard();
    v.slotID=ins.ReadInt();
    v.playerID=ins.ReadLong();
  }
}
/// <summary>
/// timeout is a long, and cardMap comes last after all the scalars. cardMap starts null.
/// </summary>
public class SGuildExpeditionTask{
  public long taskUUID;
  public int taskID;
  public int star;
  public int robotNum;
  public long timeout;
  public MapGuildExpeditionCardInfo cardMap;
  public SGuildExpeditionTask(){
    taskUUID=0L;
    taskID=0;
    star=0;
    robotNum=0;
    timeout=0L;
  }
  public static void Write(Packet os,SGuildExpeditionTask v){
    os.WriteLong(v.taskUUID);
    os.WriteInt(v.taskID);
    os.WriteInt(v.star);
    os.WriteInt(v.robotNum);
    os.WriteLong(v.timeout);
    MapGuildExpeditionCardInfo.Write(os,v.cardMap);
  }
  public static void Read(Packet ins,out SGuildExpeditionTask v){
    v=new SGuildExpeditionTask();
    v.taskUUID=ins.ReadLong();
    v.taskID=ins.ReadInt();
    v.star=ins.ReadInt();
    v.robotNum=ins.ReadInt();
    v.timeout=ins.ReadLong();
    MapGuildExpeditionCardInfo.Read(ins,out v.cardMap);
  }
}
/// <summary>
/// Tasks keyed by long; the key is stored apart from each task's taskUUID.
/// </summary>
public class MapGuildExpeditionTask : System.Collections.Generic.Dictionary<long,SGuildExpeditionTask>{
  public MapGuildExpeditionTask(){
  }
  public static void Write(Packet os,MapGuildExpeditionTask v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteLong(pair.Key);
      SGuildExpeditionTask.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapGuildExpeditionTask v){
    v=new MapGuildExpeditionTask();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadLong();
      SGuildExpeditionTask value;
      SGuildExpeditionTask.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// slot starts at -1 rather than 0 for a fresh instance, and Read replaces it with the sent value.
/// </summary>
public class SPlayerGuildExpedition{
  public long guildID;
  public long expeditionID;
  public int slot;
  public SPlayerGuildExpedition(){
    guildID=0L;
    expeditionID=0L;
    slot=-1;
  }
  public static void Write(Packet os,SPlayerGuildExpedition v){
    os.WriteLong(v.guildID);
    os.WriteLong(v.expeditionID);
    os.WriteInt(v.slot);
  }
  public static void Read(Packet ins,out SPlayerGuildExpedition v){
    v=new SPlayerGuildExpedition();
    v.guildID=ins.ReadLong();
    v.expeditionID=ins.ReadLong();
    v.slot=ins.ReadInt();
  }
}
/// <summary>
/// Long-keyed map of SPlayerGuildExpedition, used as the map field of SPlayerGuildExpeditionInfo.
/// </summary>
public class MapPlayerGuildExpedition : System.Collections.Generic.Dictionary<long,SPlayerGuildExpedition>{
  public MapPlayerGuildExpedition(){
  }
  public static void Write(Packet os,MapPlayerGuildExpedition v){
    os.WriteInt(v.Count);
    foreach(var pair in v){
      os.WriteLong(pair.Key);
      SPlayerGuildExpedition.Write(os,pair.Value);
    }
  }
  public static void Read(Packet ins,out MapPlayerGuildExpedition v){
    v=new MapPlayerGuildExpedition();
    var count=ins.ReadInt();
    for(var i=0;i<count;++i){
      var key=ins.ReadLong();
      SPlayerGuildExpedition value;
      SPlayerGuildExpedition.Read(ins,out value);
      v.Add(key,value);
    }
  }
}
/// <summary>
/// Two int counters followed by the long-keyed map. The map field starts null.
/// </summary>
public class SPlayerGuildExpeditionInfo{
  public int joinNum;
  public int buyNum;
  public MapPlayerGuildExpedition mapPlayerGuildExpedition;
  public SPlayerGuildExpeditionInfo(){
    joinNum=0;
    buyNum=0;
  }
  public static void Write(Packet os,SPlayerGuildExpeditionInfo v){
    os.WriteInt(v.joinNum);
    os.WriteInt(v.buyNum);
    MapPlayerGuildExpedition.Write(os,v.mapPlayerGuildExpedition);
  }
  public static void Read(Packet ins,out SPlayerGuildExpeditionInfo v){
    v=new SPlayerGuildExpeditionInfo();
    v.joinNum=ins.ReadInt();
    v.buyNum=ins.ReadInt();
    MapPlayerGuildExpedition.Read(ins,out v.mapPlayerGuildExpedition);
  }
}
/// <summary>
/// Int wrapper with two named values, 0 and 1; the default is OnlineWar_Normal (0).
/// </summary>
public class OnlineWarGameType
{
	public const int OnlineWar_Normal = 0;
	public const int OnlineWar_Competition = 1;
	private int _value;
	public OnlineWarGameType()
	{
		_value = OnlineWar_Normal;
	}
	public OnlineWarGameType(int v)
	{
		_value = v;
	}
    public static void Write(Packet ins,OnlineWarGameType v)
    {
        ins.WriteInt(v._value);
    }

    /// <summary>
    /// Any int that is read gets stored, including values other than the two named constants.
    /// </summary>
    public static void Read(Packet os,out OnlineWarGameType v)
    {
        v = new OnlineWarGameType();
        v._value=os.ReadInt();
    }
    public int Get(){return _value;}
    public void Set(int v){_value = v;}
    public string GetString(){return _value.ToString();}
}

/// <summary>
/// Five uint times, then two int level bounds. There is no constructor, so every field starts at 0.
/// </summary>
public class OnlineWarCompetition_TimeData
{
    public uint RegStartTime;
    public uint RegOverTime;
    public uint ActivityStartTime;
    public uint ActivityOverTime;
    public uint RoundMaxTime;
    public int RegLevelStart;
    public int RegLevelEnd;

    public static void Write(Packet os,OnlineWarCompetition_TimeData v)
    {
        // The five uints must be read back with ReadUint in this same order: RegStart, RegOver,
        // ActivityStart, ActivityOver, then RoundMax.
        os.WriteUint(v.RegStartTime);
        os.WriteUint(v.RegOverTime);
        os.WriteUint(v.ActivityStartTime);
        os.WriteUint(v.ActivityOverTime);
        os.WriteUint(v.RoundMaxTime);
        // The two level bounds are written as plain ints after all the times.
        os.WriteInt(v.RegLevelStart);
        os.WriteInt(v.RegLevelEnd);
    }
    public static void Read(Packet ins,out OnlineWarCompetition_TimeData v)
    {
        v = new OnlineWarCompetition_TimeData();
        v.RegStartTime=ins.ReadUint();
        v.RegOverTime=ins.ReadUint();
        v.ActivityStartTime=ins.ReadUint();
        v.ActivityOverTime=ins.ReadUint();
        v.RoundMaxTime=ins.ReadUint();
        v.RegLevelStart=ins.ReadInt();
        v.RegLevelEnd=ins.ReadInt();
    }
} 
/// <summary>
/// Three ints per card, written in declaration order.
/// </summary>
public class OnlineWarOpponentSetCards
{
	public int CardId; //卡牌id
	public int CardLevel; //卡牌等级
	public int CardPower; // 卡牌战斗力
    public static void Write(Packet os,OnlineWarOpponentSetCards v)
    {
        os.WriteInt(v.CardId);
        os.WriteInt(v.CardLevel);
        os.WriteInt(v.CardPower);
    }
    public static void Read(Packet ins,out OnlineWarOpponentSetCards v)
    {
        v = new OnlineWarOpponentSetCards();
        v.CardId=ins.ReadInt();
        v.CardLevel=ins.ReadInt();
        v.CardPower=ins.ReadInt();
    }
} 
/// <summary>
/// ArrayList of OnlineWarOpponentSetCards. Each element must be of that type, or the foreach cast
/// throws InvalidCastException.
/// </summary>
public class vecOnlineWarOpponentSetCards : System.Collections.ArrayList
{
    public static void Write(Packet os,vecOnlineWarOpponentSetCards v)
    {
        os.WriteInt(v.Count);
        foreach (OnlineWarOpponentSetCards value in v)
        {
            OnlineWarOpponentSetCards.Write(os,value);
        }

    }

    public static void Read(Packet ins,out vecOnlineWarOpponentSetCards v)
    {
        v = new vecOnlineWarOpponentSetCards();
        // A zero or negative count yields an empty list.
        var count = ins.ReadInt();
        for (var i = 0; i < count; ++i)
        {
            OnlineWarOpponentSetCards value;
            OnlineWarOpponentSetCards.Read(ins,out value);
            v.Add(value);
        }
    }
}








/// <summary>
/// Int wrapper with four named values, 0 through 3; the default is eSevenDaysBaseType_Login (0).
/// </summary>
public class ESevenDaysBaseType
{
	public const int eSevenDaysBaseType_Login = 0;
	public const int eSevenDaysBaseType_Recharge = 1;
	public const int eSevenDaysBaseType_Special = 2;
	public const int eSevenDaysBaseType_HalfSell = 3;
	private int _value;
	public ESevenDaysBaseType()
	{
		_value = eSevenDaysBaseType_Login;
	}
	public ESevenDaysBaseType(int v)
	{
		_value = v;
	}
    public static void Write(Packet ins,ESevenDaysBaseType v)
    {
        ins.WriteInt(v._value);
    }

    /// <summary>
    /// Read stores the raw int unchecked, so a value outside 0 to 3 is kept and Get returns it
    /// unchanged.
    /// </summary>
    public static void Read(Packet os,out ESevenDaysBaseType v)
    {
        v = new ESevenDaysBaseType();
        v._value=os.ReadInt();
    }
    public int Get(){return _value;}
    /// <summary>
    /// Set also accepts any int, and GetString returns its digits, not a constant's name.
    /// </summary>
    public void Set(int v){_value = v;}
    public string GetString(){return _value.ToString();}
}
