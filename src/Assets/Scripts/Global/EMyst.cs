/*
 * Defines expedition records and the int-keyed maps that hold them, each with static Write and
 * Read methods that move fields through a Packet in a fixed order. SExpeditionTaskDB nests the
 * others: it carries scalars, a reward, two int-to-int star maps and a MapExpeditionTask, whose
 * values are SExpeditionTask records. Because the stream holds no field tags, each Read must
 * consume fields in exactly the order its Write produced them. MapExpeditionReset uses the same
 * layout as the task map but is not a field of SExpeditionTaskDB.
 */
using System;

public class SExpeditionReset {
	/// <summary>
	/// Only the scalars are set here; elementVec gets its value from Read.
	/// </summary>
	public SExpeditionReset(){
		star = 0;
		resetTime = 0;
		taskID = 0;
	}
	public static void Write(Packet os, SExpeditionReset v) {
		os.WriteInt(v.star);
		os.WriteLong(v.resetTime);
		os.WriteInt(v.taskID);
		// The element vector is written last, so Read takes it after taskID.
		vectorInt.Write(os ,v.elementVec);
	}

	public static void Read(Packet ins, out SExpeditionReset v) {
		v = new SExpeditionReset();
		v.star = ins.ReadInt();
		v.resetTime = ins.ReadLong();
		v.taskID = ins.ReadInt();
		vectorInt.Read(ins, out v.elementVec);
	}
	public int star;
	public long resetTime;
	public int taskID;
	public vectorInt elementVec;
};

public class MapExpeditionReset : System.Collections.Generic.Dictionary<int, SExpeditionReset> {
    public MapExpeditionReset() {}
    public static void Write(Packet os, MapExpeditionReset v) 
    {
        // Map layout is a count followed by key and value pairs, in the dictionary's enumeration
        // order.
        os.WriteInt(v.Count);
        foreach (System.Collections.Generic.KeyValuePair<int, SExpeditionReset> a in v) {
            os.WriteInt(a.Key);
            SExpeditionReset.Write(os, a.Value);
        }
    }
    public static void Read(Packet ins, out MapExpeditionReset v) 
    {
		v = new MapExpeditionReset();
        // Count is read once and the loop runs that many times; for a count of 2 the stream gives
        // key, record, key, record. A repeated key makes Dictionary.Add throw ArgumentException.
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) 
        { 
			int a = ins.ReadInt(); 
			SExpeditionReset b; SExpeditionReset.Read(ins, out b); 
			v.Add(a, b); 
		}
    }
}

public class SExpeditionTask {
	public SExpeditionTask(){
		taskUUID = 0;
		taskID = 0;
		timeout = 0;
	}

	public static void Write(Packet os, SExpeditionTask v) {
		os.WriteInt(v.taskUUID);
		os.WriteInt(v.taskID);
		os.WriteLong(v.timeout);
		vectorInt.Write(os ,v.slotVec);
		os.WriteString(v.friendAccount);
		SItemInfo.Write(os, v.friendCard);
	}

    public static void Read(Packet ins, out SExpeditionTask v) {
		v = new SExpeditionTask();
		v.taskUUID = ins.ReadInt();
		v.taskID = ins.ReadInt();
		v.timeout = ins.ReadLong();
		vectorInt.Read(ins, out v.slotVec);
		v.friendAccount = ins.ReadString();
		SItemInfo.Read(ins, out v.friendCard);
	}
	public int taskUUID;
	public int taskID;
	public long timeout;
	public vectorInt slotVec;
	/// <summary>
	/// Starts as an empty string so the field is non-null before any Read.
	/// </summary>
	public String friendAccount = string.Empty;
	public SItemInfo friendCard;
};

public class MapExpeditionTask : System.Collections.Generic.Dictionary<int, SExpeditionTask> {
    public MapExpeditionTask() {}
    public static void Write(Packet os, MapExpeditionTask v) 
    {
        os.WriteInt(v.Count);
        foreach (System.Collections.Generic.KeyValuePair<int, SExpeditionTask> a in v) {
            os.WriteInt(a.Key);
            SExpeditionTask.Write(os, a.Value);
        }
    }
    public static void Read(Packet ins, out MapExpeditionTask v) 
    {
		v = new MapExpeditionTask();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) 
        { 
			int a = ins.ReadInt(); 
			// Each value is decoded in full before Add, so the next key is read from the correct
			// position.
			SExpeditionTask b; SExpeditionTask.Read(ins, out b); 
			v.Add(a, b); 
		}
    }
}

public class SExpeditionTaskDB {
	public SExpeditionTaskDB(){
		taskUUID = 0;
		weekResetTime = 0;
		dayStarNum = 0;
		weekStarNum = 0;
	}
	public static void Write(Packet os, SExpeditionTaskDB v) {
		os.WriteInt(v.taskUUID);
		os.WriteLong(v.weekResetTime);
		// The week reward sits between the two reset fields and the star counts, and Read must
		// take it at the same point.
		itemInfoSimple.Write(os ,v.weekReward);
		os.WriteInt(v.dayStarNum);
		os.WriteInt(v.weekStarNum);
		// Daily records come before weekly ones; swapping these in only one of Write or Read would
		// quietly exchange the two maps' contents.
		mapIntInt.Write(os ,v.dayStarRec);
		mapIntInt.Write(os ,v.weekStarRec);
		// The task map is the final field, so everything above must already be consumed when Read
		// reaches it.
		MapExpeditionTask.Write(os ,v.taskMap);
	}
    public static void Read(Packet ins, out SExpeditionTaskDB v) {
		v = new SExpeditionTaskDB();
		v.taskUUID = ins.ReadInt();
		v.weekResetTime = ins.ReadLong();
		itemInfoSimple.Read(ins, out v.weekReward);
		v.dayStarNum = ins.ReadInt();
		v.weekStarNum = ins.ReadInt();
		mapIntInt.Read(ins, out v.dayStarRec);
		mapIntInt.Read(ins, out v.weekStarRec);
		MapExpeditionTask.Read(ins, out v.taskMap);
	}
	public int taskUUID;
	public long weekResetTime;
	public itemInfoSimple weekReward;
	public int dayStarNum;
	public int weekStarNum;
	public mapIntInt dayStarRec;
	public mapIntInt weekStarRec;
	public MapExpeditionTask taskMap;
}
