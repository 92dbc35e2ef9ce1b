
/****************************** 类和结构体 ******************************/
public class SAllBattleData
{
	/// <summary>
	/// The constructor leaves all nine maps null. Read assigns each one.
	/// </summary>
	public SAllBattleData ()
	{
	}
/**/ public CardDataMap cardDataMap;
/**/ public EquipDataMap equipDataMap;
/**/ public SkillDataMap skillDataMap;
/**/ public BattleDataMap battleDataMap;
/**/ public MonsterDataMap monsterDataMap;
/**/ public mapIntInt battleChangeMap;
/**/ public MapStumbleData StumbleDataMap;
/**/ public mapIntFloat equipStarMap;
/**/ public mapIntFloat cardStarMap;

	public static void Write( Packet os, SAllBattleData v )
	{
		// Nine maps go out in a fixed order: card, equipment, skill, battle, monster, battle
		// change, stumble, equipment star and card star. Read takes them in the same order. The
		// two star maps share the mapIntFloat type, so swapping them would not cause a type error.
		// Through EquipDataMap.Write, each equipment prototype emits its full stat block.
		CardDataMap.Write( os, v.cardDataMap );
		EquipDataMap.Write( os, v.equipDataMap );
		SkillDataMap.Write( os, v.skillDataMap );
		BattleDataMap.Write( os, v.battleDataMap );
		MonsterDataMap.Write( os, v.monsterDataMap );
		mapIntInt.Write( os, v.battleChangeMap );
		MapStumbleData.Write( os, v.StumbleDataMap );
		mapIntFloat.Write( os, v.equipStarMap );
		mapIntFloat.Write( os, v.cardStarMap );
	}
	public static void Read( Packet ins, out SAllBattleData v )
	{
		v = new SAllBattleData();
		CardDataMap.Read( ins, out v.cardDataMap );
		EquipDataMap.Read( ins, out v.equipDataMap );
		SkillDataMap.Read( ins, out v.skillDataMap );
		BattleDataMap.Read( ins, out v.battleDataMap );
		MonsterDataMap.Read( ins, out v.monsterDataMap );
		mapIntInt.Read( ins, out v.battleChangeMap );
		MapStumbleData.Read( ins, out v.StumbleDataMap );
		mapIntFloat.Read( ins, out v.equipStarMap );
		mapIntFloat.Read( ins, out v.cardStarMap );
	}
}
