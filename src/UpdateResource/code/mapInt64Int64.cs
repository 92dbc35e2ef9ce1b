/*
 * Writes a map of 64-bit keys and values to a Packet as an int count followed by long pairs, and
 * Read reverses this in the same order. A repeated key makes Add throw.
 */
using System;
using System.Collections.Generic;

public class mapInt64Int64 : Dictionary<Int64, Int64> {
	public mapInt64Int64(){}

	public static void Write(Packet os, mapInt64Int64 v){ 
 		os.WriteInt (v.Count); 
		foreach (KeyValuePair<Int64, Int64> kv in v) { 
			os.WriteLong(kv.Key); 
			os.WriteLong(kv.Value); 
		}
	}

	public static void Read(Packet ins, out mapInt64Int64 v){ 
		v = new mapInt64Int64 ();
 		int c = ins.ReadInt (); 
		for (int i = 0; i < c; i++){
			Int64 k;
			Int64 vv_0;
			k = ins.ReadLong();
			vv_0 = ins.ReadLong();
			v.Add (k, vv_0);
		}
	}
}
