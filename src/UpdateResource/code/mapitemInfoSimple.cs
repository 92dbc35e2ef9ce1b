/*
 * Serializes a map from int keys to nested mapIntInt maps as a count, then each key and its map,
 * handing the nested data to mapIntInt. Read expects the same layout.
 */
using System;
using System.Collections.Generic;

public class mapitemInfoSimple : Dictionary<Int32, mapIntInt> {
	public mapitemInfoSimple(){}

	public static void Write(Packet os, mapitemInfoSimple v){ 
 		os.WriteInt (v.Count); 
		foreach (KeyValuePair<Int32, mapIntInt> kv in v) { 
			os.WriteInt(kv.Key); 
			mapIntInt.Write(os, kv.Value); 
		}
	}

	public static void Read(Packet ins, out mapitemInfoSimple v){ 
		v = new mapitemInfoSimple ();
 		int c = ins.ReadInt (); 
		for (int i = 0; i < c; i++){
			Int32 k;
			mapIntInt vv_0;
			k = ins.ReadInt();
			mapIntInt.Read(ins, out vv_0);
			v.Add (k, vv_0);
		}
	}
}
