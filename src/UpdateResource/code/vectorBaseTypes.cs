/*
 * Reads and writes lists and maps over a Packet. Write puts the element count as an int, then each
 * element in enumeration order; for a map, each pair is written as key then value. Read expects
 * that same layout and always assigns a new collection to its out argument. Each type handles one
 * element or pair type: int, string and UInt64 lists, and int→int, long→int and int→float maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class vectorInt : ArrayList {
	public vectorInt(){}

	public static void Write(Packet os, vectorInt v){
		os.WriteInt(v.Count);
		// The foreach casts each ArrayList element to int, so an element of another boxed type,
		// such as a long, throws InvalidCastException before it is written.
		foreach (int i in v) {
			os.WriteInt(i);
		}
	}

	public static void Read(Packet ins, out vectorInt v){
		v = new vectorInt();
		// The count is read once and counted down to zero. A count of zero or a negative count
		// gives an empty list and reads nothing more from the packet.
		for (int i = ins.ReadInt(); i > 0; i--) {
			v.Add(ins.ReadInt());
		}
	}
}

public class vectorString : ArrayList {
	public vectorString(){}

	public static void Write(Packet os, vectorString v){
		os.WriteInt(v.Count);
		foreach (string i in v) {
			os.WriteString(i);
		}
	}

	public static void Read(Packet ins, out vectorString v){
		v = new vectorString();
		for (int i = ins.ReadInt(); i > 0; i--) {
			v.Add(ins.ReadString());
		}
	}
}

public class vectorUint64 : ArrayList {
	public vectorUint64(){}

	public static void Write(Packet os, vectorUint64 v){
		os.WriteInt(v.Count);
		foreach (UInt64 i in v) {
			os.WriteUint64(i);
		}
	}

	public static void Read(Packet ins, out vectorUint64 v){
		v = new vectorUint64();
		for (int i = ins.ReadInt(); i > 0; i--) {
			v.Add(ins.ReadUint64());
		}
	}
}

public class mapIntInt : Dictionary<int, int> {
	public mapIntInt(){}

	public static void Write(Packet os, mapIntInt v){
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, int> kv in v) {
			os.WriteInt(kv.Key);
			os.WriteInt(kv.Value);
		}
	}

	public static void Read(Packet ins, out mapIntInt v){
		v = new mapIntInt();
		for (int i = ins.ReadInt(); i > 0; i--) {
			// The key is read before the value, as Write wrote them. A repeated key makes Add
			// throw ArgumentException, and by then v already holds the earlier pairs.
			int k = ins.ReadInt();
			v.Add(k, ins.ReadInt());
		}
	}
}

public class mapInt64Int : Dictionary<Int64, int> {
	public mapInt64Int(){}

	public static void Write(Packet os, mapInt64Int v){
		os.WriteInt(v.Count);
		foreach (KeyValuePair<Int64, int> kv in v) {
			os.WriteLong(kv.Key);
			os.WriteInt(kv.Value);
		}
	}

	public static void Read(Packet ins, out mapInt64Int v){
		v = new mapInt64Int();
		for (int i = ins.ReadInt(); i > 0; i--) {
			Int64 k = ins.ReadLong();
			v.Add(k, ins.ReadInt());
		}
	}
}

public class mapIntFloat : Dictionary<int, float> {
	public mapIntFloat(){}

	public static void Write(Packet os, mapIntFloat v){
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, float> kv in v) {
			os.WriteInt(kv.Key);
			os.WriteFloat(kv.Value);
		}
	}

	public static void Read(Packet ins, out mapIntFloat v){
		v = new mapIntFloat();
		for (int i = ins.ReadInt(); i > 0; i--) {
			int k = ins.ReadInt();
			v.Add(k, ins.ReadFloat());
		}
	}
}
