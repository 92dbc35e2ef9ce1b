/// <summary>
/// Decodes battle replies from the server and hands each one to a ProtocolBattle_ICallbackReceiver.
/// Parse reads a leading int method ID, matches it against the ProtocolBattle_METHOD constants and
/// calls one private parser. That parser reads the arguments in a fixed order, then invokes the
/// matching On_ method. Parse returns true when the ID is handled and false for an unknown ID, with
/// only the ID consumed. Every read must mirror the server's write order and types, because a
/// reordered or missing field shifts all later reads. For example, On_GameFinish reads a byte, an
/// int8, two ints and a reward list before the call.
/// </summary>
public sealed class ProtocolBattle_ReceiveCallback {
	public ProtocolBattle_ReceiveCallback() {
	}

	private static void	__parse__On_StartPvE(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		SAgentInfo	Enermy; 
		SAgentInfo.Read(ins, out Enermy);
		int	SceneID=ins.ReadInt();
		vectorRewardItems	FirstDropItems; 
		vectorRewardItems.Read(ins, out FirstDropItems);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartPvE(Self, Enermy, SceneID, FirstDropItems, Param);

	}

	private static void	__parse__On_StartPvP(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		vectorAgentInfos	Enermy; 
		vectorAgentInfos.Read(ins, out Enermy);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartPvP(Self, Enermy, Param);

	}

	private static void	__parse__On_StartMinePvP(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		vectorAgentInfos	Enermy; 
		vectorAgentInfos.Read(ins, out Enermy);
		mapIntInt	eventPointScoreMap; 
		mapIntInt.Read(ins, out eventPointScoreMap);
		MineHoleBattleData	BattleData; 
		MineHoleBattleData.Read(ins, out BattleData);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartMinePvP(Self, Enermy, eventPointScoreMap, BattleData, Param);

	}

	private static void	__parse__On_StartLostIsland(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		vectorAgentInfos	Enermy; 
		vectorAgentInfos.Read(ins, out Enermy);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartLostIsland(Self, Enermy, Param);

	}

	private static void	__parse__On_StartBoss(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		SAgentInfo	Enermy; 
		SAgentInfo.Read(ins, out Enermy);
		long	BossFleetPid=ins.ReadLong();
		int	BossSceneId=ins.ReadInt();
		long	End_time=ins.ReadLong();
		EBossAttackType	AttackType; 
		EBossAttackType.Read(ins, out AttackType);
		float	StartPecent=ins.ReadFloat();
		SAllBattleData	data; 
		SAllBattleData.Read(ins, out data);

		receiver.On_StartBoss(Self, Enermy, BossFleetPid, BossSceneId, End_time, AttackType, StartPecent, data);

	}

	private static void	__parse__On_GameStart(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		receiver.On_GameStart();

	}

	private static void	__parse__On_GameFinish(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		byte	result=ins.ReadByte();
		sbyte	turnIsSelf=ins.ReadInt8();
		int	round_count=ins.ReadInt();
		int	fleetHp=ins.ReadInt();
		vectorRewardItems	DropItemList; 
		vectorRewardItems.Read(ins, out DropItemList);

		receiver.On_GameFinish(result, turnIsSelf, round_count, fleetHp, DropItemList);

	}

	private static void	__parse__On_InGameItemUsed(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		int	itemID=ins.ReadInt();

		receiver.On_InGameItemUsed(itemID);

	}

	private static void	__parse__On_ReviveInBattleResult(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		EServerErrorType	reason; 
		EServerErrorType.Read(ins, out reason);
		int	useGold=ins.ReadInt();

		receiver.On_ReviveInBattleResult(reason, useGold);

	}

	private static void	__parse__On_StartGuildPve(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		int	startTime=ins.ReadInt();
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		mapInt64Int64	Enermy; 
		mapInt64Int64.Read(ins, out Enermy);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartGuildPve(startTime, Self, Enermy, Param);

	}

	private static void	__parse__On_StartFight5Pvp(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		Fight5_FightType	type; 
		Fight5_FightType.Read(ins, out type);
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		vectorAgentInfos	target; 
		vectorAgentInfos.Read(ins, out target);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartFight5Pvp(type, Self, target, Param);

	}

	private static void	__parse__On_StartGuildMystPvp(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		vectorAgentInfos	Self; 
		vectorAgentInfos.Read(ins, out Self);
		vectorAgentInfos	Enermy; 
		vectorAgentInfos.Read(ins, out Enermy);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);

		receiver.On_StartGuildMystPvp(Self, Enermy, Param);

	}

	private static void	__parse__On_OnlineWar_StartWar(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		uint	roomId=ins.ReadUint();
		vectorAgentInfos	SelfInfo; 
		vectorAgentInfos.Read(ins, out SelfInfo);
		vectorAgentInfos	EnemyInfo; 
		vectorAgentInfos.Read(ins, out EnemyInfo);
		SAllBattleData	Param; 
		SAllBattleData.Read(ins, out Param);
		int	StartTime=ins.ReadInt();

		receiver.On_OnlineWar_StartWar(roomId, SelfInfo, EnemyInfo, Param, StartTime);

	}

	private static void	__parse__On_OnlineWar_Frame(Packet ins, ProtocolBattle_ICallbackReceiver receiver)	{ 
		int	FrameId=ins.ReadInt();
		vecOnlineWar_ActionData	ActionList; 
		vecOnlineWar_ActionData.Read(ins, out ActionList);

		receiver.On_OnlineWar_Frame(FrameId, ActionList);

	}



	public static bool	Parse(ProtocolBattle_ICallbackReceiver receiver, Packet pak)	{
		int nMethodID = 0;
		nMethodID = pak.ReadInt();

		switch (nMethodID) {
        case ProtocolBattle_METHOD.uMethodID_StartPvE:
		{
			__parse__On_StartPvE(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartPvP:
		{
			__parse__On_StartPvP(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartMinePvP:
		{
			__parse__On_StartMinePvP(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartLostIsland:
		{
			__parse__On_StartLostIsland(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartBoss:
		{
			__parse__On_StartBoss(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_GameStart:
		{
			__parse__On_GameStart(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_GameFinish:
		{
			__parse__On_GameFinish(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_InGameItemUsed:
		{
			__parse__On_InGameItemUsed(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_ReviveInBattleResult:
		{
			__parse__On_ReviveInBattleResult(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartGuildPve:
		{
			__parse__On_StartGuildPve(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartFight5Pvp:
		{
			__parse__On_StartFight5Pvp(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_StartGuildMystPvp:
		{
			__parse__On_StartGuildMystPvp(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_OnlineWar_StartWar:
		{
			__parse__On_OnlineWar_StartWar(pak, receiver);
		}
		return true;
        case ProtocolBattle_METHOD.uMethodID_OnlineWar_Frame:
		{
			__parse__On_OnlineWar_Frame(pak, receiver);
		}
		return true;
		}
		return false;
	}	
}
