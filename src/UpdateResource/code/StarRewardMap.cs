/*
 * Serializes a map from int keys to vectorInt lists to a Packet as an int count followed by each
 * key and its list. Read rebuilds it in that order, and Add throws on a repeated key.
 */
using System;
using System.Collections.Generic;

public class StarRewardMap : Dictionary<Int32, vectorInt> {
	public StarRewardMap(){}

	public static void Write(Packet os, StarRewardMap v){ 
 		os.WriteInt (v.Count); 
		foreach (KeyValuePair<Int32, vectorInt> kv in v) { 
			os.WriteInt(kv.Key); 
			vectorInt.Write(os, kv.Value); 
		}
	}

	public static void Read(Packet ins, out StarRewardMap v){ 
		v = new StarRewardMap ();
 		int c = ins.ReadInt (); 
		for (int i = 0; i < c; i++){
			Int32 k;
			vectorInt vv_0;
			k = ins.ReadInt();
			vectorInt.Read(ins, out vv_0);
			v.Add (k, vv_0);
		}
	}
}
