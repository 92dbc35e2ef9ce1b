/*
 * Decodes messages arriving from the game server and hands their decoded fields to a
 * ProtocolGame_ICallbackReceiver. Parse reads a leading int message id from the Packet and uses
 * one switch to pick a private static __parse__ method. That method reads the payload fields in a
 * fixed order, using Packet's Read* calls for primitives and a type's static Read(ins, out value)
 * for structured values. It then calls the receiver's On_ method of the same suffix, passing the
 * values in the order they were read. No state is kept between calls; the only things touched are
 * the Packet being read and whatever the receiver does.
 */
using EBNetwork;

/// <summary>
/// Declares no fields, so all of its behaviour is the static Parse entry point and the private
/// static parsers it dispatches to. Two calls on different packets share nothing through this
/// class.
/// </summary>
public sealed class ProtocolGame_ReceiveCallback
{
    /// <summary>
    /// Wire layout is an EServerErrorType followed by a string. The error is decoded first, so a
    /// sender that wrote the string first would have its string bytes read as the error value and
    /// the rest misread.
    /// </summary>
    static void __parse__On_RequestTokenResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        // The default value is only a placeholder: Read must assign p1 through its out parameter,
        // as C# requires of any out argument, so the default never reaches the receiver.
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        string p2 = ins.ReadString();
        // The callback runs only after every field has been read. If any read throws, the
        // exception leaves Parse and the receiver is not called for this message.
        receiver.On_RequestTokenResult(p1, p2);
    }
    /// <summary>
    /// Reads a bool, then an SAccountInfo. How much of the packet the struct consumes is decided by
    /// SAccountInfo.Read alone. Because the struct is the last field, a change to its layout does
    /// not move any other read in this method.
    /// </summary>
    static void __parse__On_UserLoginOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        SAccountInfo p2 = default(SAccountInfo);
        SAccountInfo.Read(ins, out p2);
        receiver.On_UserLoginOK(p1, p2);
    }
    /// <summary>
    /// Reads the error code first and then a signed 64-bit value from ReadLong. The receiver must
    /// accept the full signed long range, because no range check is done here.
    /// </summary>
    static void __parse__On_UserLoginFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        long p2 = ins.ReadLong();
        receiver.On_UserLoginFailed(p1, p2);
    }
    /// <summary>
    /// The whole payload is one EServerErrorType, so the outcome of account creation is carried
    /// only by that value, with no further data on success.
    /// </summary>
    static void __parse__On_UserCreateAccountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UserCreateAccountResult(p1);
    }
    /// <summary>
    /// The payload is one signed int, passed on without any range check, so the receiver can get
    /// negative values if the sender writes them.
    /// </summary>
    static void __parse__On_RechargeGold(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_RechargeGold(p1);
    }
    /// <summary>
    /// Reads an int, then an E_MonthCardType through that type's own Read. No error code comes with
    /// this success message; failure, if reported, would need a different id.
    /// </summary>
    static void __parse__On_RechargeMonthCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        E_MonthCardType p2 = default(E_MonthCardType);
        E_MonthCardType.Read(ins, out p2);
        receiver.On_RechargeMonthCardOK(p1, p2);
    }
    /// <summary>
    /// The payload is a single string. The success and failure of a rename arrive under two
    /// different ids, this one and RenameNicknameFailed, so the receiver learns the outcome from
    /// which callback runs, not from a status field.
    /// </summary>
    static void __parse__On_RenameNicknameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        receiver.On_RenameNicknameOK(p1);
    }
    /// <summary>
    /// This failure reply carries only the error code and not the rejected name. A receiver that
    /// needs the name must have kept it from its own request.
    /// </summary>
    static void __parse__On_RenameNicknameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RenameNicknameFailed(p1);
    }
    /// <summary>
    /// Has the same error-then-string layout as RequestTokenResult but its own id and callback. The
    /// two messages can be told apart only by the leading id.
    /// </summary>
    static void __parse__On_InviteFriendCodeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        string p2 = ins.ReadString();
        receiver.On_InviteFriendCodeResult(p1, p2);
    }
    /// <summary>
    /// The only field is an SAccountDetailInfo, so the body of this message is exactly what
    /// SAccountDetailInfo.Read consumes.
    /// </summary>
    static void __parse__On_UpdateAccountDetailsInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SAccountDetailInfo p1 = default(SAccountDetailInfo);
        SAccountDetailInfo.Read(ins, out p1);
        receiver.On_UpdateAccountDetailsInfo(p1);
    }
    /// <summary>
    /// Reads one unsigned int with ReadUint. Values above int.MaxValue are possible for a uint, so
    /// the receiver must not narrow it to int without a check.
    /// </summary>
    static void __parse__On_SetPlayerTutorialResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        receiver.On_SetPlayerTutorialResult(p1);
    }
    /// <summary>
    /// The int comes before the EMapType. A receiver whose signature is reordered still gets (int,
    /// EMapType) in that order, because that is the order of the reads here.
    /// </summary>
    static void __parse__On_UpdateUserMission(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EMapType p2 = default(EMapType);
        EMapType.Read(ins, out p2);
        receiver.On_UpdateUserMission(p1, p2);
    }
    /// <summary>
    /// Reads two uints and then a ulong from ReadUint64. The first two share a type, so if the
    /// sender swapped them nothing here would notice; their order must match the sender's exactly.
    /// </summary>
    static void __parse__On_UpdateUserEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        uint p2 = ins.ReadUint();
        ulong p3 = ins.ReadUint64();
        receiver.On_UpdateUserEnergy(p1, p2, p3);
    }
    /// <summary>
    /// Has the same uint, uint, ulong shape as UpdateUserEnergy. Only the id and the callback
    /// differ, so a packet sent with the wrong id would decode without error into the wrong
    /// handler.
    /// </summary>
    static void __parse__On_UpdateSkillPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        uint p2 = ins.ReadUint();
        ulong p3 = ins.ReadUint64();
        receiver.On_UpdateSkillPoint(p1, p2, p3);
    }
    /// <summary>
    /// One uint, handed over unchanged; any bit-level meaning is left to the receiver.
    /// </summary>
    static void __parse__On_UpdateUserFirstFlag(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        receiver.On_UpdateUserFirstFlag(p1);
    }
    /// <summary>
    /// Reads three uints in a row and passes them in read order. Since all three have the same
    /// type, the compiler cannot catch a receiver that interprets them in a different order.
    /// </summary>
    static void __parse__On_UpdateExp(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        uint p2 = ins.ReadUint();
        uint p3 = ins.ReadUint();
        receiver.On_UpdateExp(p1, p2, p3);
    }
    /// <summary>
    /// Uses ReadUint, while UpdateTournamentScore below uses ReadInt. The two scores therefore
    /// reach their receivers with different signedness, and code that handles both must not assume
    /// one type.
    /// </summary>
    static void __parse__On_UpdateBossRevengeScore(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        receiver.On_UpdateBossRevengeScore(p1);
    }
    /// <summary>
    /// Reads an int and then a long with different Read methods. The receiver's parameters must be
    /// int then long in that order to match these calls.
    /// </summary>
    static void __parse__On_UpdatePvpContinueWin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        long p2 = ins.ReadLong();
        receiver.On_UpdatePvpContinueWin(p1, p2);
    }
    /// <summary>
    /// The payload is a single signed int. UpdateBossLeftNum has the same one-int layout and
    /// differs only by id.
    /// </summary>
    static void __parse__On_UpdatePvpLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdatePvpLeftNum(p1);
    }
    static void __parse__On_UpdateBossLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateBossLeftNum(p1);
    }
    /// <summary>
    /// Here the int comes before the error code, the reverse of results such as LevelUpCardResult
    /// that put the error first. Copying a read sequence between handlers without checking this
    /// would misread both fields.
    /// </summary>
    static void __parse__On_BuyPvpNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_BuyPvpNumResult(p1, p2);
    }
    /// <summary>
    /// Uses the same int-then-error order as BuyPvpNumResult, not the error-first order of most
    /// results.
    /// </summary>
    static void __parse__On_BuyBossNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_BuyBossNumResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code; any change in currency or stock has to arrive through
    /// separate update messages.
    /// </summary>
    static void __parse__On_BuyHopeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyHopeResult(p1);
    }
    /// <summary>
    /// Reads the error code first, then one SBuyCoinData. The struct is read whatever the error
    /// value is, because this method never branches on the error, so the sender must include it
    /// even on failure.
    /// </summary>
    static void __parse__On_BuyCoinResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        SBuyCoinData p2 = default(SBuyCoinData);
        SBuyCoinData.Read(ins, out p2);
        receiver.On_BuyCoinResult(p1, p2);
    }
    /// <summary>
    /// Same as BuyCoinResult except the second field is a vectorBuyCoinData collection. How its
    /// element count is encoded is decided by vectorBuyCoinData.Read.
    /// </summary>
    static void __parse__On_BuyCoinSupperResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorBuyCoinData p2 = default(vectorBuyCoinData);
        vectorBuyCoinData.Read(ins, out p2);
        receiver.On_BuyCoinSupperResult(p1, p2);
    }
    /// <summary>
    /// The payload is one signed int, read with ReadInt.
    /// </summary>
    static void __parse__On_UpdateTournamentScore(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateTournamentScore(p1);
    }
    /// <summary>
    /// Another single-int update; it has the same shape as UpdateEventMapID and differs only by id.
    /// </summary>
    static void __parse__On_UpdateEventPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateEventPoint(p1);
    }
    static void __parse__On_UpdateEventMapID(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateEventMapID(p1);
    }
    /// <summary>
    /// A bool precedes the error code. The bool is read unconditionally, so the receiver gets a
    /// value for it even when the error code reports failure.
    /// </summary>
    static void __parse__On_UserNeedRecoverFightResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_UserNeedRecoverFightResult(p1, p2);
    }
    /// <summary>
    /// The payload is one SElementPowerInfo, decoded entirely by its own Read.
    /// </summary>
    static void __parse__On_UpdateElementPowerInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SElementPowerInfo p1 = default(SElementPowerInfo);
        SElementPowerInfo.Read(ins, out p1);
        receiver.On_UpdateElementPowerInfo(p1);
    }
    /// <summary>
    /// The payload is one bool and there is no error code.
    /// </summary>
    static void __parse__On_UserNotifyInBattle(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        receiver.On_UserNotifyInBattle(p1);
    }
    /// <summary>
    /// Reads two uints of the same type, passed as (p1, p2) in read order.
    /// </summary>
    static void __parse__On_UpdateAccountFriendCodeInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        uint p2 = ins.ReadUint();
        receiver.On_UpdateAccountFriendCodeInfo(p1, p2);
    }
    /// <summary>
    /// The payload is one SMoneyInfo struct. UpdatePvpMoney below sends a single uint instead, so
    /// its value does not come through this struct.
    /// </summary>
    static void __parse__On_UpdateMoneyInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMoneyInfo p1 = default(SMoneyInfo);
        SMoneyInfo.Read(ins, out p1);
        receiver.On_UpdateMoneyInfo(p1);
    }
    /// <summary>
    /// The payload is one uint, read unsigned.
    /// </summary>
    static void __parse__On_UpdatePvpMoney(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        receiver.On_UpdatePvpMoney(p1);
    }
    /// <summary>
    /// The payload is one SVipInfo, decoded by SVipInfo.Read.
    /// </summary>
    static void __parse__On_UpdateVIPInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SVipInfo p1 = default(SVipInfo);
        SVipInfo.Read(ins, out p1);
        receiver.On_UpdateVIPInfo(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateEnergyStone(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateEnergyStone(p1);
    }
    /// <summary>
    /// The payload is one signed int, passed on unchanged.
    /// </summary>
    static void __parse__On_UpdateServerCode(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateServerCode(p1);
    }
    /// <summary>
    /// The payload is one signed int, using the same one-int layout as UpdateEnergyStone.
    /// </summary>
    static void __parse__On_UpdateExpedtionEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateExpedtionEnergy(p1);
    }
    /// <summary>
    /// Success carries only an int. The matching failure, CreateMissionGameFailed, carries only an
    /// error code, so the int is available only on success.
    /// </summary>
    static void __parse__On_CreateMissionGameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_CreateMissionGameOK(p1);
    }
    /// <summary>
    /// Failure counterpart of CreateMissionGameOK; its payload is just the error code.
    /// </summary>
    static void __parse__On_CreateMissionGameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateMissionGameFailed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_LeaveGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_LeaveGameResult(p1);
    }
    /// <summary>
    /// Reads four fields: an int, an error code, then two vectorRewardItems lists decoded back to
    /// back by the same Read. The lists are told apart only by position, so p3 is the first list on
    /// the wire and p4 the second.
    /// </summary>
    static void __parse__On_SweepMapResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        vectorRewardItems p3 = default(vectorRewardItems);
        vectorRewardItems.Read(ins, out p3);
        vectorRewardItems p4 = default(vectorRewardItems);
        vectorRewardItems.Read(ins, out p4);
        receiver.On_SweepMapResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Same shape as SweepMapResult, but the two lists are vectorSweepReward. The two handlers
    /// cannot share one list decoder.
    /// </summary>
    static void __parse__On_SupperSweepMapResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        vectorSweepReward p3 = default(vectorSweepReward);
        vectorSweepReward.Read(ins, out p3);
        vectorSweepReward p4 = default(vectorSweepReward);
        vectorSweepReward.Read(ins, out p4);
        receiver.On_SupperSweepMapResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Starts with a vectorInt, then an int, then an ESmallGameType. The list comes first, so the
    /// int and the enum are only found after vectorInt.Read has consumed the whole list.
    /// </summary>
    static void __parse__On_CreateSmallGameOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        int p2 = ins.ReadInt();
        ESmallGameType p3 = default(ESmallGameType);
        ESmallGameType.Read(ins, out p3);
        receiver.On_CreateSmallGameOK(p1, p2, p3);
    }
    /// <summary>
    /// Failure reply with only an error code, the counterpart of CreateSmallGameOK.
    /// </summary>
    static void __parse__On_CreateSmallGameFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateSmallGameFailed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_StartSmallGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_StartSmallGameResult(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row; the order of the reads fixes which one becomes p1.
    /// </summary>
    static void __parse__On_EndSmallGame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_EndSmallGame(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_QuitSmallGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_QuitSmallGameResult(p1);
    }
    /// <summary>
    /// This PvP create, start and quit trio each carries only an error code and is distinguished
    /// solely by id.
    /// </summary>
    static void __parse__On_CreatePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreatePvPGameResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_StartPvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_StartPvPGameResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_QuitPvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_QuitPvPGameResult(p1);
    }
    /// <summary>
    /// The payload is one vectoPvPOpponentInfos collection (the type name is used as it stands).
    /// RequestMineHolePvPOpponentOK reuses the same type.
    /// </summary>
    static void __parse__On_RequestPvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectoPvPOpponentInfos p1 = default(vectoPvPOpponentInfos);
        vectoPvPOpponentInfos.Read(ins, out p1);
        receiver.On_RequestPvPOpponentOK(p1);
    }
    /// <summary>
    /// Failure counterpart with only the error code.
    /// </summary>
    static void __parse__On_RequestPvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RequestPvPOpponentFailed(p1);
    }
    /// <summary>
    /// Reads a bool, then a vectorPvPAttackCard, then a vectorSPvPFriendCard. The two collections
    /// are read one after the other, so the friend-card list is located only after the attack-card
    /// list is fully decoded.
    /// </summary>
    static void __parse__On_SetPvPAttackCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        vectorPvPAttackCard p2 = default(vectorPvPAttackCard);
        vectorPvPAttackCard.Read(ins, out p2);
        vectorSPvPFriendCard p3 = default(vectorSPvPFriendCard);
        vectorSPvPFriendCard.Read(ins, out p3);
        receiver.On_SetPvPAttackCardOK(p1, p2, p3);
    }
    /// <summary>
    /// The leading bool appears in both the OK and the Failed variant, so the receiver gets it on
    /// either outcome; here it is followed by the error code.
    /// </summary>
    static void __parse__On_SetPvPAttackCardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_SetPvPAttackCardFailed(p1, p2);
    }
    /// <summary>
    /// Reads the error code first and then an int, the opposite order to BuyPvpNumResult.
    /// </summary>
    static void __parse__On_SkipPvPCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_SkipPvPCooldownResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GetPvpRankRwardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GetPvpRankRwardResult(p1);
    }
    /// <summary>
    /// The vectorItemInfos list is read before the error code. The error becomes known only after
    /// the list is fully decoded, so a failure reply still has to carry a list for the error to be
    /// found.
    /// </summary>
    static void __parse__On_CreateIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorItemInfos p1 = default(vectorItemInfos);
        vectorItemInfos.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_CreateIslandGameResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_StartIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_StartIslandGameResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_QuitIslandGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_QuitIslandGameResult(p1);
    }
    /// <summary>
    /// Reuses vectorPvPAttackCard, the type used in SetPvPAttackCardOK, but without the leading
    /// bool or the friend-card list.
    /// </summary>
    static void __parse__On_SetIslandAttackCardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorPvPAttackCard p1 = default(vectorPvPAttackCard);
        vectorPvPAttackCard.Read(ins, out p1);
        receiver.On_SetIslandAttackCardOK(p1);
    }
    /// <summary>
    /// Failure counterpart with only the error code.
    /// </summary>
    static void __parse__On_SetIslandAttackCardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SetIslandAttackCardFailed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ResetLostIslandResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ResetLostIslandResult(p1);
    }
    /// <summary>
    /// Reads the error code, then a vectorRewardItems list. The list is read regardless of the
    /// error value.
    /// </summary>
    static void __parse__On_GetIslandRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorRewardItems p2 = default(vectorRewardItems);
        vectorRewardItems.Read(ins, out p2);
        receiver.On_GetIslandRewardResult(p1, p2);
    }
    /// <summary>
    /// The payload is one signed long. DelDefenceBattlefieldReport has the same layout under its
    /// own id, so attack and defence deletions are told apart only by the id.
    /// </summary>
    static void __parse__On_DelAttackBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_DelAttackBattlefieldReport(p1);
    }
    /// <summary>
    /// The payload is one SBattlefieldReport. The defence variant uses the same struct type.
    /// </summary>
    static void __parse__On_UpdateAttackBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReport p1 = default(SBattlefieldReport);
        SBattlefieldReport.Read(ins, out p1);
        receiver.On_UpdateAttackBattlefieldReport(p1);
    }
    /// <summary>
    /// Full-list update: one vectorBattlefieldReports. The single-report message above uses
    /// SBattlefieldReport instead.
    /// </summary>
    static void __parse__On_UpdateAttackBattlefieldReportList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorBattlefieldReports p1 = default(vectorBattlefieldReports);
        vectorBattlefieldReports.Read(ins, out p1);
        receiver.On_UpdateAttackBattlefieldReportList(p1);
    }
    /// <summary>
    /// Same single-long layout as DelAttackBattlefieldReport.
    /// </summary>
    static void __parse__On_DelDefenceBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_DelDefenceBattlefieldReport(p1);
    }
    /// <summary>
    /// Same struct as UpdateAttackBattlefieldReport, routed to the defence callback.
    /// </summary>
    static void __parse__On_UpdateDefenceBattlefieldReport(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReport p1 = default(SBattlefieldReport);
        SBattlefieldReport.Read(ins, out p1);
        receiver.On_UpdateDefenceBattlefieldReport(p1);
    }
    /// <summary>
    /// The defence list uses the same vectorBattlefieldReports type as the attack list.
    /// </summary>
    static void __parse__On_UpdateDefenceBattlefieldReportList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorBattlefieldReports p1 = default(vectorBattlefieldReports);
        vectorBattlefieldReports.Read(ins, out p1);
        receiver.On_UpdateDefenceBattlefieldReportList(p1);
    }
    /// <summary>
    /// Reads a long, then an int; only the defence side has this state message in this dispatcher.
    /// </summary>
    static void __parse__On_UpdateDefenceBattlefieldReportState(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_UpdateDefenceBattlefieldReportState(p1, p2);
    }
    /// <summary>
    /// Reads three signed ints in a row, passed in read order.
    /// </summary>
    static void __parse__On_RequestPvPRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_RequestPvPRankResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdatePvpLeftTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdatePvpLeftTime(p1);
    }
    /// <summary>
    /// The payload is one signed int, whereas RequestBossRankResult below also sends a leading
    /// long.
    /// </summary>
    static void __parse__On_RequestEventRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_RequestEventRankResult(p1);
    }
    /// <summary>
    /// Reads a long, then an int, in the same long-then-int order as
    /// UpdateDefenceBattlefieldReportState.
    /// </summary>
    static void __parse__On_RequestBossRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_RequestBossRankResult(p1, p2);
    }
    /// <summary>
    /// Reads the error code, then a long, then a bool. The long and bool follow the error, so they
    /// are read on failure too.
    /// </summary>
    static void __parse__On_ReadBattlefieldReportResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        long p2 = ins.ReadLong();
        bool p3 = ins.ReadBool();
        receiver.On_ReadBattlefieldReportResult(p1, p2, p3);
    }
    /// <summary>
    /// Delivers a single SPvPOpponentInfo, whereas RequestPvPOpponentOK delivers a collection of
    /// them.
    /// </summary>
    static void __parse__On_RevengePvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPvPOpponentInfo p1 = default(SPvPOpponentInfo);
        SPvPOpponentInfo.Read(ins, out p1);
        receiver.On_RevengePvPOpponentOK(p1);
    }
    /// <summary>
    /// Failure counterpart with only the error code.
    /// </summary>
    static void __parse__On_RevengePvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RevengePvPOpponentFailed(p1);
    }
    /// <summary>
    /// The payload is one SBattlefieldReplyInfo.
    /// </summary>
    static void __parse__On_RequestBattlefieldReplyInfoOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBattlefieldReplyInfo p1 = default(SBattlefieldReplyInfo);
        SBattlefieldReplyInfo.Read(ins, out p1);
        receiver.On_RequestBattlefieldReplyInfoOK(p1);
    }
    /// <summary>
    /// Failure counterpart with only the error code.
    /// </summary>
    static void __parse__On_RequestBattlefieldReplyInfoFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RequestBattlefieldReplyInfoFailed(p1);
    }
    /// <summary>
    /// The mine-hole create, start and quit results mirror the PvP trio, each with only an error
    /// code, but they use their own ids and callbacks.
    /// </summary>
    static void __parse__On_CreateMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateMineHolePvPGameResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_StartMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_StartMineHolePvPGameResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_QuitMineHolePvPGameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_QuitMineHolePvPGameResult(p1);
    }
    /// <summary>
    /// Uses the same vectoPvPOpponentInfos type as RequestPvPOpponentOK, delivered to the mine-hole
    /// callback.
    /// </summary>
    static void __parse__On_RequestMineHolePvPOpponentOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectoPvPOpponentInfos p1 = default(vectoPvPOpponentInfos);
        vectoPvPOpponentInfos.Read(ins, out p1);
        receiver.On_RequestMineHolePvPOpponentOK(p1);
    }
    /// <summary>
    /// Failure counterpart with only the error code.
    /// </summary>
    static void __parse__On_RequestMineHolePvPOpponentFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RequestMineHolePvPOpponentFailed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_getAttackCoinResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_getAttackCoinResult(p1);
    }
    /// <summary>
    /// Reads six fields: int, int, E_MonthCardType, int, E_MonthCardType, int. The two
    /// card-type/int pairs are told apart only by position, so p3/p4 are the first pair on the wire
    /// and p5/p6 the second.
    /// </summary>
    static void __parse__On_UpdateMonthCardLeftDay(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        E_MonthCardType p3 = default(E_MonthCardType);
        E_MonthCardType.Read(ins, out p3);
        int p4 = ins.ReadInt();
        E_MonthCardType p5 = default(E_MonthCardType);
        E_MonthCardType.Read(ins, out p5);
        int p6 = ins.ReadInt();
        receiver.On_UpdateMonthCardLeftDay(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// The payload is one SBagGroup, decoded by its own Read.
    /// </summary>
    static void __parse__On_SendBagInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBagGroup p1 = default(SBagGroup);
        SBagGroup.Read(ins, out p1);
        receiver.On_SendBagInfo(p1);
    }
    /// <summary>
    /// The payload is one SCardArry (name as it stands).
    /// </summary>
    static void __parse__On_SendCardArrayInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardArry p1 = default(SCardArry);
        SCardArry.Read(ins, out p1);
        receiver.On_SendCardArrayInfo(p1);
    }
    /// <summary>
    /// Reads an int before the CardArrayCardInfoMap. The map's length and entry format are handled
    /// by CardArrayCardInfoMap.Read.
    /// </summary>
    static void __parse__On_UpdateCardArrayInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        CardArrayCardInfoMap p2 = default(CardArrayCardInfoMap);
        CardArrayCardInfoMap.Read(ins, out p2);
        receiver.On_UpdateCardArrayInfo(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code. BuyItemSuccAck below is a separate id with the purchase
    /// details.
    /// </summary>
    static void __parse__On_BuyItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyItemResult(p1);
    }
    /// <summary>
    /// Reads two ints, then an SIslandMemberInfo struct.
    /// </summary>
    static void __parse__On_UpdateLostIslandLevel(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        SIslandMemberInfo p3 = default(SIslandMemberInfo);
        SIslandMemberInfo.Read(ins, out p3);
        receiver.On_UpdateLostIslandLevel(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateLostIslandReviveNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateLostIslandReviveNum(p1);
    }
    /// <summary>
    /// Reads an int before the error code, the same order as UseItemResult.
    /// </summary>
    static void __parse__On_ReviveIslandCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_ReviveIslandCardResult(p1, p2);
    }
    /// <summary>
    /// Reads a byte, which ReadByte limits to 0 to 255, then a uint. NotifyItemDestroy uses the
    /// same byte-then-uint pairing.
    /// </summary>
    static void __parse__On_UpdateBagCapacity(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        receiver.On_UpdateBagCapacity(p1, p2);
    }
    /// <summary>
    /// The payload is one mapIntInt. The same map type is reused by many messages below, so its
    /// decoding is shared through mapIntInt.Read.
    /// </summary>
    static void __parse__On_SendMapStarInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        receiver.On_SendMapStarInfo(p1);
    }
    /// <summary>
    /// The payload is one StarRewardMap. UpdateMapStarRewardData later uses a different type,
    /// StarRewardDataMap.
    /// </summary>
    static void __parse__On_SendMapStarRewardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        StarRewardMap p1 = default(StarRewardMap);
        StarRewardMap.Read(ins, out p1);
        receiver.On_SendMapStarRewardInfo(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_UpdateMapStar(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_UpdateMapStar(p1, p2);
    }
    /// <summary>
    /// Reads the error code, then a vectorInt. The list is read even though this id only ever
    /// reports a failure.
    /// </summary>
    static void __parse__On_SaleItemFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        receiver.On_SaleItemFailed(p1, p2);
    }
    /// <summary>
    /// Has no payload: ins is never read here, so after the id nothing more of the packet is
    /// consumed by this method.
    /// </summary>
    static void __parse__On_SaleItemSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_SaleItemSucceed();
    }
    /// <summary>
    /// Reads an int, an SBuyItemInfo, then a VecItemInfoSimple. BuyShopCardBagForFreeAck has
    /// exactly the same layout under a different id.
    /// </summary>
    static void __parse__On_BuyItemSuccAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        SBuyItemInfo p2 = default(SBuyItemInfo);
        SBuyItemInfo.Read(ins, out p2);
        VecItemInfoSimple p3 = default(VecItemInfoSimple);
        VecItemInfoSimple.Read(ins, out p3);
        receiver.On_BuyItemSuccAck(p1, p2, p3);
    }
    /// <summary>
    /// Same three-field layout as BuyItemSuccAck, routed to the free card-bag callback.
    /// </summary>
    static void __parse__On_BuyShopCardBagForFreeAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        SBuyItemInfo p2 = default(SBuyItemInfo);
        SBuyItemInfo.Read(ins, out p2);
        VecItemInfoSimple p3 = default(VecItemInfoSimple);
        VecItemInfoSimple.Read(ins, out p3);
        receiver.On_BuyShopCardBagForFreeAck(p1, p2, p3);
    }
    /// <summary>
    /// Like the two acks above but without the SBuyItemInfo: just an int and a VecItemInfoSimple.
    /// </summary>
    static void __parse__On_BuyShopCardBagForGuildboxAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        VecItemInfoSimple p2 = default(VecItemInfoSimple);
        VecItemInfoSimple.Read(ins, out p2);
        receiver.On_BuyShopCardBagForGuildboxAck(p1, p2);
    }
    /// <summary>
    /// The payload is one mapitemInfoSimple (name as it stands).
    /// </summary>
    static void __parse__On_requestShopBoxDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapitemInfoSimple p1 = default(mapitemInfoSimple);
        mapitemInfoSimple.Read(ins, out p1);
        receiver.On_requestShopBoxDataResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_getShopBoxItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_getShopBoxItemResult(p1);
    }
    /// <summary>
    /// Reads three signed ints in a row; the order of the reads fixes which value is p1, p2 and p3.
    /// </summary>
    static void __parse__On_UpdateFreeShopCardBagBegin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_UpdateFreeShopCardBagBegin(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateFreeDrawCount(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateFreeDrawCount(p1);
    }
    /// <summary>
    /// Error-only result. The card-array, mine-owner, defence-array and captain results that follow
    /// share this single-EServerErrorType layout and differ only in id.
    /// </summary>
    static void __parse__On_SwapItemFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SwapItemFailed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_UnEquipCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UnEquipCardArrayResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_linktoCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_linktoCardArrayResult(p1);
    }
    /// <summary>
    /// The payload is only the error code, even though the id sits among mine-related updates.
    /// </summary>
    static void __parse__On_updatemineOwnerStatus(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_updatemineOwnerStatus(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_selectDefCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_selectDefCardArrayResult(p1);
    }
    /// <summary>
    /// Reads a vectorInt before the error code. The list comes first, so the error is located only
    /// after the list is fully read.
    /// </summary>
    static void __parse__On_selectMaxPowerCardArrayResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_selectMaxPowerCardArrayResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_selectCaptainCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_selectCaptainCardResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_UseDevilFruitResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UseDevilFruitResult(p1);
    }
    /// <summary>
    /// Reads an int first and then the error code, the same order as ReviveIslandCardResult.
    /// </summary>
    static void __parse__On_UseItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_UseItemResult(p1, p2);
    }
    /// <summary>
    /// Reads two byte/uint pairs: p1 and p2 come first on the wire, p3 and p4 second. Each byte is
    /// limited to 0 to 255 by ReadByte.
    /// </summary>
    static void __parse__On_NotifyItemSwap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        byte p3 = ins.ReadByte();
        uint p4 = ins.ReadUint();
        receiver.On_NotifyItemSwap(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads a byte, then an SItemInfo, so the item arrives with the same leading byte as the swap
    /// and destroy notices.
    /// </summary>
    static void __parse__On_NotifyItemUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        SItemInfo p2 = default(SItemInfo);
        SItemInfo.Read(ins, out p2);
        receiver.On_NotifyItemUpdate(p1, p2);
    }
    /// <summary>
    /// Reads a byte, then a uint, the same pairing as the first half of NotifyItemSwap.
    /// </summary>
    static void __parse__On_NotifyItemDestroy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        receiver.On_NotifyItemDestroy(p1, p2);
    }
    /// <summary>
    /// Reads the error code, then an int. ExchangeSuperRareCardResult has the identical layout.
    /// </summary>
    static void __parse__On_LevelUpCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_LevelUpCardResult(p1, p2);
    }
    /// <summary>
    /// Same error-then-int layout as LevelUpCardResult, under its own id.
    /// </summary>
    static void __parse__On_ExchangeSuperRareCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_ExchangeSuperRareCardResult(p1, p2);
    }
    /// <summary>
    /// Reads four fields: the error code, a byte, a uint and an int. AutoLevelUpSkillResult and
    /// several equipment results reuse this error-byte-uint-int shape.
    /// </summary>
    static void __parse__On_LevelUpSkillResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_LevelUpSkillResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Identical layout to LevelUpSkillResult; the two are told apart only by id.
    /// </summary>
    static void __parse__On_AutoLevelUpSkillResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_AutoLevelUpSkillResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads the error code, then an int.
    /// </summary>
    static void __parse__On_BuySkillPointResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_BuySkillPointResult(p1, p2);
    }
    /// <summary>
    /// Full-map update with one CardSetCollectInfoMap. The next id carries a single
    /// SCardSetCollectInfo.
    /// </summary>
    static void __parse__On_UpdateCardSetCollectInfoMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CardSetCollectInfoMap p1 = default(CardSetCollectInfoMap);
        CardSetCollectInfoMap.Read(ins, out p1);
        receiver.On_UpdateCardSetCollectInfoMap(p1);
    }
    /// <summary>
    /// Single-entry update with one SCardSetCollectInfo.
    /// </summary>
    static void __parse__On_UpdateCardSetCollectInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardSetCollectInfo p1 = default(SCardSetCollectInfo);
        SCardSetCollectInfo.Read(ins, out p1);
        receiver.On_UpdateCardSetCollectInfo(p1);
    }
    /// <summary>
    /// Full-map update with one CardCollectInfoMap.
    /// </summary>
    static void __parse__On_UpdateCardCollectInfoMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CardCollectInfoMap p1 = default(CardCollectInfoMap);
        CardCollectInfoMap.Read(ins, out p1);
        receiver.On_UpdateCardCollectInfoMap(p1);
    }
    /// <summary>
    /// Single-entry update with one SCardCollectInfo.
    /// </summary>
    static void __parse__On_UpdateCardCollectInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SCardCollectInfo p1 = default(SCardCollectInfo);
        SCardCollectInfo.Read(ins, out p1);
        receiver.On_UpdateCardCollectInfo(p1);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_GetCardSetRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetCardSetRewardResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_EvolveCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_EvolveCardResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_WakeCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_WakeCardResult(p1);
    }
    /// <summary>
    /// The payload is one signed int; updateSoul and updateCrystal share this layout.
    /// </summary>
    static void __parse__On_updatePopularity(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_updatePopularity(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_updateSoul(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_updateSoul(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_updateCrystal(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_updateCrystal(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_SpeedUpCardPvPCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SpeedUpCardPvPCooldownResult(p1);
    }
    /// <summary>
    /// Reads five fields: the error code, a byte, a uint, an EEquipmentPart and an int. The enum
    /// sits between the uint and the final int, so its Read must consume exactly what the sender
    /// wrote for the int to line up.
    /// </summary>
    static void __parse__On_PutOnEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        EEquipmentPart p4 = default(EEquipmentPart);
        EEquipmentPart.Read(ins, out p4);
        int p5 = ins.ReadInt();
        receiver.On_PutOnEquipResult(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reads an EChatType, then an SChatSenderInfo, then a string. The free-form string is the last
    /// field, after both structured values.
    /// </summary>
    static void __parse__On_ChatResponse(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EChatType p1 = default(EChatType);
        EChatType.Read(ins, out p1);
        SChatSenderInfo p2 = default(SChatSenderInfo);
        SChatSenderInfo.Read(ins, out p2);
        string p3 = ins.ReadString();
        receiver.On_ChatResponse(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ChatFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ChatFailed(p1);
    }
    /// <summary>
    /// The payload is one SRelationInfo.
    /// </summary>
    static void __parse__On_GetRelationDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SRelationInfo p1 = default(SRelationInfo);
        SRelationInfo.Read(ins, out p1);
        receiver.On_GetRelationDataResult(p1);
    }
    /// <summary>
    /// The payload is one mapFriendInfos.
    /// </summary>
    static void __parse__On_SendFriendList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendInfos p1 = default(mapFriendInfos);
        mapFriendInfos.Read(ins, out p1);
        receiver.On_SendFriendList(p1);
    }
    /// <summary>
    /// Uses mapFriendApplyInfos, the same type as SendFriendBeApplyList and
    /// GetRandFriendListResult. These messages are told apart only by id.
    /// </summary>
    static void __parse__On_SendFriendApllyList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos p1 = default(mapFriendApplyInfos);
        mapFriendApplyInfos.Read(ins, out p1);
        receiver.On_SendFriendApllyList(p1);
    }
    /// <summary>
    /// Same map type as SendFriendApllyList, delivered to a different callback.
    /// </summary>
    static void __parse__On_SendFriendBeApplyList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos p1 = default(mapFriendApplyInfos);
        mapFriendApplyInfos.Read(ins, out p1);
        receiver.On_SendFriendBeApplyList(p1);
    }
    /// <summary>
    /// Reads the SFriendApplyInfo before the error code, whereas AcceptFriendResult reads its error
    /// first. The two friend results cannot share one read order.
    /// </summary>
    static void __parse__On_ApplyFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo p1 = default(SFriendApplyInfo);
        SFriendApplyInfo.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_ApplyFriendResult(p1, p2);
    }
    /// <summary>
    /// Reads the error code first, then an SFriendInfo.
    /// </summary>
    static void __parse__On_AcceptFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        SFriendInfo p2 = default(SFriendInfo);
        SFriendInfo.Read(ins, out p2);
        receiver.On_AcceptFriendResult(p1, p2);
    }
    /// <summary>
    /// Reads a string first and then the error code; DeleteFriendResult uses the same order.
    /// </summary>
    static void __parse__On_RefuseFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_RefuseFriendResult(p1, p2);
    }
    /// <summary>
    /// Same string-then-error layout as RefuseFriendResult.
    /// </summary>
    static void __parse__On_DeleteFriendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_DeleteFriendResult(p1, p2);
    }
    /// <summary>
    /// The payload is a single string.
    /// </summary>
    static void __parse__On_DeleteFriendNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        receiver.On_DeleteFriendNotify(p1);
    }
    /// <summary>
    /// The payload is one SFriendInfo, the same type used in AcceptFriendResult.
    /// </summary>
    static void __parse__On_AddFriendNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendInfo p1 = default(SFriendInfo);
        SFriendInfo.Read(ins, out p1);
        receiver.On_AddFriendNotify(p1);
    }
    /// <summary>
    /// The payload is a single string.
    /// </summary>
    static void __parse__On_DeleteFriendAppyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        receiver.On_DeleteFriendAppyNotify(p1);
    }
    /// <summary>
    /// The payload is one SFriendApplyInfo.
    /// </summary>
    static void __parse__On_NewFriendApplyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo p1 = default(SFriendApplyInfo);
        SFriendApplyInfo.Read(ins, out p1);
        receiver.On_NewFriendApplyNotify(p1);
    }
    /// <summary>
    /// Reads a string, then a bool.
    /// </summary>
    static void __parse__On_FriendOnlineNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        bool p2 = ins.ReadBool();
        receiver.On_FriendOnlineNotify(p1, p2);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateFriendMaxNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateFriendMaxNum(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateFriendEnergyGetNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateFriendEnergyGetNum(p1);
    }
    /// <summary>
    /// Reads a string followed by four longs. The four longs share a type, so their meaning rests
    /// entirely on read order.
    /// </summary>
    static void __parse__On_UpdateFriendEnergyData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        long p2 = ins.ReadLong();
        long p3 = ins.ReadLong();
        long p4 = ins.ReadLong();
        long p5 = ins.ReadLong();
        receiver.On_UpdateFriendEnergyData(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reuses mapFriendApplyInfos, the same type as the apply lists.
    /// </summary>
    static void __parse__On_GetRandFriendListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapFriendApplyInfos p1 = default(mapFriendApplyInfos);
        mapFriendApplyInfos.Read(ins, out p1);
        receiver.On_GetRandFriendListResult(p1);
    }
    /// <summary>
    /// Has no payload; only the id is read, by Parse.
    /// </summary>
    static void __parse__On_ClearOneDayDataNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_ClearOneDayDataNotify();
    }
    /// <summary>
    /// The payload is one SFriendApplyInfo.
    /// </summary>
    static void __parse__On_NewCandidateFriend(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo p1 = default(SFriendApplyInfo);
        SFriendApplyInfo.Read(ins, out p1);
        receiver.On_NewCandidateFriend(p1);
    }
    /// <summary>
    /// Reads the SFriendApplyInfo before the error code, the same order as ApplyFriendResult.
    /// </summary>
    static void __parse__On_GetCharInfoByNicknameResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SFriendApplyInfo p1 = default(SFriendApplyInfo);
        SFriendApplyInfo.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetCharInfoByNicknameResult(p1, p2);
    }
    /// <summary>
    /// Reads a string, then a long. UpdateFriendCardExpeditiondTime has the same layout.
    /// </summary>
    static void __parse__On_UpdateFriendCardUsedTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        long p2 = ins.ReadLong();
        receiver.On_UpdateFriendCardUsedTime(p1, p2);
    }
    /// <summary>
    /// Same string-then-long layout as UpdateFriendCardUsedTime, under its own id.
    /// </summary>
    static void __parse__On_UpdateFriendCardExpeditiondTime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        long p2 = ins.ReadLong();
        receiver.On_UpdateFriendCardExpeditiondTime(p1, p2);
    }
    /// <summary>
    /// Reads two strings in a row. They share a type, so only their order tells p1 from p2.
    /// </summary>
    static void __parse__On_UpdateFriendNickname(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        string p2 = ins.ReadString();
        receiver.On_UpdateFriendNickname(p1, p2);
    }
    /// <summary>
    /// The error code sits between a string and a long, so the long is read after the error,
    /// whatever the error value.
    /// </summary>
    static void __parse__On_SkipFriendCardCooldownResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        long p3 = ins.ReadLong();
        receiver.On_SkipFriendCardCooldownResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GiveEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GiveEnergyResult(p1);
    }
    /// <summary>
    /// Reads a long before the error code.
    /// </summary>
    static void __parse__On_GetEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetEnergyResult(p1, p2);
    }
    /// <summary>
    /// Reads a long, an int, then another long.
    /// </summary>
    static void __parse__On_GiveEnergyNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        long p3 = ins.ReadLong();
        receiver.On_GiveEnergyNotify(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GiveAllEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GiveAllEnergyResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GetAllEnergyResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GetAllEnergyResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_SetHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SetHireCardResult(p1);
    }
    /// <summary>
    /// Reads two ints and then the error code, so the error comes last.
    /// </summary>
    static void __parse__On_UnsetHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_UnsetHireCardResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one MapPlayerHireCardInfo.
    /// </summary>
    static void __parse__On_GetHireCardListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapPlayerHireCardInfo p1 = default(MapPlayerHireCardInfo);
        MapPlayerHireCardInfo.Read(ins, out p1);
        receiver.On_GetHireCardListResult(p1);
    }
    /// <summary>
    /// The payload is one MapHireCardInfo.
    /// </summary>
    static void __parse__On_GetPlayerHireCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapHireCardInfo p1 = default(MapHireCardInfo);
        MapHireCardInfo.Read(ins, out p1);
        receiver.On_GetPlayerHireCardResult(p1);
    }
    /// <summary>
    /// The payload is one MapGuildMemberUseInfo.
    /// </summary>
    static void __parse__On_GetPlayerUseCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapGuildMemberUseInfo p1 = default(MapGuildMemberUseInfo);
        MapGuildMemberUseInfo.Read(ins, out p1);
        receiver.On_GetPlayerUseCardResult(p1);
    }
    /// <summary>
    /// The payload is one SGuildMemberUseInfo (the callback name's spelling is used as it stands).
    /// </summary>
    static void __parse__On_udpatePlayerUseInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SGuildMemberUseInfo p1 = default(SGuildMemberUseInfo);
        SGuildMemberUseInfo.Read(ins, out p1);
        receiver.On_udpatePlayerUseInfo(p1);
    }
    /// <summary>
    /// Reads an SHireCardInfo, a long, an int, then an EOpreateType. The operation enum is the last
    /// field here, whereas UpdateExpeditionTask reads EOpreateType first.
    /// </summary>
    static void __parse__On_udpateGuildHireCardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SHireCardInfo p1 = default(SHireCardInfo);
        SHireCardInfo.Read(ins, out p1);
        long p2 = ins.ReadLong();
        int p3 = ins.ReadInt();
        EOpreateType p4 = default(EOpreateType);
        EOpreateType.Read(ins, out p4);
        receiver.On_udpateGuildHireCardInfo(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads the error code, then an SMailInfo.
    /// </summary>
    static void __parse__On_SendMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        SMailInfo p2 = default(SMailInfo);
        SMailInfo.Read(ins, out p2);
        receiver.On_SendMailResult(p1, p2);
    }
    /// <summary>
    /// The payload is a vectorMailInfos; GetPlayerMailResult carries the same type.
    /// </summary>
    static void __parse__On_RecvNewMail(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMailInfos p1 = default(vectorMailInfos);
        vectorMailInfos.Read(ins, out p1);
        receiver.On_RecvNewMail(p1);
    }
    /// <summary>
    /// Same vectorMailInfos payload as RecvNewMail, routed to its own callback.
    /// </summary>
    static void __parse__On_GetPlayerMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMailInfos p1 = default(vectorMailInfos);
        vectorMailInfos.Read(ins, out p1);
        receiver.On_GetPlayerMailResult(p1);
    }
    /// <summary>
    /// Reads the error code, then a vectorUint64 list.
    /// </summary>
    static void __parse__On_DeleteMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorUint64 p2 = default(vectorUint64);
        vectorUint64.Read(ins, out p2);
        receiver.On_DeleteMailResult(p1, p2);
    }
    /// <summary>
    /// Reads the error code, an int, then a vectorUint64. The int sits before the list, unlike
    /// DeleteMailResult, which has no int.
    /// </summary>
    static void __parse__On_DeleteAllMailResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        vectorUint64 p3 = default(vectorUint64);
        vectorUint64.Read(ins, out p3);
        receiver.On_DeleteAllMailResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads a long before the error code; GetMailAllResult has the same layout.
    /// </summary>
    static void __parse__On_GetMailAllItemsResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetMailAllItemsResult(p1, p2);
    }
    /// <summary>
    /// Same long-then-error layout as GetMailAllItemsResult.
    /// </summary>
    static void __parse__On_GetMailAllResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetMailAllResult(p1, p2);
    }
    /// <summary>
    /// The payload is one signed long, passed on unchanged.
    /// </summary>
    static void __parse__On_ServerSystemTimeNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_ServerSystemTimeNotify(p1);
    }
    /// <summary>
    /// Reads two SBossInfo values in a row. They have the same type, so p1 is the first on the wire
    /// and p2 the second.
    /// </summary>
    static void __parse__On_GetBossListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo p1 = default(SBossInfo);
        SBossInfo.Read(ins, out p1);
        SBossInfo p2 = default(SBossInfo);
        SBossInfo.Read(ins, out p2);
        receiver.On_GetBossListResult(p1, p2);
    }
    /// <summary>
    /// Reads three maps in order: mapBossInfo, mapInt64Int64 and mapInt64Int. Each map's Read must
    /// consume exactly its own entries for the next one to start correctly.
    /// </summary>
    static void __parse__On_GetEliteBossListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapBossInfo p1 = default(mapBossInfo);
        mapBossInfo.Read(ins, out p1);
        mapInt64Int64 p2 = default(mapInt64Int64);
        mapInt64Int64.Read(ins, out p2);
        mapInt64Int p3 = default(mapInt64Int);
        mapInt64Int.Read(ins, out p3);
        receiver.On_GetEliteBossListResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads an SBossInfo, then an SPlayerBossInfo.
    /// </summary>
    static void __parse__On_GetGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo p1 = default(SBossInfo);
        SBossInfo.Read(ins, out p1);
        SPlayerBossInfo p2 = default(SPlayerBossInfo);
        SPlayerBossInfo.Read(ins, out p2);
        receiver.On_GetGuildBossResult(p1, p2);
    }
    /// <summary>
    /// Reads two longs in a row; only their order distinguishes them.
    /// </summary>
    static void __parse__On_UpdateBossAttackHP(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        long p2 = ins.ReadLong();
        receiver.On_UpdateBossAttackHP(p1, p2);
    }
    /// <summary>
    /// Reads a long, the error code, then an EBossAttackType, so the attack type is read after the
    /// error.
    /// </summary>
    static void __parse__On_KillBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        EBossAttackType p3 = default(EBossAttackType);
        EBossAttackType.Read(ins, out p3);
        receiver.On_KillBossResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one SBossInfo.
    /// </summary>
    static void __parse__On_NewBossNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo p1 = default(SBossInfo);
        SBossInfo.Read(ins, out p1);
        receiver.On_NewBossNotify(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_BossOverNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_BossOverNotify(p1);
    }
    /// <summary>
    /// The friend, revenge and guild boss creation results that follow each carry only an error
    /// code.
    /// </summary>
    static void __parse__On_CreateFriendBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateFriendBossResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_CreateBossRevengeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateBossRevengeResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_CreateGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateGuildBossResult(p1);
    }
    /// <summary>
    /// The payload is one SBossInfo, the same type as NewBossNotify.
    /// </summary>
    static void __parse__On_UpdateBossInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SBossInfo p1 = default(SBossInfo);
        SBossInfo.Read(ins, out p1);
        receiver.On_UpdateBossInfo(p1);
    }
    /// <summary>
    /// The payload is one SPlayerBossInfo.
    /// </summary>
    static void __parse__On_UpdatePlayerBossInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlayerBossInfo p1 = default(SPlayerBossInfo);
        SPlayerBossInfo.Read(ins, out p1);
        receiver.On_UpdatePlayerBossInfo(p1);
    }
    /// <summary>
    /// Reads a signed int, then a uint.
    /// </summary>
    static void __parse__On_UpdateBossEnergy(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        uint p2 = ins.ReadUint();
        receiver.On_UpdateBossEnergy(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ResetGuildBossAttackCountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ResetGuildBossAttackCountResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_InspireGuildBossResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_InspireGuildBossResult(p1);
    }
    /// <summary>
    /// Reads two SDayReward structs, then an int, then a vectorInt. The two structs share a type,
    /// so they are told apart only by position.
    /// </summary>
    static void __parse__On_RequestDayRewardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward p1 = default(SDayReward);
        SDayReward.Read(ins, out p1);
        SDayReward p2 = default(SDayReward);
        SDayReward.Read(ins, out p2);
        int p3 = ins.ReadInt();
        vectorInt p4 = default(vectorInt);
        vectorInt.Read(ins, out p4);
        receiver.On_RequestDayRewardOK(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_GetAccumulateRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetAccumulateRewardAck(p1, p2);
    }
    /// <summary>
    /// Reads an int, the error code, then a vectorInt. The list follows the error, so it is read on
    /// failure too.
    /// </summary>
    static void __parse__On_GetDayeRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        vectorInt p3 = default(vectorInt);
        vectorInt.Read(ins, out p3);
        receiver.On_GetDayeRewardAck(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one mapIntInt.
    /// </summary>
    static void __parse__On_dayRewardRandomItemOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        receiver.On_dayRewardRandomItemOK(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_SelectDayRewardNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_SelectDayRewardNTF(p1);
    }
    /// <summary>
    /// Reads an int, a vectorInt, then the error code, so the error comes last.
    /// </summary>
    static void __parse__On_GetLevelupRewardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_GetLevelupRewardAck(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one vectorSLevelupReward list; UpdateLevelReward sends a single
    /// SLevelupReward.
    /// </summary>
    static void __parse__On_SendLevelupRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorSLevelupReward p1 = default(vectorSLevelupReward);
        vectorSLevelupReward.Read(ins, out p1);
        receiver.On_SendLevelupRewardList(p1);
    }
    /// <summary>
    /// The payload is one SLevelupReward.
    /// </summary>
    static void __parse__On_UpdateLevelReward(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SLevelupReward p1 = default(SLevelupReward);
        SLevelupReward.Read(ins, out p1);
        receiver.On_UpdateLevelReward(p1);
    }
    /// <summary>
    /// The payload is one SDayReward.
    /// </summary>
    static void __parse__On_SendCumulativeRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward p1 = default(SDayReward);
        SDayReward.Read(ins, out p1);
        receiver.On_SendCumulativeRewardList(p1);
    }
    /// <summary>
    /// Reads an SDayReward, then a mapIntInt.
    /// </summary>
    static void __parse__On_SendDailyRewardList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayReward p1 = default(SDayReward);
        SDayReward.Read(ins, out p1);
        mapIntInt p2 = default(mapIntInt);
        mapIntInt.Read(ins, out p2);
        receiver.On_SendDailyRewardList(p1, p2);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_GetSendHopeEveryDayAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetSendHopeEveryDayAck(p1, p2);
    }
    /// <summary>
    /// The payload is one mapCompletedAchievement.
    /// </summary>
    static void __parse__On_SendmapCompletedAchievement(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapCompletedAchievement p1 = default(mapCompletedAchievement);
        mapCompletedAchievement.Read(ins, out p1);
        receiver.On_SendmapCompletedAchievement(p1);
    }
    /// <summary>
    /// Reads the error code, an int, a bool, then an int. All three follow the error and are read
    /// whatever its value.
    /// </summary>
    static void __parse__On_SendCompleteAchievement(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        bool p3 = ins.ReadBool();
        int p4 = ins.ReadInt();
        receiver.On_SendCompleteAchievement(p1, p2, p3, p4);
    }
    /// <summary>
    /// The payload is one mapCriteriaProgress; UpdateCriteriaProgress sends a single
    /// CriteriaProgress.
    /// </summary>
    static void __parse__On_SendmapCriteriaProgress(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapCriteriaProgress p1 = default(mapCriteriaProgress);
        mapCriteriaProgress.Read(ins, out p1);
        receiver.On_SendmapCriteriaProgress(p1);
    }
    /// <summary>
    /// The payload is one CriteriaProgress.
    /// </summary>
    static void __parse__On_UpdateCriteriaProgress(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        CriteriaProgress p1 = default(CriteriaProgress);
        CriteriaProgress.Read(ins, out p1);
        receiver.On_UpdateCriteriaProgress(p1);
    }
    /// <summary>
    /// Reads a bool, then a vectorShopItemInfos list.
    /// </summary>
    static void __parse__On_SendShopRareitemTrackInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        vectorShopItemInfos p2 = default(vectorShopItemInfos);
        vectorShopItemInfos.Read(ins, out p2);
        receiver.On_SendShopRareitemTrackInfo(p1, p2);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_BuyVIPResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_BuyVIPResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuyFreeVIPResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyFreeVIPResult(p1);
    }
    /// <summary>
    /// The payload is one bool.
    /// </summary>
    static void __parse__On_IsVIPNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        bool p1 = ins.ReadBool();
        receiver.On_IsVIPNotify(p1);
    }
    /// <summary>
    /// Has no payload; the callback runs as soon as the id has matched.
    /// </summary>
    static void __parse__On_Pong(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_Pong();
    }
    /// <summary>
    /// Reads the error code, then an EExtendType.
    /// </summary>
    static void __parse__On_ExtendResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        EExtendType p2 = default(EExtendType);
        EExtendType.Read(ins, out p2);
        receiver.On_ExtendResult(p1, p2);
    }
    /// <summary>
    /// The payload is one mapExtendInfos; SendExtendInfo sends a single SExtendInfo.
    /// </summary>
    static void __parse__On_SendExtendInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapExtendInfos p1 = default(mapExtendInfos);
        mapExtendInfos.Read(ins, out p1);
        receiver.On_SendExtendInfoList(p1);
    }
    /// <summary>
    /// The payload is one SExtendInfo.
    /// </summary>
    static void __parse__On_SendExtendInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SExtendInfo p1 = default(SExtendInfo);
        SExtendInfo.Read(ins, out p1);
        receiver.On_SendExtendInfo(p1);
    }
    /// <summary>
    /// Reads an ELeaderboardType, then a vectorPvPLeaderBoardInfos. The type leads in both the OK
    /// and the Failed reply, so the receiver can tell which board a reply concerns.
    /// </summary>
    static void __parse__On_RequestPvPLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        vectorPvPLeaderBoardInfos p2 = default(vectorPvPLeaderBoardInfos);
        vectorPvPLeaderBoardInfos.Read(ins, out p2);
        receiver.On_RequestPvPLeaderboardOK(p1, p2);
    }
    /// <summary>
    /// Reads the leaderboard type, then the error code.
    /// </summary>
    static void __parse__On_RequestPvPLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_RequestPvPLeaderboardFailed(p1, p2);
    }
    /// <summary>
    /// Reads the type, the list, then a long and an int. The list is the same
    /// vectorPvPLeaderBoardInfos used for the PvP board.
    /// </summary>
    static void __parse__On_RequestEventLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        vectorPvPLeaderBoardInfos p2 = default(vectorPvPLeaderBoardInfos);
        vectorPvPLeaderBoardInfos.Read(ins, out p2);
        long p3 = ins.ReadLong();
        int p4 = ins.ReadInt();
        receiver.On_RequestEventLeaderboardOK(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads the leaderboard type, then the error code.
    /// </summary>
    static void __parse__On_RequestEventLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_RequestEventLeaderboardFailed(p1, p2);
    }
    /// <summary>
    /// Reads an SEventData, a vectorEventPointReward, then a bool. UpdateCurrentBossEvent sends the
    /// same struct and bool but no reward list.
    /// </summary>
    static void __parse__On_UpdateCurrentEvent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SEventData p1 = default(SEventData);
        SEventData.Read(ins, out p1);
        vectorEventPointReward p2 = default(vectorEventPointReward);
        vectorEventPointReward.Read(ins, out p2);
        bool p3 = ins.ReadBool();
        receiver.On_UpdateCurrentEvent(p1, p2, p3);
    }
    /// <summary>
    /// Reads an STournamentData, then a bool.
    /// </summary>
    static void __parse__On_UpdateCurrentTournament(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        STournamentData p1 = default(STournamentData);
        STournamentData.Read(ins, out p1);
        bool p2 = ins.ReadBool();
        receiver.On_UpdateCurrentTournament(p1, p2);
    }
    /// <summary>
    /// Same type-then-list layout as RequestPvPLeaderboardOK.
    /// </summary>
    static void __parse__On_RequestPveActivityLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        vectorPvPLeaderBoardInfos p2 = default(vectorPvPLeaderBoardInfos);
        vectorPvPLeaderBoardInfos.Read(ins, out p2);
        receiver.On_RequestPveActivityLeaderboardOK(p1, p2);
    }
    /// <summary>
    /// Reads the leaderboard type, then the error code.
    /// </summary>
    static void __parse__On_RequestPveActivityLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_RequestPveActivityLeaderboardFailed(p1, p2);
    }
    /// <summary>
    /// Reads the leaderboard type, a long, the list, then two ints. The long sits before the list
    /// here, unlike the event board, where a long follows the list.
    /// </summary>
    static void __parse__On_RequestBossLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        long p2 = ins.ReadLong();
        vectorPvPLeaderBoardInfos p3 = default(vectorPvPLeaderBoardInfos);
        vectorPvPLeaderBoardInfos.Read(ins, out p3);
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        receiver.On_RequestBossLeaderboardOK(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reads the leaderboard type, a long, then the error code, so the long is returned even on
    /// failure.
    /// </summary>
    static void __parse__On_RequestBossLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ELeaderboardType p1 = default(ELeaderboardType);
        ELeaderboardType.Read(ins, out p1);
        long p2 = ins.ReadLong();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_RequestBossLeaderboardFailed(p1, p2, p3);
    }
    /// <summary>
    /// Has no ELeaderboardType: reads a long, the list, an int and another long.
    /// </summary>
    static void __parse__On_RequestBossGuildLeaderboardOK(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        vectorPvPLeaderBoardInfos p2 = default(vectorPvPLeaderBoardInfos);
        vectorPvPLeaderBoardInfos.Read(ins, out p2);
        int p3 = ins.ReadInt();
        long p4 = ins.ReadLong();
        receiver.On_RequestBossGuildLeaderboardOK(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads a long before the error code.
    /// </summary>
    static void __parse__On_RequestBossGuildLeaderboardFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_RequestBossGuildLeaderboardFailed(p1, p2);
    }
    /// <summary>
    /// Reads SEventData and a bool, without the reward list that UpdateCurrentEvent carries.
    /// </summary>
    static void __parse__On_UpdateCurrentBossEvent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SEventData p1 = default(SEventData);
        SEventData.Read(ins, out p1);
        bool p2 = ins.ReadBool();
        receiver.On_UpdateCurrentBossEvent(p1, p2);
    }
    /// <summary>
    /// The payload is one SDayOnlineRewardInfo.
    /// </summary>
    static void __parse__On_UpdateDayOnlineRewardInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDayOnlineRewardInfo p1 = default(SDayOnlineRewardInfo);
        SDayOnlineRewardInfo.Read(ins, out p1);
        receiver.On_UpdateDayOnlineRewardInfo(p1);
    }
    /// <summary>
    /// Reads the error code, an int, then a vectorInt.
    /// </summary>
    static void __parse__On_GetDayOnlineRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        vectorInt p3 = default(vectorInt);
        vectorInt.Read(ins, out p3);
        receiver.On_GetDayOnlineRewardResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one mapMissionControl.
    /// </summary>
    static void __parse__On_SendMissionControlMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapMissionControl p1 = default(mapMissionControl);
        mapMissionControl.Read(ins, out p1);
        receiver.On_SendMissionControlMap(p1);
    }
    /// <summary>
    /// Reads an SMissionControlInfo, then a bool.
    /// </summary>
    static void __parse__On_UpdateMissionControl(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMissionControlInfo p1 = default(SMissionControlInfo);
        SMissionControlInfo.Read(ins, out p1);
        bool p2 = ins.ReadBool();
        receiver.On_UpdateMissionControl(p1, p2);
    }
    /// <summary>
    /// The payload is one mapMissionTrack.
    /// </summary>
    static void __parse__On_SendPlayerMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapMissionTrack p1 = default(mapMissionTrack);
        mapMissionTrack.Read(ins, out p1);
        receiver.On_SendPlayerMissionInfo(p1);
    }
    /// <summary>
    /// The payload is one SMissionTrackInfo.
    /// </summary>
    static void __parse__On_UpdateMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SMissionTrackInfo p1 = default(SMissionTrackInfo);
        SMissionTrackInfo.Read(ins, out p1);
        receiver.On_UpdateMissionInfo(p1);
    }
    /// <summary>
    /// Reads a long, then an int.
    /// </summary>
    static void __parse__On_UpdateMissionLeftNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_UpdateMissionLeftNum(p1, p2);
    }
    /// <summary>
    /// The accept, commit and cancel mission results all read a long before the error code.
    /// </summary>
    static void __parse__On_AcceptMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_AcceptMissionResult(p1, p2);
    }
    /// <summary>
    /// Same long-then-error layout as AcceptMissionResult.
    /// </summary>
    static void __parse__On_CommitMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_CommitMissionResult(p1, p2);
    }
    /// <summary>
    /// Same long-then-error layout as AcceptMissionResult.
    /// </summary>
    static void __parse__On_CancelMissionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_CancelMissionResult(p1, p2);
    }
    /// <summary>
    /// Reads the SPlaynomics struct before the error code.
    /// </summary>
    static void __parse__On_ProcessPlaynomicsResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlaynomics p1 = default(SPlaynomics);
        SPlaynomics.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_ProcessPlaynomicsResult(p1, p2);
    }
    /// <summary>
    /// The payload is one SPlayerPlaynomics.
    /// </summary>
    static void __parse__On_SendPlayerPlaynomicsData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlayerPlaynomics p1 = default(SPlayerPlaynomics);
        SPlayerPlaynomics.Read(ins, out p1);
        receiver.On_SendPlayerPlaynomicsData(p1);
    }
    /// <summary>
    /// The payload is one SLeaderBoardDetailInfo.
    /// </summary>
    static void __parse__On_GetLeaderboardDetailInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SLeaderBoardDetailInfo p1 = default(SLeaderBoardDetailInfo);
        SLeaderBoardDetailInfo.Read(ins, out p1);
        receiver.On_GetLeaderboardDetailInfoResult(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_changeGachaAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_changeGachaAck(p1, p2);
    }
    /// <summary>
    /// Reads five signed ints in a row. With identical types, only read order ties each value to
    /// its parameter.
    /// </summary>
    static void __parse__On_UpdateGachaInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        receiver.On_UpdateGachaInfo(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reads a GachaInfoMap, then four ints. The ints are located only after the map is fully
    /// decoded.
    /// </summary>
    static void __parse__On_UpdateBoxGachaInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GachaInfoMap p1 = default(GachaInfoMap);
        GachaInfoMap.Read(ins, out p1);
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        receiver.On_UpdateBoxGachaInfo(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateBossRandNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateBossRandNum(p1);
    }
    /// <summary>
    /// Reads the error code, a byte, a uint and an int, the same shape as LevelUpSkillResult.
    /// EvolveEquipResult and AutoLevelUpEquipResult reuse it.
    /// </summary>
    static void __parse__On_LevelupEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_LevelupEquipResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads the error code, a byte and a uint, with no trailing int, unlike LevelupEquipResult.
    /// </summary>
    static void __parse__On_LevelupAllEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        receiver.On_LevelupAllEquipResult(p1, p2, p3);
    }
    /// <summary>
    /// Same error-byte-uint-int shape as LevelupEquipResult.
    /// </summary>
    static void __parse__On_EvolveEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_EvolveEquipResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads a byte, a uint, then an int, with no error code.
    /// </summary>
    static void __parse__On_splitComposeAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        int p3 = ins.ReadInt();
        receiver.On_splitComposeAck(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one SPveMapCount.
    /// </summary>
    static void __parse__On_GetPveMapCountInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPveMapCount p1 = default(SPveMapCount);
        SPveMapCount.Read(ins, out p1);
        receiver.On_GetPveMapCountInfoResult(p1);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_ResetPveMapCountResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_ResetPveMapCountResult(p1, p2);
    }
    /// <summary>
    /// Reads a vectorInt, int, ulong, int, int, ulong. RefreshLostShopResult prefixes the error
    /// code and then repeats this exact sequence, so changing one means changing both.
    /// </summary>
    static void __parse__On_RequestLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        int p2 = ins.ReadInt();
        ulong p3 = ins.ReadUint64();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        ulong p6 = ins.ReadUint64();
        receiver.On_RequestLostShopResult(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuyLostShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyLostShopItemResult(p1);
    }
    /// <summary>
    /// Reads the error code, then an int.
    /// </summary>
    static void __parse__On_UnlockLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_UnlockLostShopResult(p1, p2);
    }
    /// <summary>
    /// The error code followed by the same six fields, in the same order, as RequestLostShopResult.
    /// </summary>
    static void __parse__On_RefreshLostShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        int p3 = ins.ReadInt();
        ulong p4 = ins.ReadUint64();
        int p5 = ins.ReadInt();
        int p6 = ins.ReadInt();
        ulong p7 = ins.ReadUint64();
        receiver.On_RefreshLostShopResult(p1, p2, p3, p4, p5, p6, p7);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_updateHonor(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_updateHonor(p1);
    }
    /// <summary>
    /// Reads a vectorInt, ulong, int, int, ulong. It lacks the int that follows the list in the
    /// lost-shop layout, so the two shops' decoders are not interchangeable.
    /// </summary>
    static void __parse__On_RequestVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        ulong p2 = ins.ReadUint64();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        ulong p5 = ins.ReadUint64();
        receiver.On_RequestVIPShopResult(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuyVIPShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyVIPShopItemResult(p1);
    }
    /// <summary>
    /// Reads the error code, then an int.
    /// </summary>
    static void __parse__On_UnlockVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_UnlockVIPShopResult(p1, p2);
    }
    /// <summary>
    /// The error code followed by the same five fields, in the same order, as RequestVIPShopResult.
    /// </summary>
    static void __parse__On_RefreshVIPShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        ulong p3 = ins.ReadUint64();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        ulong p6 = ins.ReadUint64();
        receiver.On_RefreshVIPShopResult(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// Reads an int, then a vectorInt.
    /// </summary>
    static void __parse__On_UpdateTodayHot(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        receiver.On_UpdateTodayHot(p1, p2);
    }
    /// <summary>
    /// Unlike the lost and VIP shop requests, this request reply starts with an error code. It then
    /// reads vectorInt, int, ulong, int, ulong, the same sequence RefreshPvpShopResult uses.
    /// </summary>
    static void __parse__On_RequestPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        int p3 = ins.ReadInt();
        ulong p4 = ins.ReadUint64();
        int p5 = ins.ReadInt();
        ulong p6 = ins.ReadUint64();
        receiver.On_RequestPvpShopResult(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuyPvpShopItemResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyPvpShopItemResult(p1);
    }
    /// <summary>
    /// Reads the error code, then an int.
    /// </summary>
    static void __parse__On_UnlockPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_UnlockPvpShopResult(p1, p2);
    }
    /// <summary>
    /// Has a layout identical to RequestPvpShopResult: error, vectorInt, int, ulong, int, ulong.
    /// </summary>
    static void __parse__On_RefreshPvpShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        int p3 = ins.ReadInt();
        ulong p4 = ins.ReadUint64();
        int p5 = ins.ReadInt();
        ulong p6 = ins.ReadUint64();
        receiver.On_RefreshPvpShopResult(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// Reads the error code, a vectorInt, two ints, then a ulong.
    /// </summary>
    static void __parse__On_BossShopResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorInt p2 = default(vectorInt);
        vectorInt.Read(ins, out p2);
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        ulong p5 = ins.ReadUint64();
        receiver.On_BossShopResult(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reads six signed ints in a row. With no types to tell them apart, the receiver depends
    /// entirely on this read order.
    /// </summary>
    static void __parse__On_taskCompleteNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        int p6 = ins.ReadInt();
        receiver.On_taskCompleteNTF(p1, p2, p3, p4, p5, p6);
    }
    /// <summary>
    /// Reads five signed ints, one fewer than taskCompleteNTF.
    /// </summary>
    static void __parse__On_MissionCompleteNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        receiver.On_MissionCompleteNTF(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is one vectorSAcceptMissionRelate.
    /// </summary>
    static void __parse__On_MissionListAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorSAcceptMissionRelate p1 = default(vectorSAcceptMissionRelate);
        vectorSAcceptMissionRelate.Read(ins, out p1);
        receiver.On_MissionListAck(p1);
    }
    /// <summary>
    /// Reads an int before the error code; CommitMissionAck has the same layout.
    /// </summary>
    static void __parse__On_MissionFailedNTF(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_MissionFailedNTF(p1, p2);
    }
    /// <summary>
    /// Has the int-then-error layout, unlike CommitMissionResult above, which reads a long first.
    /// </summary>
    static void __parse__On_CommitMissionAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_CommitMissionAck(p1, p2);
    }
    /// <summary>
    /// The payload is one SDailyMissionTrackInfo.
    /// </summary>
    static void __parse__On_UpdateDailyMissionInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SDailyMissionTrackInfo p1 = default(SDailyMissionTrackInfo);
        SDailyMissionTrackInfo.Read(ins, out p1);
        receiver.On_UpdateDailyMissionInfo(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_RequestAutoEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_RequestAutoEquipResult(p1);
    }
    /// <summary>
    /// The payload is one IDSMapInfoDataMap.
    /// </summary>
    static void __parse__On_UpdateMapInfoData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        IDSMapInfoDataMap p1 = default(IDSMapInfoDataMap);
        IDSMapInfoDataMap.Read(ins, out p1);
        receiver.On_UpdateMapInfoData(p1);
    }
    /// <summary>
    /// The payload is one IDSMapSwithDataMap (name as it stands).
    /// </summary>
    static void __parse__On_UpdateMapSwithData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        IDSMapSwithDataMap p1 = default(IDSMapSwithDataMap);
        IDSMapSwithDataMap.Read(ins, out p1);
        receiver.On_UpdateMapSwithData(p1);
    }
    /// <summary>
    /// The payload is one StarRewardDataMap.
    /// </summary>
    static void __parse__On_UpdateMapStarRewardData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        StarRewardDataMap p1 = default(StarRewardDataMap);
        StarRewardDataMap.Read(ins, out p1);
        receiver.On_UpdateMapStarRewardData(p1);
    }
    /// <summary>
    /// Reads two mapIntInt values in a row; p1 is the first map on the wire.
    /// </summary>
    static void __parse__On_UpdateMapOpenInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        mapIntInt p2 = default(mapIntInt);
        mapIntInt.Read(ins, out p2);
        receiver.On_UpdateMapOpenInfo(p1, p2);
    }
    /// <summary>
    /// The payload is one mapIntInt.
    /// </summary>
    static void __parse__On_UpdateMapLevelInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        receiver.On_UpdateMapLevelInfo(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_UninstallEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UninstallEquipResult(p1);
    }
    /// <summary>
    /// Reads the error code, then two ints.
    /// </summary>
    static void __parse__On_GetMapStarRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_GetMapStarRewardResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads a byte, two uints, then an int, with no error code. CardDeComposeSplitAck has the same
    /// layout.
    /// </summary>
    static void __parse__On_splitComposeCardAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_splitComposeCardAck(p1, p2, p3, p4);
    }
    /// <summary>
    /// Same byte, uint, uint, int layout as splitComposeCardAck.
    /// </summary>
    static void __parse__On_CardDeComposeSplitAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        byte p1 = ins.ReadByte();
        uint p2 = ins.ReadUint();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_CardDeComposeSplitAck(p1, p2, p3, p4);
    }
    /// <summary>
    /// Reads an EKeyType, then a keyValueInfo. SendLeftTimeMap sends a whole keyValueInfoMap
    /// instead.
    /// </summary>
    static void __parse__On_UpdateLeftTimes(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EKeyType p1 = default(EKeyType);
        EKeyType.Read(ins, out p1);
        keyValueInfo p2 = default(keyValueInfo);
        keyValueInfo.Read(ins, out p2);
        receiver.On_UpdateLeftTimes(p1, p2);
    }
    /// <summary>
    /// The payload is one keyValueInfoMap.
    /// </summary>
    static void __parse__On_SendLeftTimeMap(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        keyValueInfoMap p1 = default(keyValueInfoMap);
        keyValueInfoMap.Read(ins, out p1);
        receiver.On_SendLeftTimeMap(p1);
    }
    /// <summary>
    /// Reads an unsigned 64-bit value with ReadUint64, while the guild messages below read their
    /// 64-bit fields with the signed ReadLong.
    /// </summary>
    static void __parse__On_PostGuildId(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ulong p1 = ins.ReadUint64();
        receiver.On_PostGuildId(p1);
    }
    /// <summary>
    /// Reads an int, a vectorGuildInfos, then another int. The trailing int is found only after the
    /// list is fully decoded.
    /// </summary>
    static void __parse__On_GuildRefreshResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        vectorGuildInfos p2 = default(vectorGuildInfos);
        vectorGuildInfos.Read(ins, out p2);
        int p3 = ins.ReadInt();
        receiver.On_GuildRefreshResults(p1, p2, p3);
    }
    /// <summary>
    /// Reads a GuildProperty, a vectorGuildMemberInfos, then a GuildFurnaceInfo. GuildJoinPassed
    /// sends the first two without the furnace info.
    /// </summary>
    static void __parse__On_GuildDataResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty p1 = default(GuildProperty);
        GuildProperty.Read(ins, out p1);
        vectorGuildMemberInfos p2 = default(vectorGuildMemberInfos);
        vectorGuildMemberInfos.Read(ins, out p2);
        GuildFurnaceInfo p3 = default(GuildFurnaceInfo);
        GuildFurnaceInfo.Read(ins, out p3);
        receiver.On_GuildDataResults(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one vectorGuildApplicantInfos.
    /// </summary>
    static void __parse__On_GuildApplicantListResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildApplicantInfos p1 = default(vectorGuildApplicantInfos);
        vectorGuildApplicantInfos.Read(ins, out p1);
        receiver.On_GuildApplicantListResults(p1);
    }
    /// <summary>
    /// The payload is one GuildInfo; failure arrives under GuildSearchFailed.
    /// </summary>
    static void __parse__On_GuildSearchSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildInfo p1 = default(GuildInfo);
        GuildInfo.Read(ins, out p1);
        receiver.On_GuildSearchSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildSearchFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildSearchFailed(p1);
    }
    /// <summary>
    /// Reads a GuildProperty, then a GuildMemberInfo.
    /// </summary>
    static void __parse__On_GuildCreateSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty p1 = default(GuildProperty);
        GuildProperty.Read(ins, out p1);
        GuildMemberInfo p2 = default(GuildMemberInfo);
        GuildMemberInfo.Read(ins, out p2);
        receiver.On_GuildCreateSucceed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildCreateFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildCreateFailed(p1);
    }
    /// <summary>
    /// Has no payload; success is signalled by the id alone.
    /// </summary>
    static void __parse__On_GuildJoinSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildJoinSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildJoinFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildJoinFailed(p1);
    }
    /// <summary>
    /// Reads a long, then an EGuildJobType; GuildMemberUpdate_Job has the same layout.
    /// </summary>
    static void __parse__On_GuildSetJobSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EGuildJobType p2 = default(EGuildJobType);
        EGuildJobType.Read(ins, out p2);
        receiver.On_GuildSetJobSucceed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildSetJobFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildSetJobFailed(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildFireSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildFireSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildFireFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildFireFailed(p1);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_GuildExitSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildExitSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildExitFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildExitFailed(p1);
    }
    /// <summary>
    /// The payload is one signed long, the same as GuildJoinRejectSucceed.
    /// </summary>
    static void __parse__On_GuildJoinPassSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildJoinPassSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildJoinPassFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildJoinPassFailed(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildJoinRejectSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildJoinRejectSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildJoinRejectFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildJoinRejectFailed(p1);
    }
    /// <summary>
    /// Reads a long, then a uint; GuildMemberUpdate_Dedicate has the same layout.
    /// </summary>
    static void __parse__On_GuildMemberUpdate_Lv(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        uint p2 = ins.ReadUint();
        receiver.On_GuildMemberUpdate_Lv(p1, p2);
    }
    /// <summary>
    /// Same long-then-uint layout as GuildMemberUpdate_Lv.
    /// </summary>
    static void __parse__On_GuildMemberUpdate_Dedicate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        uint p2 = ins.ReadUint();
        receiver.On_GuildMemberUpdate_Dedicate(p1, p2);
    }
    /// <summary>
    /// Same long-then-EGuildJobType layout as GuildSetJobSucceed.
    /// </summary>
    static void __parse__On_GuildMemberUpdate_Job(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EGuildJobType p2 = default(EGuildJobType);
        EGuildJobType.Read(ins, out p2);
        receiver.On_GuildMemberUpdate_Job(p1, p2);
    }
    /// <summary>
    /// The payload is one GuildMemberInfo.
    /// </summary>
    static void __parse__On_GuildNewMemberCame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildMemberInfo p1 = default(GuildMemberInfo);
        GuildMemberInfo.Read(ins, out p1);
        receiver.On_GuildNewMemberCame(p1);
    }
    /// <summary>
    /// The payload is one signed long; GuildMemberFire has the same layout.
    /// </summary>
    static void __parse__On_GuildMemberLeave(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildMemberLeave(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildMemberFire(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildMemberFire(p1);
    }
    /// <summary>
    /// The payload is one GuildApplicantInfo.
    /// </summary>
    static void __parse__On_GuildNewApplicantCame(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildApplicantInfo p1 = default(GuildApplicantInfo);
        GuildApplicantInfo.Read(ins, out p1);
        receiver.On_GuildNewApplicantCame(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildApplicantInvalid(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildApplicantInvalid(p1);
    }
    /// <summary>
    /// Reads a GuildProperty and a vectorGuildMemberInfos, the first two fields of
    /// GuildDataResults, without the GuildFurnaceInfo.
    /// </summary>
    static void __parse__On_GuildJoinPassed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        GuildProperty p1 = default(GuildProperty);
        GuildProperty.Read(ins, out p1);
        vectorGuildMemberInfos p2 = default(vectorGuildMemberInfos);
        vectorGuildMemberInfos.Read(ins, out p2);
        receiver.On_GuildJoinPassed(p1, p2);
    }
    /// <summary>
    /// Has no payload; the new minimum level is not echoed here.
    /// </summary>
    static void __parse__On_GuildSetJoinMinLevelSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildSetJoinMinLevelSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildSetJoinMinLevelFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildSetJoinMinLevelFailed(p1);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_GuildSetDescriptionSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildSetDescriptionSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildSetDescriptionFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildSetDescriptionFailed(p1);
    }
    /// <summary>
    /// The payload is one uint.
    /// </summary>
    static void __parse__On_GuildJoinMinLevel_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        receiver.On_GuildJoinMinLevel_Update(p1);
    }
    /// <summary>
    /// The payload is one string.
    /// </summary>
    static void __parse__On_GuildDescription_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        string p1 = ins.ReadString();
        receiver.On_GuildDescription_Update(p1);
    }
    /// <summary>
    /// The payload is one vectorGuildDynamicInfos.
    /// </summary>
    static void __parse__On_GuildDynamicResults(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildDynamicInfos p1 = default(vectorGuildDynamicInfos);
        vectorGuildDynamicInfos.Read(ins, out p1);
        receiver.On_GuildDynamicResults(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildDonateSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildDonateSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildDonateFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildDonateFailed(p1);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_GuildTerminateSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildTerminateSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildTerminateFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildTerminateFailed(p1);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_GuildTerminateNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildTerminateNotify();
    }
    /// <summary>
    /// Has no payload; level data arrives separately through GuildLevelUpNotify or
    /// GuildLevelUpdate.
    /// </summary>
    static void __parse__On_GuildLevelUpSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildLevelUpSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildLevelUpFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildLevelUpFailed(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_GuildLevelUpNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_GuildLevelUpNotify(p1, p2);
    }
    /// <summary>
    /// Reads a long, then two uints.
    /// </summary>
    static void __parse__On_GuildMemberBehaviorNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        uint p2 = ins.ReadUint();
        uint p3 = ins.ReadUint();
        receiver.On_GuildMemberBehaviorNotify(p1, p2, p3);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_GuildLeaderTransfeSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_GuildLeaderTransfeSucceed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildLeaderTransfeFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildLeaderTransfeFailed(p1);
    }
    /// <summary>
    /// Reads two longs in a row; p1 is the first on the wire.
    /// </summary>
    static void __parse__On_GuildLeaderTransfeNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        long p2 = ins.ReadLong();
        receiver.On_GuildLeaderTransfeNotify(p1, p2);
    }
    /// <summary>
    /// Reads a vectorGuildPveProgress, a mapIntInt, then an int.
    /// </summary>
    static void __parse__On_GuildGetPveProgressSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildPveProgress p1 = default(vectorGuildPveProgress);
        vectorGuildPveProgress.Read(ins, out p1);
        mapIntInt p2 = default(mapIntInt);
        mapIntInt.Read(ins, out p2);
        int p3 = ins.ReadInt();
        receiver.On_GuildGetPveProgressSucceed(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildGetPveProgressFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildGetPveProgressFailed(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildStartPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildStartPveSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildStartPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildStartPveFailed(p1);
    }
    /// <summary>
    /// The payload is one vectorGuildPveWinRewards.
    /// </summary>
    static void __parse__On_GuildWinPve(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildPveWinRewards p1 = default(vectorGuildPveWinRewards);
        vectorGuildPveWinRewards.Read(ins, out p1);
        receiver.On_GuildWinPve(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_GuildResetPveSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_GuildResetPveSucceed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildResetPveFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildResetPveFailed(p1);
    }
    /// <summary>
    /// Reads a long, then an int; GuildPveResetNotify has the same layout.
    /// </summary>
    static void __parse__On_GuildPveCompleteNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_GuildPveCompleteNotify(p1, p2);
    }
    /// <summary>
    /// Same long-then-int layout as GuildPveCompleteNotify.
    /// </summary>
    static void __parse__On_GuildPveResetNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_GuildPveResetNotify(p1, p2);
    }
    /// <summary>
    /// The payload is one vectorGuildAuctionItems.
    /// </summary>
    static void __parse__On_GuildGetAuctionItemListSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorGuildAuctionItems p1 = default(vectorGuildAuctionItems);
        vectorGuildAuctionItems.Read(ins, out p1);
        receiver.On_GuildGetAuctionItemListSucceed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildGetAuctionItemListFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildGetAuctionItemListFailed(p1);
    }
    /// <summary>
    /// Reads a long, an int, then a long. GuildAuctionItemNewPriceNotify has exactly this layout.
    /// </summary>
    static void __parse__On_GuildAuctionPriceSucceed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        long p3 = ins.ReadLong();
        receiver.On_GuildAuctionPriceSucceed(p1, p2, p3);
    }
    /// <summary>
    /// Reads a long before the error code.
    /// </summary>
    static void __parse__On_GuildAuctionPriceFailed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GuildAuctionPriceFailed(p1, p2);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildLivenessUpdateNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildLivenessUpdateNotify(p1);
    }
    /// <summary>
    /// Same long, int, long layout as GuildAuctionPriceSucceed, delivered to the notify callback.
    /// </summary>
    static void __parse__On_GuildAuctionItemNewPriceNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        long p3 = ins.ReadLong();
        receiver.On_GuildAuctionItemNewPriceNotify(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildRemoveApplicantInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildRemoveApplicantInfo(p1);
    }
    /// <summary>
    /// Reads an int, then a vectorGuildPveRankings.
    /// </summary>
    static void __parse__On_GuildPveRankings_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        vectorGuildPveRankings p2 = default(vectorGuildPveRankings);
        vectorGuildPveRankings.Read(ins, out p2);
        receiver.On_GuildPveRankings_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildPveRankings_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildPveRankings_failed(p1);
    }
    /// <summary>
    /// Reads two ints, then a long.
    /// </summary>
    static void __parse__On_GuildPveMapDataUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        long p3 = ins.ReadLong();
        receiver.On_GuildPveMapDataUpdate(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildPveOverPrize(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildPveOverPrize(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildAuctionGetItemCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildAuctionGetItemCount_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GuildAuctionGetItemCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GuildAuctionGetItemCount_failed(p1);
    }
    /// <summary>
    /// Reads a mapIntInt, then two ints.
    /// </summary>
    static void __parse__On_GuildDailyStatus_rsponse(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_GuildDailyStatus_rsponse(p1, p2, p3);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_Guild_UnlockBoxResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_Guild_UnlockBoxResult(p1, p2);
    }
    /// <summary>
    /// Reads two longs in a row.
    /// </summary>
    static void __parse__On_GuildDailyLiveness_update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        long p2 = ins.ReadLong();
        receiver.On_GuildDailyLiveness_update(p1, p2);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_Guild_SendMailToAll_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_Guild_SendMailToAll_succeed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Guild_SendMailToAll_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Guild_SendMailToAll_failed(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_GuildDailyLiveness_Notify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_GuildDailyLiveness_Notify(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_Guild_BuyPveFightCount_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_Guild_BuyPveFightCount_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Guild_BuyPveFightCount_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Guild_BuyPveFightCount_failed(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_Guild_DedicateUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_Guild_DedicateUpdate(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_Guild_LivenessUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_Guild_LivenessUpdate(p1);
    }
    /// <summary>
    /// Reads two ints, then a mapIntInt.
    /// </summary>
    static void __parse__On_GuildLevelUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        mapIntInt p3 = default(mapIntInt);
        mapIntInt.Read(ins, out p3);
        receiver.On_GuildLevelUpdate(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GuildExpUpdate(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GuildExpUpdate(p1);
    }
    /// <summary>
    /// Reads the error code, a bool, a vectorRewardItems, then another bool. The two bools are
    /// separated by the list, so the second one is reached only after the list is fully decoded.
    /// </summary>
    static void __parse__On_RequestFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        bool p2 = ins.ReadBool();
        vectorRewardItems p3 = default(vectorRewardItems);
        vectorRewardItems.Read(ins, out p3);
        bool p4 = ins.ReadBool();
        receiver.On_RequestFirstChargeRewardBagResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GetFirstChargeRewardBagResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GetFirstChargeRewardBagResult(p1);
    }
    /// <summary>
    /// The payload is one mapIntInt.
    /// </summary>
    static void __parse__On_UpdateFirstCharge(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mapIntInt p1 = default(mapIntInt);
        mapIntInt.Read(ins, out p1);
        receiver.On_UpdateFirstCharge(p1);
    }
    /// <summary>
    /// Same error, byte, uint, int layout as LevelupEquipResult.
    /// </summary>
    static void __parse__On_AutoLevelUpEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        byte p2 = ins.ReadByte();
        uint p3 = ins.ReadUint();
        int p4 = ins.ReadInt();
        receiver.On_AutoLevelUpEquipResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// The reset, accept, submit and cancel expedition results each carry only an error code.
    /// </summary>
    static void __parse__On_ResetExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ResetExpeditionResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_AcceptExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_AcceptExpeditionResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_SubmitExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SubmitExpeditionResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_CancelExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CancelExpeditionResult(p1);
    }
    /// <summary>
    /// Reads the error code, then one itemInfoSimple.
    /// </summary>
    static void __parse__On_GetExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        itemInfoSimple p2 = default(itemInfoSimple);
        itemInfoSimple.Read(ins, out p2);
        receiver.On_GetExpeditionRewardResult(p1, p2);
    }
    /// <summary>
    /// Reads an EExpeditionStarRewardType, then a mapIntInt.
    /// </summary>
    static void __parse__On_UpdateExpeditionStarReward(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EExpeditionStarRewardType p1 = default(EExpeditionStarRewardType);
        EExpeditionStarRewardType.Read(ins, out p1);
        mapIntInt p2 = default(mapIntInt);
        mapIntInt.Read(ins, out p2);
        receiver.On_UpdateExpeditionStarReward(p1, p2);
    }
    /// <summary>
    /// Reads a MapExpeditionReset, then an SExpeditionTaskDB.
    /// </summary>
    static void __parse__On_SendExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapExpeditionReset p1 = default(MapExpeditionReset);
        MapExpeditionReset.Read(ins, out p1);
        SExpeditionTaskDB p2 = default(SExpeditionTaskDB);
        SExpeditionTaskDB.Read(ins, out p2);
        receiver.On_SendExpeditionData(p1, p2);
    }
    /// <summary>
    /// The payload is one SExpeditionReset.
    /// </summary>
    static void __parse__On_UpdateExpeditionData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SExpeditionReset p1 = default(SExpeditionReset);
        SExpeditionReset.Read(ins, out p1);
        receiver.On_UpdateExpeditionData(p1);
    }
    /// <summary>
    /// Reads an EOpreateType first, then an SExpeditionTask; UpdateGuildExpedition uses the same
    /// enum-first order.
    /// </summary>
    static void __parse__On_UpdateExpeditionTask(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EOpreateType p1 = default(EOpreateType);
        EOpreateType.Read(ins, out p1);
        SExpeditionTask p2 = default(SExpeditionTask);
        SExpeditionTask.Read(ins, out p2);
        receiver.On_UpdateExpeditionTask(p1, p2);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_UpdateExpeditionStarNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_UpdateExpeditionStarNum(p1, p2);
    }
    /// <summary>
    /// The payload is one MapGuildExpeditionTask.
    /// </summary>
    static void __parse__On_GetGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapGuildExpeditionTask p1 = default(MapGuildExpeditionTask);
        MapGuildExpeditionTask.Read(ins, out p1);
        receiver.On_GetGuildExpeditionResult(p1);
    }
    /// <summary>
    /// The create, join, double-reward, get-reward and buy guild expedition results that follow
    /// each carry only an error code.
    /// </summary>
    static void __parse__On_CreateGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_CreateGuildExpeditionResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_JoinGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_JoinGuildExpeditionResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_DoubleGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_DoubleGuildExpeditionRewardResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_GetGuildExpeditionRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_GetGuildExpeditionRewardResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuyGuildExpeditionNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuyGuildExpeditionNumResult(p1);
    }
    /// <summary>
    /// Reads an EOpreateType, then an SGuildExpeditionTask.
    /// </summary>
    static void __parse__On_UpdateGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EOpreateType p1 = default(EOpreateType);
        EOpreateType.Read(ins, out p1);
        SGuildExpeditionTask p2 = default(SGuildExpeditionTask);
        SGuildExpeditionTask.Read(ins, out p2);
        receiver.On_UpdateGuildExpedition(p1, p2);
    }
    /// <summary>
    /// The payload is one SPlayerGuildExpeditionInfo.
    /// </summary>
    static void __parse__On_UpdatePlayerGuildExpedition(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPlayerGuildExpeditionInfo p1 = default(SPlayerGuildExpeditionInfo);
        SPlayerGuildExpeditionInfo.Read(ins, out p1);
        receiver.On_UpdatePlayerGuildExpedition(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_QuickGuildExpeditionResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_QuickGuildExpeditionResult(p1);
    }
    /// <summary>
    /// Reads the error code, then a long.
    /// </summary>
    static void __parse__On_releaseMineExploreProtectResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        long p2 = ins.ReadLong();
        receiver.On_releaseMineExploreProtectResult(p1, p2);
    }
    /// <summary>
    /// Reads the error code, then a vectorMineHoleSimpleInfo.
    /// </summary>
    static void __parse__On_exploreMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        vectorMineHoleSimpleInfo p2 = default(vectorMineHoleSimpleInfo);
        vectorMineHoleSimpleInfo.Read(ins, out p2);
        receiver.On_exploreMineResult(p1, p2);
    }
    /// <summary>
    /// Reads a long, then two ints, with no error code.
    /// </summary>
    static void __parse__On_getMineResourcesResutl(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_getMineResourcesResutl(p1, p2, p3);
    }
    /// <summary>
    /// Reads a long before the error code.
    /// </summary>
    static void __parse__On_abortMineResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_abortMineResult(p1, p2);
    }
    /// <summary>
    /// Reads a long, a string, then the error code, so the error is the last field.
    /// </summary>
    static void __parse__On_acceptInviteForMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        string p2 = ins.ReadString();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_acceptInviteForMineHoleResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads the error code, then a MineHoleInviteInfo.
    /// </summary>
    static void __parse__On_inviteSharingMineHoleResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        MineHoleInviteInfo p2 = default(MineHoleInviteInfo);
        MineHoleInviteInfo.Read(ins, out p2);
        receiver.On_inviteSharingMineHoleResult(p1, p2);
    }
    /// <summary>
    /// Reads a vectorMineHoleSimpleInfo, then a PlayerManageMineHoleInfo.
    /// </summary>
    static void __parse__On_sendServerMineHoleListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleSimpleInfo p1 = default(vectorMineHoleSimpleInfo);
        vectorMineHoleSimpleInfo.Read(ins, out p1);
        PlayerManageMineHoleInfo p2 = default(PlayerManageMineHoleInfo);
        PlayerManageMineHoleInfo.Read(ins, out p2);
        receiver.On_sendServerMineHoleListResult(p1, p2);
    }
    /// <summary>
    /// Reads a vectorInt before the error code.
    /// </summary>
    static void __parse__On_EquipAssitantCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_EquipAssitantCardResult(p1, p2);
    }
    /// <summary>
    /// Reads a long, then an int.
    /// </summary>
    static void __parse__On_updateMineLife(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_updateMineLife(p1, p2);
    }
    /// <summary>
    /// Reads a mineOperateType, then a MineHoleSimpleInfo.
    /// </summary>
    static void __parse__On_updateMineHoleSimpleInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        mineOperateType p1 = default(mineOperateType);
        mineOperateType.Read(ins, out p1);
        MineHoleSimpleInfo p2 = default(MineHoleSimpleInfo);
        MineHoleSimpleInfo.Read(ins, out p2);
        receiver.On_updateMineHoleSimpleInfo(p1, p2);
    }
    /// <summary>
    /// The payload is one PlayerManageMineHoleInfo.
    /// </summary>
    static void __parse__On_updateMineHoleManageInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        PlayerManageMineHoleInfo p1 = default(PlayerManageMineHoleInfo);
        PlayerManageMineHoleInfo.Read(ins, out p1);
        receiver.On_updateMineHoleManageInfo(p1);
    }
    /// <summary>
    /// The payload is one vectorMineHoleInviteInfo; RecvNewMineInvite carries the same type.
    /// </summary>
    static void __parse__On_sendMyMineHoleInviteInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo p1 = default(vectorMineHoleInviteInfo);
        vectorMineHoleInviteInfo.Read(ins, out p1);
        receiver.On_sendMyMineHoleInviteInfoList(p1);
    }
    /// <summary>
    /// The payload is one vectorMineHoleSimpleInfo.
    /// </summary>
    static void __parse__On_sendMyAssistantMineInfoList(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleSimpleInfo p1 = default(vectorMineHoleSimpleInfo);
        vectorMineHoleSimpleInfo.Read(ins, out p1);
        receiver.On_sendMyAssistantMineInfoList(p1);
    }
    /// <summary>
    /// The payload is one MineHoleSimpleInfo.
    /// </summary>
    static void __parse__On_updateMyAssistantMineInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleSimpleInfo p1 = default(MineHoleSimpleInfo);
        MineHoleSimpleInfo.Read(ins, out p1);
        receiver.On_updateMyAssistantMineInfo(p1);
    }
    /// <summary>
    /// The payload is one MineHoleInviteInfo.
    /// </summary>
    static void __parse__On_updateMineInviteInfo(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MineHoleInviteInfo p1 = default(MineHoleInviteInfo);
        MineHoleInviteInfo.Read(ins, out p1);
        receiver.On_updateMineInviteInfo(p1);
    }
    /// <summary>
    /// Same vectorMineHoleInviteInfo payload as sendMyMineHoleInviteInfoList, under its own id.
    /// </summary>
    static void __parse__On_RecvNewMineInvite(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorMineHoleInviteInfo p1 = default(vectorMineHoleInviteInfo);
        vectorMineHoleInviteInfo.Read(ins, out p1);
        receiver.On_RecvNewMineInvite(p1);
    }
    /// <summary>
    /// Reads the error code, then a MineHoleSimpleInfo.
    /// </summary>
    static void __parse__On_requestMineInviterdetailsAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        MineHoleSimpleInfo p2 = default(MineHoleSimpleInfo);
        MineHoleSimpleInfo.Read(ins, out p2);
        receiver.On_requestMineInviterdetailsAck(p1, p2);
    }
    /// <summary>
    /// Reads a long, then an int.
    /// </summary>
    static void __parse__On_requestMineHoleStatusResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        receiver.On_requestMineHoleStatusResult(p1, p2);
    }
    /// <summary>
    /// Reads a vectorInt before the error code.
    /// </summary>
    static void __parse__On_selectPushNumAck(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_selectPushNumAck(p1, p2);
    }
    /// <summary>
    /// The payload is one vectorInt.
    /// </summary>
    static void __parse__On_UpdatePushNotificationNum(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorInt p1 = default(vectorInt);
        vectorInt.Read(ins, out p1);
        receiver.On_UpdatePushNotificationNum(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ExchangeExpCardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ExchangeExpCardResult(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_GetMaxHopeBuyNumResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_GetMaxHopeBuyNumResult(p1);
    }
    /// <summary>
    /// The payload is one ActivityRecMap; GetActivityDataResult also carries one as its last field.
    /// </summary>
    static void __parse__On_UpdateActivityRecData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        ActivityRecMap p1 = default(ActivityRecMap);
        ActivityRecMap.Read(ins, out p1);
        receiver.On_UpdateActivityRecData(p1);
    }
    /// <summary>
    /// Reads a uint, two ints, a bool, then a vectorShopItems. ArenaPvpShop_refresh_succeed uses
    /// the identical sequence.
    /// </summary>
    static void __parse__On_ArenaPvpShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        bool p4 = ins.ReadBool();
        vectorShopItems p5 = default(vectorShopItems);
        vectorShopItems.Read(ins, out p5);
        receiver.On_ArenaPvpShop_request_succeed(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ArenaPvpShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ArenaPvpShop_request_failed(p1);
    }
    /// <summary>
    /// Has the same five-field layout as ArenaPvpShop_request_succeed.
    /// </summary>
    static void __parse__On_ArenaPvpShop_refresh_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        bool p4 = ins.ReadBool();
        vectorShopItems p5 = default(vectorShopItems);
        vectorShopItems.Read(ins, out p5);
        receiver.On_ArenaPvpShop_refresh_succeed(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ArenaPvpShop_refresh_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ArenaPvpShop_refresh_failed(p1);
    }
    /// <summary>
    /// Reads three signed ints in a row.
    /// </summary>
    static void __parse__On_ArenaPvpShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_ArenaPvpShop_buy_succeed(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_ArenaPvpShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_ArenaPvpShop_buy_failed(p1);
    }
    /// <summary>
    /// Reads a uint, then a MapEventShop.
    /// </summary>
    static void __parse__On_EventShop_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        MapEventShop p2 = default(MapEventShop);
        MapEventShop.Read(ins, out p2);
        receiver.On_EventShop_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_EventShop_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_EventShop_request_failed(p1);
    }
    /// <summary>
    /// Reads four signed ints in a row.
    /// </summary>
    static void __parse__On_EventShop_buy_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        receiver.On_EventShop_buy_succeed(p1, p2, p3, p4);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_EventShop_buy_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_EventShop_buy_failed(p1);
    }
    /// <summary>
    /// The payload is one MapActivityDataMap.
    /// </summary>
    static void __parse__On_UpdateMapActivityData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapActivityDataMap p1 = default(MapActivityDataMap);
        MapActivityDataMap.Read(ins, out p1);
        receiver.On_UpdateMapActivityData(p1);
    }
    /// <summary>
    /// Reads an int, then a uint. Fight5_BuyFightCount and Fight5_UseHopeExchangeAttackCount
    /// successes share this layout.
    /// </summary>
    static void __parse__On_Fight5_FightCount_Notify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        uint p2 = ins.ReadUint();
        receiver.On_Fight5_FightCount_Notify(p1, p2);
    }
    /// <summary>
    /// The payload is one Fight5_Data; SelectBaseScore and ClearFight successes carry it after a
    /// leading int.
    /// </summary>
    static void __parse__On_Fight5_Data_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        Fight5_Data p1 = default(Fight5_Data);
        Fight5_Data.Read(ins, out p1);
        receiver.On_Fight5_Data_request_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_Data_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_Data_request_failed(p1);
    }
    /// <summary>
    /// Reads an int, then a Fight5_Data.
    /// </summary>
    static void __parse__On_Fight5_SelectBaseScore_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        Fight5_Data p2 = default(Fight5_Data);
        Fight5_Data.Read(ins, out p2);
        receiver.On_Fight5_SelectBaseScore_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_SelectBaseScore_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_SelectBaseScore_request_failed(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_Fight5_OpenCard_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_Fight5_OpenCard_request_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_OpenCard_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_OpenCard_request_failed(p1);
    }
    /// <summary>
    /// Reads a Fight5_FightType, then an int.
    /// </summary>
    static void __parse__On_Fight5_StartFight_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        Fight5_FightType p1 = default(Fight5_FightType);
        Fight5_FightType.Read(ins, out p1);
        int p2 = ins.ReadInt();
        receiver.On_Fight5_StartFight_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_StartFight_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_StartFight_request_failed(p1);
    }
    /// <summary>
    /// Same int-then-Fight5_Data layout as Fight5_SelectBaseScore_request_succeed.
    /// </summary>
    static void __parse__On_Fight5_ClearFight_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        Fight5_Data p2 = default(Fight5_Data);
        Fight5_Data.Read(ins, out p2);
        receiver.On_Fight5_ClearFight_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_ClearFight_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_ClearFight_request_failed(p1);
    }
    /// <summary>
    /// Same int-then-uint layout as Fight5_FightCount_Notify.
    /// </summary>
    static void __parse__On_Fight5_BuyFightCount_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        uint p2 = ins.ReadUint();
        receiver.On_Fight5_BuyFightCount_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_BuyFightCount_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_BuyFightCount_request_failed(p1);
    }
    /// <summary>
    /// Same int-then-uint layout as Fight5_FightCount_Notify.
    /// </summary>
    static void __parse__On_Fight5_UseHopeExchangeAttackCount_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        uint p2 = ins.ReadUint();
        receiver.On_Fight5_UseHopeExchangeAttackCount_request_succeed(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_UseHopeExchangeAttackCount_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_UseHopeExchangeAttackCount_request_failed(p1);
    }
    /// <summary>
    /// The payload is one vectorFight5_RankingsList; the world rankings reply uses the same type.
    /// </summary>
    static void __parse__On_Fight5_GetTodayRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorFight5_RankingsList p1 = default(vectorFight5_RankingsList);
        vectorFight5_RankingsList.Read(ins, out p1);
        receiver.On_Fight5_GetTodayRankings_request_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_GetTodayRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_GetTodayRankings_request_failed(p1);
    }
    /// <summary>
    /// Same list type as the today rankings reply, routed by its own id.
    /// </summary>
    static void __parse__On_Fight5_GetWorldRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        vectorFight5_RankingsList p1 = default(vectorFight5_RankingsList);
        vectorFight5_RankingsList.Read(ins, out p1);
        receiver.On_Fight5_GetWorldRankings_request_succeed(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_GetWorldRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_GetWorldRankings_request_failed(p1);
    }
    /// <summary>
    /// Reads four signed ints in a row.
    /// </summary>
    static void __parse__On_Fight5_RefreshRankings_request_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        receiver.On_Fight5_RefreshRankings_request_succeed(p1, p2, p3, p4);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_Fight5_RefreshRankings_request_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_Fight5_RefreshRankings_request_failed(p1);
    }
    /// <summary>
    /// Reads three ints; Fight5_FightLose has the same layout, so win and loss are told apart only
    /// by id.
    /// </summary>
    static void __parse__On_Fight5_FightWin(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_Fight5_FightWin(p1, p2, p3);
    }
    /// <summary>
    /// Same three-int layout as Fight5_FightWin.
    /// </summary>
    static void __parse__On_Fight5_FightLose(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        receiver.On_Fight5_FightLose(p1, p2, p3);
    }
    /// <summary>
    /// Reads four uints, then a signed int. The last field is read with ReadInt, so it can be
    /// negative where the first four cannot.
    /// </summary>
    static void __parse__On_Fight5_Time(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        uint p1 = ins.ReadUint();
        uint p2 = ins.ReadUint();
        uint p3 = ins.ReadUint();
        uint p4 = ins.ReadUint();
        int p5 = ins.ReadInt();
        receiver.On_Fight5_Time(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_Fight5_Money_Update(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_Fight5_Money_Update(p1);
    }
    /// <summary>
    /// Reads six ints, then an SPVEActivityRelate. UpdatePveActivityPoint later sends that struct
    /// on its own.
    /// </summary>
    static void __parse__On_requestPVEActivityResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        int p4 = ins.ReadInt();
        int p5 = ins.ReadInt();
        int p6 = ins.ReadInt();
        SPVEActivityRelate p7 = default(SPVEActivityRelate);
        SPVEActivityRelate.Read(ins, out p7);
        receiver.On_requestPVEActivityResult(p1, p2, p3, p4, p5, p6, p7);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_UpdatePveActivityDoubleEndtime(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_UpdatePveActivityDoubleEndtime(p1, p2);
    }
    /// <summary>
    /// The payload is one SPVEActivityRelate.
    /// </summary>
    static void __parse__On_UpdatePveActivityPoint(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SPVEActivityRelate p1 = default(SPVEActivityRelate);
        SPVEActivityRelate.Read(ins, out p1);
        receiver.On_UpdatePveActivityPoint(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_requestMyPveActivityRankResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_requestMyPveActivityRankResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_BuySweepTicketResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_BuySweepTicketResult(p1);
    }
    /// <summary>
    /// Reads two signed ints in a row.
    /// </summary>
    static void __parse__On_NotifySellSoul(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        receiver.On_NotifySellSoul(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_SellSoulResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_SellSoulResult(p1);
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_OnlineWar_StartWar_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_StartWar_succeed();
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_OnlineWar_StartWar_failed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_OnlineWar_StartWar_failed(p1);
    }
    /// <summary>
    /// Has no payload, like the cancel and war-over messages that follow.
    /// </summary>
    static void __parse__On_OnlineWar_StartWar_WaitOpponent(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_StartWar_WaitOpponent();
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_OnlineWar_CancelStartWarWait_succeed(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_CancelStartWarWait_succeed();
    }
    /// <summary>
    /// Has no payload.
    /// </summary>
    static void __parse__On_OnlineWar_WarOver(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_WarOver();
    }
    /// <summary>
    /// Reads three ints, a mapIntInt, then the error code. The error is the last field, so it is
    /// reached only after the map is fully decoded.
    /// </summary>
    static void __parse__On_EquipSplitResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        int p2 = ins.ReadInt();
        int p3 = ins.ReadInt();
        mapIntInt p4 = default(mapIntInt);
        mapIntInt.Read(ins, out p4);
        EServerErrorType p5 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p5);
        receiver.On_EquipSplitResult(p1, p2, p3, p4, p5);
    }
    /// <summary>
    /// Reads an int, a long, then the error code.
    /// </summary>
    static void __parse__On_EquipComposeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        long p2 = ins.ReadLong();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_EquipComposeResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_furnanceLevelUpResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_furnanceLevelUpResult(p1);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_subtractFurnanceLevelupTimeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_subtractFurnanceLevelupTimeResult(p1, p2);
    }
    /// <summary>
    /// Reads a long, an int, then the error code.
    /// </summary>
    static void __parse__On_subtractEquipComposeTimeResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_subtractEquipComposeTimeResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_furnanceLevelUpSuccNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_furnanceLevelUpSuccNotify(p1);
    }
    /// <summary>
    /// The payload is one signed long.
    /// </summary>
    static void __parse__On_furnanceEquipSuccNotify(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        receiver.On_furnanceEquipSuccNotify(p1);
    }
    /// <summary>
    /// Reads three maps in order: MapFurnanceLevel, MapFurnanceCompose and MapFurnanceDeCompose.
    /// Each must consume exactly its own bytes for the next one to begin correctly.
    /// </summary>
    static void __parse__On_requestFurnanceStaticDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapFurnanceLevel p1 = default(MapFurnanceLevel);
        MapFurnanceLevel.Read(ins, out p1);
        MapFurnanceCompose p2 = default(MapFurnanceCompose);
        MapFurnanceCompose.Read(ins, out p2);
        MapFurnanceDeCompose p3 = default(MapFurnanceDeCompose);
        MapFurnanceDeCompose.Read(ins, out p3);
        receiver.On_requestFurnanceStaticDataResult(p1, p2, p3);
    }
    /// <summary>
    /// The payload is one MapSFurnanceEquipInfo; the member list uses the same type under its own
    /// id.
    /// </summary>
    static void __parse__On_requestMyFurnanceEquipListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapSFurnanceEquipInfo p1 = default(MapSFurnanceEquipInfo);
        MapSFurnanceEquipInfo.Read(ins, out p1);
        receiver.On_requestMyFurnanceEquipListResult(p1);
    }
    /// <summary>
    /// Same map type as requestMyFurnanceEquipListResult, delivered to the member callback.
    /// </summary>
    static void __parse__On_requestMemberFurnanceEquipListResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapSFurnanceEquipInfo p1 = default(MapSFurnanceEquipInfo);
        MapSFurnanceEquipInfo.Read(ins, out p1);
        receiver.On_requestMemberFurnanceEquipListResult(p1);
    }
    /// <summary>
    /// Reads a long, an int, then the error code.
    /// </summary>
    static void __parse__On_getFurnanceEquipResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        long p1 = ins.ReadLong();
        int p2 = ins.ReadInt();
        EServerErrorType p3 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p3);
        receiver.On_getFurnanceEquipResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads the error code, then a GuildFurnaceInfo, the same type GuildDataResults carries as its
    /// last field.
    /// </summary>
    static void __parse__On_getFurnanceRelateInfoResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        GuildFurnaceInfo p2 = default(GuildFurnaceInfo);
        GuildFurnaceInfo.Read(ins, out p2);
        receiver.On_getFurnanceRelateInfoResult(p1, p2);
    }
    /// <summary>
    /// Reads an int, an ESevenDaysBaseType, another int, then the error code last.
    /// </summary>
    static void __parse__On_GetSevenDaysRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        ESevenDaysBaseType p2 = default(ESevenDaysBaseType);
        ESevenDaysBaseType.Read(ins, out p2);
        int p3 = ins.ReadInt();
        EServerErrorType p4 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p4);
        receiver.On_GetSevenDaysRewardResult(p1, p2, p3, p4);
    }
    /// <summary>
    /// The payload is one SSevenDaysData.
    /// </summary>
    static void __parse__On_UpdateSevenDaysData(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        SSevenDaysData p1 = default(SSevenDaysData);
        SSevenDaysData.Read(ins, out p1);
        receiver.On_UpdateSevenDaysData(p1);
    }
    /// <summary>
    /// The payload is one signed int.
    /// </summary>
    static void __parse__On_UpdateBossRewardIndex(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        receiver.On_UpdateBossRewardIndex(p1);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_GetActivityRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetActivityRewardResult(p1, p2);
    }
    /// <summary>
    /// Reads a MapActivityControlData, a MapActivityRewardData, then an ActivityRecMap.
    /// </summary>
    static void __parse__On_GetActivityDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapActivityControlData p1 = default(MapActivityControlData);
        MapActivityControlData.Read(ins, out p1);
        MapActivityRewardData p2 = default(MapActivityRewardData);
        MapActivityRewardData.Read(ins, out p2);
        ActivityRecMap p3 = default(ActivityRecMap);
        ActivityRecMap.Read(ins, out p3);
        receiver.On_GetActivityDataResult(p1, p2, p3);
    }
    /// <summary>
    /// Reads a MapVipFunctionMonthCard, then a mapIntInt.
    /// </summary>
    static void __parse__On_GetFunctionMonthCardDataResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        MapVipFunctionMonthCard p1 = default(MapVipFunctionMonthCard);
        MapVipFunctionMonthCard.Read(ins, out p1);
        mapIntInt p2 = default(mapIntInt);
        mapIntInt.Read(ins, out p2);
        receiver.On_GetFunctionMonthCardDataResult(p1, p2);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_GetFunctionMonthCardRewardResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_GetFunctionMonthCardRewardResult(p1, p2);
    }
    /// <summary>
    /// The payload is only the error code; UpgradeEquipStarResult has the same layout.
    /// </summary>
    static void __parse__On_UpgradeCardStarResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UpgradeCardStarResult(p1);
    }
    /// <summary>
    /// The payload is only the error code.
    /// </summary>
    static void __parse__On_UpgradeEquipStarResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        EServerErrorType p1 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p1);
        receiver.On_UpgradeEquipStarResult(p1);
    }
    /// <summary>
    /// Reads an int before the error code.
    /// </summary>
    static void __parse__On_SetPortraitResult(Packet ins, ProtocolGame_ICallbackReceiver receiver)
    {
        int p1 = ins.ReadInt();
        EServerErrorType p2 = default(EServerErrorType);
        EServerErrorType.Read(ins, out p2);
        receiver.On_SetPortraitResult(p1, p2);
    }
    /// <summary>
    /// Entry point: reads the message id and runs the matching parser, which decodes the payload
    /// and calls the receiver. It returns true when a case matched and the parser returned
    /// normally, and false when the id is not in the switch. Exceptions from reading or from the
    /// receiver are not caught here and pass to the caller.
    /// </summary>
    public static bool Parse(ProtocolGame_ICallbackReceiver receiver, Packet pak)
    {
        // The initial 0 is overwritten by the next line before it is used.
        int pid = 0;
        // The id must be the first int of the packet. Every parser reads the fields that follow
        // it, so a packet with any other prefix would be dispatched by the wrong value.
        pid = pak.ReadInt();
        // Dispatch is by exact int match. The ids are constants in no numeric order, so a new
        // message needs its own case with an id that no other case uses; the compiler rejects
        // duplicate case labels.
        switch(pid)
        {
            // Each case calls its parser and returns true only after that parser, and so the
            // receiver's callback, has returned. Reaching true therefore means decoding and
            // handling both completed without an exception.
            case 2117633033: __parse__On_RequestTokenResult(pak, receiver); return true;
            // Login success and failure are separate ids that lead to different callbacks, as with
            // the other OK/Failed pairs below.
            case 1470820028: __parse__On_UserLoginOK(pak, receiver); return true;
            case 1964017113: __parse__On_UserLoginFailed(pak, receiver); return true;
            case 894833317: __parse__On_UserCreateAccountResult(pak, receiver); return true;
            case 1546426989: __parse__On_RechargeGold(pak, receiver); return true;
            case 91847627: __parse__On_RechargeMonthCardOK(pak, receiver); return true;
            case 1051671174: __parse__On_RenameNicknameOK(pak, receiver); return true;
            case 1133518019: __parse__On_RenameNicknameFailed(pak, receiver); return true;
            case 113862983: __parse__On_InviteFriendCodeResult(pak, receiver); return true;
            case 381265750: __parse__On_UpdateAccountDetailsInfo(pak, receiver); return true;
            case 2131068396: __parse__On_SetPlayerTutorialResult(pak, receiver); return true;
            case 880013850: __parse__On_UpdateUserMission(pak, receiver); return true;
            case 557691234: __parse__On_UpdateUserEnergy(pak, receiver); return true;
            case 374238206: __parse__On_UpdateSkillPoint(pak, receiver); return true;
            case 131916106: __parse__On_UpdateUserFirstFlag(pak, receiver); return true;
            case 2063120734: __parse__On_UpdateExp(pak, receiver); return true;
            case 513037100: __parse__On_UpdateBossRevengeScore(pak, receiver); return true;
            case 1915555834: __parse__On_UpdatePvpContinueWin(pak, receiver); return true;
            case 2117163872: __parse__On_UpdatePvpLeftNum(pak, receiver); return true;
            case 315560659: __parse__On_UpdateBossLeftNum(pak, receiver); return true;
            case 626618045: __parse__On_BuyPvpNumResult(pak, receiver); return true;
            case 1717224618: __parse__On_BuyBossNumResult(pak, receiver); return true;
            case 1402707921: __parse__On_BuyHopeResult(pak, receiver); return true;
            // BuyCoinResult and BuyCoinSupperResult have different ids and different second
            // fields, so the id alone decides whether one struct or a collection is decoded.
            case 1189720886: __parse__On_BuyCoinResult(pak, receiver); return true;
            case 570532549: __parse__On_BuyCoinSupperResult(pak, receiver); return true;
            case 691233114: __parse__On_UpdateTournamentScore(pak, receiver); return true;
            case 2084579741: __parse__On_UpdateEventPoint(pak, receiver); return true;
            case 1169721936: __parse__On_UpdateEventMapID(pak, receiver); return true;
            case 1747793840: __parse__On_UserNeedRecoverFightResult(pak, receiver); return true;
            case 503554034: __parse__On_UpdateElementPowerInfo(pak, receiver); return true;
            case 111468739: __parse__On_UserNotifyInBattle(pak, receiver); return true;
            case 1827885579: __parse__On_UpdateAccountFriendCodeInfo(pak, receiver); return true;
            case 235951099: __parse__On_UpdateMoneyInfo(pak, receiver); return true;
            case 1763202713: __parse__On_UpdatePvpMoney(pak, receiver); return true;
            case 1040339868: __parse__On_UpdateVIPInfo(pak, receiver); return true;
            case 80679162: __parse__On_UpdateEnergyStone(pak, receiver); return true;
            case 801439255: __parse__On_UpdateServerCode(pak, receiver); return true;
            case 1500912917: __parse__On_UpdateExpedtionEnergy(pak, receiver); return true;
            case 1880450144: __parse__On_CreateMissionGameOK(pak, receiver); return true;
            case 230053565: __parse__On_CreateMissionGameFailed(pak, receiver); return true;
            case 1516581552: __parse__On_LeaveGameResult(pak, receiver); return true;
            // The sweep and super-sweep ids lead to parsers that read different list types, so an
            // id mix-up would misdecode the lists rather than fail at once.
            case 1950755843: __parse__On_SweepMapResult(pak, receiver); return true;
            case 1249105994: __parse__On_SupperSweepMapResult(pak, receiver); return true;
            case 810756979: __parse__On_CreateSmallGameOK(pak, receiver); return true;
            case 893441472: __parse__On_CreateSmallGameFailed(pak, receiver); return true;
            case 485442642: __parse__On_StartSmallGameResult(pak, receiver); return true;
            case 742171620: __parse__On_EndSmallGame(pak, receiver); return true;
            case 1321137893: __parse__On_QuitSmallGameResult(pak, receiver); return true;
            case 1314472699: __parse__On_CreatePvPGameResult(pak, receiver); return true;
            case 1278016561: __parse__On_StartPvPGameResult(pak, receiver); return true;
            case 664641516: __parse__On_QuitPvPGameResult(pak, receiver); return true;
            case 1064599354: __parse__On_RequestPvPOpponentOK(pak, receiver); return true;
            case 200724919: __parse__On_RequestPvPOpponentFailed(pak, receiver); return true;
            case 1455926670: __parse__On_SetPvPAttackCardOK(pak, receiver); return true;
            case 679227979: __parse__On_SetPvPAttackCardFailed(pak, receiver); return true;
            case 956491825: __parse__On_SkipPvPCooldownResult(pak, receiver); return true;
            case 189325481: __parse__On_GetPvpRankRwardResult(pak, receiver); return true;
            case 712826774: __parse__On_CreateIslandGameResult(pak, receiver); return true;
            case 563036488: __parse__On_StartIslandGameResult(pak, receiver); return true;
            case 517448321: __parse__On_QuitIslandGameResult(pak, receiver); return true;
            case 912643909: __parse__On_SetIslandAttackCardOK(pak, receiver); return true;
            case 2080014130: __parse__On_SetIslandAttackCardFailed(pak, receiver); return true;
            case 1108132291: __parse__On_ResetLostIslandResult(pak, receiver); return true;
            case 523174865: __parse__On_GetIslandRewardResult(pak, receiver); return true;
            case 789906837: __parse__On_DelAttackBattlefieldReport(pak, receiver); return true;
            case 276064419: __parse__On_UpdateAttackBattlefieldReport(pak, receiver); return true;
            case 1984610709: __parse__On_UpdateAttackBattlefieldReportList(pak, receiver); return true;
            case 572466303: __parse__On_DelDefenceBattlefieldReport(pak, receiver); return true;
            case 1978586281: __parse__On_UpdateDefenceBattlefieldReport(pak, receiver); return true;
            // This id is far smaller than its neighbours; the case order is not sorted by value,
            // so a new id can go anywhere in the list.
            case 2175867: __parse__On_UpdateDefenceBattlefieldReportList(pak, receiver); return true;
            case 223474580: __parse__On_UpdateDefenceBattlefieldReportState(pak, receiver); return true;
            case 2140337398: __parse__On_RequestPvPRankResult(pak, receiver); return true;
            case 336359355: __parse__On_UpdatePvpLeftTime(pak, receiver); return true;
            case 1384056702: __parse__On_RequestEventRankResult(pak, receiver); return true;
            case 460588851: __parse__On_RequestBossRankResult(pak, receiver); return true;
            case 495080443: __parse__On_ReadBattlefieldReportResult(pak, receiver); return true;
            case 1281976115: __parse__On_RevengePvPOpponentOK(pak, receiver); return true;
            case 260324736: __parse__On_RevengePvPOpponentFailed(pak, receiver); return true;
            case 1401370807: __parse__On_RequestBattlefieldReplyInfoOK(pak, receiver); return true;
            case 748380228: __parse__On_RequestBattlefieldReplyInfoFailed(pak, receiver); return true;
            case 1124468848: __parse__On_CreateMineHolePvPGameResult(pak, receiver); return true;
            case 145690982: __parse__On_StartMineHolePvPGameResult(pak, receiver); return true;
            case 152203521: __parse__On_QuitMineHolePvPGameResult(pak, receiver); return true;
            case 1293140303: __parse__On_RequestMineHolePvPOpponentOK(pak, receiver); return true;
            case 1592174684: __parse__On_RequestMineHolePvPOpponentFailed(pak, receiver); return true;
            case 1133358990: __parse__On_getAttackCoinResult(pak, receiver); return true;
            case 904033952: __parse__On_UpdateMonthCardLeftDay(pak, receiver); return true;
            case 2043675604: __parse__On_SendBagInfo(pak, receiver); return true;
            case 1649084841: __parse__On_SendCardArrayInfo(pak, receiver); return true;
            case 1398563092: __parse__On_UpdateCardArrayInfo(pak, receiver); return true;
            case 687750056: __parse__On_BuyItemResult(pak, receiver); return true;
            case 777958608: __parse__On_UpdateLostIslandLevel(pak, receiver); return true;
            case 682773437: __parse__On_UpdateLostIslandReviveNum(pak, receiver); return true;
            case 1122037217: __parse__On_ReviveIslandCardResult(pak, receiver); return true;
            case 880827175: __parse__On_UpdateBagCapacity(pak, receiver); return true;
            case 623756266: __parse__On_SendMapStarInfo(pak, receiver); return true;
            case 2100635797: __parse__On_SendMapStarRewardInfo(pak, receiver); return true;
            case 724651419: __parse__On_UpdateMapStar(pak, receiver); return true;
            case 2001328145: __parse__On_SaleItemFailed(pak, receiver); return true;
            // This id's parser reads nothing after the id, so any extra bytes in such a packet are
            // left to the caller.
            case 1940545602: __parse__On_SaleItemSucceed(pak, receiver); return true;
            case 1270854976: __parse__On_BuyItemSuccAck(pak, receiver); return true;
            case 1300814186: __parse__On_BuyShopCardBagForFreeAck(pak, receiver); return true;
            case 904490158: __parse__On_BuyShopCardBagForGuildboxAck(pak, receiver); return true;
            case 859403667: __parse__On_requestShopBoxDataResult(pak, receiver); return true;
            case 597650121: __parse__On_getShopBoxItemResult(pak, receiver); return true;
            case 1272659234: __parse__On_UpdateFreeShopCardBagBegin(pak, receiver); return true;
            case 1972481156: __parse__On_UpdateFreeDrawCount(pak, receiver); return true;
            case 502312129: __parse__On_SwapItemFailed(pak, receiver); return true;
            case 1922335173: __parse__On_UnEquipCardArrayResult(pak, receiver); return true;
            case 1626746339: __parse__On_linktoCardArrayResult(pak, receiver); return true;
            case 1616664767: __parse__On_updatemineOwnerStatus(pak, receiver); return true;
            case 1633618687: __parse__On_selectDefCardArrayResult(pak, receiver); return true;
            case 733255335: __parse__On_selectMaxPowerCardArrayResult(pak, receiver); return true;
            case 1762965095: __parse__On_selectCaptainCardResult(pak, receiver); return true;
            case 452879886: __parse__On_UseDevilFruitResult(pak, receiver); return true;
            case 788969569: __parse__On_UseItemResult(pak, receiver); return true;
            // The three item notifications that follow all begin with a byte read by ReadByte.
            case 1344490237: __parse__On_NotifyItemSwap(pak, receiver); return true;
            case 174697375: __parse__On_NotifyItemUpdate(pak, receiver); return true;
            case 257960904: __parse__On_NotifyItemDestroy(pak, receiver); return true;
            case 620592562: __parse__On_LevelUpCardResult(pak, receiver); return true;
            case 702436869: __parse__On_ExchangeSuperRareCardResult(pak, receiver); return true;
            case 876971709: __parse__On_LevelUpSkillResult(pak, receiver); return true;
            case 518029496: __parse__On_AutoLevelUpSkillResult(pak, receiver); return true;
            case 184609424: __parse__On_BuySkillPointResult(pak, receiver); return true;
            case 5944863: __parse__On_UpdateCardSetCollectInfoMap(pak, receiver); return true;
            case 940707829: __parse__On_UpdateCardSetCollectInfo(pak, receiver); return true;
            case 723810891: __parse__On_UpdateCardCollectInfoMap(pak, receiver); return true;
            case 1269790009: __parse__On_UpdateCardCollectInfo(pak, receiver); return true;
            case 1653989258: __parse__On_GetCardSetRewardResult(pak, receiver); return true;
            case 741983728: __parse__On_EvolveCardResult(pak, receiver); return true;
            case 495593527: __parse__On_WakeCardResult(pak, receiver); return true;
            case 929504752: __parse__On_updatePopularity(pak, receiver); return true;
            case 1777921438: __parse__On_updateSoul(pak, receiver); return true;
            case 114627607: __parse__On_updateCrystal(pak, receiver); return true;
            case 762414754: __parse__On_SpeedUpCardPvPCooldownResult(pak, receiver); return true;
            case 686228241: __parse__On_PutOnEquipResult(pak, receiver); return true;
            case 749317875: __parse__On_ChatResponse(pak, receiver); return true;
            case 1334378059: __parse__On_ChatFailed(pak, receiver); return true;
            case 2090134007: __parse__On_GetRelationDataResult(pak, receiver); return true;
            // Several friend ids here decode the same mapFriendApplyInfos type; only the case
            // chosen decides which callback receives it.
            case 1483044758: __parse__On_SendFriendList(pak, receiver); return true;
            case 1681997448: __parse__On_SendFriendApllyList(pak, receiver); return true;
            case 936746861: __parse__On_SendFriendBeApplyList(pak, receiver); return true;
            case 1431541203: __parse__On_ApplyFriendResult(pak, receiver); return true;
            case 1670184369: __parse__On_AcceptFriendResult(pak, receiver); return true;
            case 1751098833: __parse__On_RefuseFriendResult(pak, receiver); return true;
            case 1757674604: __parse__On_DeleteFriendResult(pak, receiver); return true;
            case 710611948: __parse__On_DeleteFriendNotify(pak, receiver); return true;
            case 2016872670: __parse__On_AddFriendNotify(pak, receiver); return true;
            case 1550553680: __parse__On_DeleteFriendAppyNotify(pak, receiver); return true;
            case 806566791: __parse__On_NewFriendApplyNotify(pak, receiver); return true;
            case 1555558992: __parse__On_FriendOnlineNotify(pak, receiver); return true;
            case 2033853735: __parse__On_UpdateFriendMaxNum(pak, receiver); return true;
            case 1995789513: __parse__On_UpdateFriendEnergyGetNum(pak, receiver); return true;
            case 228937203: __parse__On_UpdateFriendEnergyData(pak, receiver); return true;
            case 1193999206: __parse__On_GetRandFriendListResult(pak, receiver); return true;
            case 1902829056: __parse__On_ClearOneDayDataNotify(pak, receiver); return true;
            case 555513491: __parse__On_NewCandidateFriend(pak, receiver); return true;
            case 1837168170: __parse__On_GetCharInfoByNicknameResult(pak, receiver); return true;
            case 635848503: __parse__On_UpdateFriendCardUsedTime(pak, receiver); return true;
            case 1814898755: __parse__On_UpdateFriendCardExpeditiondTime(pak, receiver); return true;
            case 1912573299: __parse__On_UpdateFriendNickname(pak, receiver); return true;
            case 44083531: __parse__On_SkipFriendCardCooldownResult(pak, receiver); return true;
            case 658483168: __parse__On_GiveEnergyResult(pak, receiver); return true;
            case 282387865: __parse__On_GetEnergyResult(pak, receiver); return true;
            case 1758904160: __parse__On_GiveEnergyNotify(pak, receiver); return true;
            case 1323884679: __parse__On_GiveAllEnergyResult(pak, receiver); return true;
            case 1382540426: __parse__On_GetAllEnergyResult(pak, receiver); return true;
            case 1684003577: __parse__On_SetHireCardResult(pak, receiver); return true;
            case 1131486512: __parse__On_UnsetHireCardResult(pak, receiver); return true;
            case 414281055: __parse__On_GetHireCardListResult(pak, receiver); return true;
            case 351364542: __parse__On_GetPlayerHireCardResult(pak, receiver); return true;
            case 1698111583: __parse__On_GetPlayerUseCardResult(pak, receiver); return true;
            case 749029209: __parse__On_udpatePlayerUseInfo(pak, receiver); return true;
            case 318213050: __parse__On_udpateGuildHireCardInfo(pak, receiver); return true;
            case 2119364026: __parse__On_SendMailResult(pak, receiver); return true;
            case 1681302155: __parse__On_RecvNewMail(pak, receiver); return true;
            case 1093672909: __parse__On_GetPlayerMailResult(pak, receiver); return true;
            case 1357183161: __parse__On_DeleteMailResult(pak, receiver); return true;
            case 1093339636: __parse__On_DeleteAllMailResult(pak, receiver); return true;
            case 906686603: __parse__On_GetMailAllItemsResult(pak, receiver); return true;
            case 650464251: __parse__On_GetMailAllResult(pak, receiver); return true;
            case 1602838974: __parse__On_ServerSystemTimeNotify(pak, receiver); return true;
            case 2003043704: __parse__On_GetBossListResult(pak, receiver); return true;
            case 842030835: __parse__On_GetEliteBossListResult(pak, receiver); return true;
            case 2110511005: __parse__On_GetGuildBossResult(pak, receiver); return true;
            case 194234428: __parse__On_UpdateBossAttackHP(pak, receiver); return true;
            case 942241826: __parse__On_KillBossResult(pak, receiver); return true;
            case 866392392: __parse__On_NewBossNotify(pak, receiver); return true;
            case 611559764: __parse__On_BossOverNotify(pak, receiver); return true;
            case 20935718: __parse__On_CreateFriendBossResult(pak, receiver); return true;
            case 1032127608: __parse__On_CreateBossRevengeResult(pak, receiver); return true;
            case 1071717527: __parse__On_CreateGuildBossResult(pak, receiver); return true;
            case 2032402662: __parse__On_UpdateBossInfo(pak, receiver); return true;
            case 432633223: __parse__On_UpdatePlayerBossInfo(pak, receiver); return true;
            case 1078836472: __parse__On_UpdateBossEnergy(pak, receiver); return true;
            case 944619101: __parse__On_ResetGuildBossAttackCountResult(pak, receiver); return true;
            case 759874965: __parse__On_InspireGuildBossResult(pak, receiver); return true;
            case 923838354: __parse__On_RequestDayRewardOK(pak, receiver); return true;
            case 1587963596: __parse__On_GetAccumulateRewardAck(pak, receiver); return true;
            case 1280598113: __parse__On_GetDayeRewardAck(pak, receiver); return true;
            case 1506941095: __parse__On_dayRewardRandomItemOK(pak, receiver); return true;
            case 1800338347: __parse__On_SelectDayRewardNTF(pak, receiver); return true;
            case 1243493299: __parse__On_GetLevelupRewardAck(pak, receiver); return true;
            case 128790718: __parse__On_SendLevelupRewardList(pak, receiver); return true;
            case 1857944072: __parse__On_UpdateLevelReward(pak, receiver); return true;
            case 1809474202: __parse__On_SendCumulativeRewardList(pak, receiver); return true;
            case 1079704168: __parse__On_SendDailyRewardList(pak, receiver); return true;
            case 1095659764: __parse__On_GetSendHopeEveryDayAck(pak, receiver); return true;
            case 2115909878: __parse__On_SendmapCompletedAchievement(pak, receiver); return true;
            case 298629068: __parse__On_SendCompleteAchievement(pak, receiver); return true;
            case 1286995450: __parse__On_SendmapCriteriaProgress(pak, receiver); return true;
            case 984896135: __parse__On_UpdateCriteriaProgress(pak, receiver); return true;
            case 935064488: __parse__On_SendShopRareitemTrackInfo(pak, receiver); return true;
            case 15833886: __parse__On_BuyVIPResult(pak, receiver); return true;
            case 1522204102: __parse__On_BuyFreeVIPResult(pak, receiver); return true;
            case 1661439782: __parse__On_IsVIPNotify(pak, receiver); return true;
            // The pong id's parser reads no payload and calls the receiver straight away.
            case 1563254366: __parse__On_Pong(pak, receiver); return true;
            case 1178859669: __parse__On_ExtendResult(pak, receiver); return true;
            case 1059361476: __parse__On_SendExtendInfoList(pak, receiver); return true;
            case 1005590562: __parse__On_SendExtendInfo(pak, receiver); return true;
            // Leaderboard OK and Failed replies each have their own id, and both decode the
            // ELeaderboardType before anything else.
            case 875389664: __parse__On_RequestPvPLeaderboardOK(pak, receiver); return true;
            case 1421663549: __parse__On_RequestPvPLeaderboardFailed(pak, receiver); return true;
            case 1623163704: __parse__On_RequestEventLeaderboardOK(pak, receiver); return true;
            case 2054138133: __parse__On_RequestEventLeaderboardFailed(pak, receiver); return true;
            case 1268360740: __parse__On_UpdateCurrentEvent(pak, receiver); return true;
            case 1137783279: __parse__On_UpdateCurrentTournament(pak, receiver); return true;
            case 1258506728: __parse__On_RequestPveActivityLeaderboardOK(pak, receiver); return true;
            case 1746052805: __parse__On_RequestPveActivityLeaderboardFailed(pak, receiver); return true;
            case 873055951: __parse__On_RequestBossLeaderboardOK(pak, receiver); return true;
            case 1646749148: __parse__On_RequestBossLeaderboardFailed(pak, receiver); return true;
            case 1230136776: __parse__On_RequestBossGuildLeaderboardOK(pak, receiver); return true;
            case 1464580261: __parse__On_RequestBossGuildLeaderboardFailed(pak, receiver); return true;
            case 550702895: __parse__On_UpdateCurrentBossEvent(pak, receiver); return true;
            case 430739933: __parse__On_UpdateDayOnlineRewardInfo(pak, receiver); return true;
            case 971450783: __parse__On_GetDayOnlineRewardResult(pak, receiver); return true;
            case 284635037: __parse__On_SendMissionControlMap(pak, receiver); return true;
            case 391442192: __parse__On_UpdateMissionControl(pak, receiver); return true;
            case 51750251: __parse__On_SendPlayerMissionInfo(pak, receiver); return true;
            case 1493390795: __parse__On_UpdateMissionInfo(pak, receiver); return true;
            case 301619834: __parse__On_UpdateMissionLeftNum(pak, receiver); return true;
            case 23119979: __parse__On_AcceptMissionResult(pak, receiver); return true;
            case 7114932: __parse__On_CommitMissionResult(pak, receiver); return true;
            case 2026191009: __parse__On_CancelMissionResult(pak, receiver); return true;
            case 956680551: __parse__On_ProcessPlaynomicsResult(pak, receiver); return true;
            case 1751033394: __parse__On_SendPlayerPlaynomicsData(pak, receiver); return true;
            case 108194441: __parse__On_GetLeaderboardDetailInfoResult(pak, receiver); return true;
            case 637674265: __parse__On_changeGachaAck(pak, receiver); return true;
            case 2041530889: __parse__On_UpdateGachaInfo(pak, receiver); return true;
            case 2130316520: __parse__On_UpdateBoxGachaInfo(pak, receiver); return true;
            case 1798726901: __parse__On_UpdateBossRandNum(pak, receiver); return true;
            case 967135424: __parse__On_LevelupEquipResult(pak, receiver); return true;
            case 1572842361: __parse__On_LevelupAllEquipResult(pak, receiver); return true;
            case 1492027994: __parse__On_EvolveEquipResult(pak, receiver); return true;
            case 1438442699: __parse__On_splitComposeAck(pak, receiver); return true;
            case 1455020289: __parse__On_GetPveMapCountInfoResult(pak, receiver); return true;
            case 840684190: __parse__On_ResetPveMapCountResult(pak, receiver); return true;
            // The lost, VIP and PvP shop ids that follow decode different field sequences, so each
            // id must stay paired with its own parser.
            case 1312253996: __parse__On_RequestLostShopResult(pak, receiver); return true;
            case 1059314358: __parse__On_BuyLostShopItemResult(pak, receiver); return true;
            case 1682636737: __parse__On_UnlockLostShopResult(pak, receiver); return true;
            case 88895636: __parse__On_RefreshLostShopResult(pak, receiver); return true;
            case 2034822939: __parse__On_updateHonor(pak, receiver); return true;
            case 475919887: __parse__On_RequestVIPShopResult(pak, receiver); return true;
            case 1815751999: __parse__On_BuyVIPShopItemResult(pak, receiver); return true;
            case 1757401622: __parse__On_UnlockVIPShopResult(pak, receiver); return true;
            case 1253445511: __parse__On_RefreshVIPShopResult(pak, receiver); return true;
            case 1811473047: __parse__On_UpdateTodayHot(pak, receiver); return true;
            case 1549270568: __parse__On_RequestPvpShopResult(pak, receiver); return true;
            case 182289192: __parse__On_BuyPvpShopItemResult(pak, receiver); return true;
            case 683268655: __parse__On_UnlockPvpShopResult(pak, receiver); return true;
            case 179312544: __parse__On_RefreshPvpShopResult(pak, receiver); return true;
            case 333025614: __parse__On_BossShopResult(pak, receiver); return true;
            case 1439616912: __parse__On_taskCompleteNTF(pak, receiver); return true;
            case 643076113: __parse__On_MissionCompleteNTF(pak, receiver); return true;
            case 396665: __parse__On_MissionListAck(pak, receiver); return true;
            case 1360237645: __parse__On_MissionFailedNTF(pak, receiver); return true;
            case 756656742: __parse__On_CommitMissionAck(pak, receiver); return true;
            case 1251226700: __parse__On_UpdateDailyMissionInfo(pak, receiver); return true;
            case 1234458225: __parse__On_RequestAutoEquipResult(pak, receiver); return true;
            case 421408293: __parse__On_UpdateMapInfoData(pak, receiver); return true;
            case 56970154: __parse__On_UpdateMapSwithData(pak, receiver); return true;
            case 1477967632: __parse__On_UpdateMapStarRewardData(pak, receiver); return true;
            case 1115867317: __parse__On_UpdateMapOpenInfo(pak, receiver); return true;
            case 637280105: __parse__On_UpdateMapLevelInfo(pak, receiver); return true;
            case 404091333: __parse__On_UninstallEquipResult(pak, receiver); return true;
            case 2145282482: __parse__On_GetMapStarRewardResult(pak, receiver); return true;
            case 1693441063: __parse__On_splitComposeCardAck(pak, receiver); return true;
            case 30432458: __parse__On_CardDeComposeSplitAck(pak, receiver); return true;
            case 1560228100: __parse__On_UpdateLeftTimes(pak, receiver); return true;
            case 1759962126: __parse__On_SendLeftTimeMap(pak, receiver); return true;
            // The guild block begins here; its OK/Failed pairs, notifications and updates each
            // have a separate id.
            case 1426274652: __parse__On_PostGuildId(pak, receiver); return true;
            case 1315424: __parse__On_GuildRefreshResults(pak, receiver); return true;
            case 1373141615: __parse__On_GuildDataResults(pak, receiver); return true;
            case 1597800503: __parse__On_GuildApplicantListResults(pak, receiver); return true;
            case 379849757: __parse__On_GuildSearchSucceed(pak, receiver); return true;
            case 841904090: __parse__On_GuildSearchFailed(pak, receiver); return true;
            case 1787937517: __parse__On_GuildCreateSucceed(pak, receiver); return true;
            case 1934591178: __parse__On_GuildCreateFailed(pak, receiver); return true;
            case 514731659: __parse__On_GuildJoinSucceed(pak, receiver); return true;
            case 793754708: __parse__On_GuildJoinFailed(pak, receiver); return true;
            case 2135864186: __parse__On_GuildSetJobSucceed(pak, receiver); return true;
            case 1560207993: __parse__On_GuildSetJobFailed(pak, receiver); return true;
            case 995869147: __parse__On_GuildFireSucceed(pak, receiver); return true;
            case 567925444: __parse__On_GuildFireFailed(pak, receiver); return true;
            case 1534422779: __parse__On_GuildExitSucceed(pak, receiver); return true;
            case 703180580: __parse__On_GuildExitFailed(pak, receiver); return true;
            case 762789682: __parse__On_GuildJoinPassSucceed(pak, receiver); return true;
            case 1008757345: __parse__On_GuildJoinPassFailed(pak, receiver); return true;
            case 1919099908: __parse__On_GuildJoinRejectSucceed(pak, receiver); return true;
            case 1820841383: __parse__On_GuildJoinRejectFailed(pak, receiver); return true;
            case 466444517: __parse__On_GuildMemberUpdate_Lv(pak, receiver); return true;
            case 320623772: __parse__On_GuildMemberUpdate_Dedicate(pak, receiver); return true;
            case 974654442: __parse__On_GuildMemberUpdate_Job(pak, receiver); return true;
            case 1946274035: __parse__On_GuildNewMemberCame(pak, receiver); return true;
            case 114557200: __parse__On_GuildMemberLeave(pak, receiver); return true;
            case 807107037: __parse__On_GuildMemberFire(pak, receiver); return true;
            case 183799889: __parse__On_GuildNewApplicantCame(pak, receiver); return true;
            case 1833024834: __parse__On_GuildApplicantInvalid(pak, receiver); return true;
            case 64195615: __parse__On_GuildJoinPassed(pak, receiver); return true;
            case 1102636045: __parse__On_GuildSetJoinMinLevelSucceed(pak, receiver); return true;
            case 1945752874: __parse__On_GuildSetJoinMinLevelFailed(pak, receiver); return true;
            case 384018075: __parse__On_GuildSetDescriptionSucceed(pak, receiver); return true;
            case 2136983300: __parse__On_GuildSetDescriptionFailed(pak, receiver); return true;
            case 1589965747: __parse__On_GuildJoinMinLevel_Update(pak, receiver); return true;
            case 1778714417: __parse__On_GuildDescription_Update(pak, receiver); return true;
            case 1672607456: __parse__On_GuildDynamicResults(pak, receiver); return true;
            case 1817559902: __parse__On_GuildDonateSucceed(pak, receiver); return true;
            case 1344669125: __parse__On_GuildDonateFailed(pak, receiver); return true;
            case 1797842178: __parse__On_GuildTerminateSucceed(pak, receiver); return true;
            case 737977425: __parse__On_GuildTerminateFailed(pak, receiver); return true;
            case 2136442237: __parse__On_GuildTerminateNotify(pak, receiver); return true;
            case 578682832: __parse__On_GuildLevelUpSucceed(pak, receiver); return true;
            case 761456875: __parse__On_GuildLevelUpFailed(pak, receiver); return true;
            case 12438039: __parse__On_GuildLevelUpNotify(pak, receiver); return true;
            case 247245622: __parse__On_GuildMemberBehaviorNotify(pak, receiver); return true;
            case 1892569461: __parse__On_GuildLeaderTransfeSucceed(pak, receiver); return true;
            case 1361634722: __parse__On_GuildLeaderTransfeFailed(pak, receiver); return true;
            case 612615886: __parse__On_GuildLeaderTransfeNotify(pak, receiver); return true;
            case 509406879: __parse__On_GuildGetPveProgressSucceed(pak, receiver); return true;
            case 433067952: __parse__On_GuildGetPveProgressFailed(pak, receiver); return true;
            case 424544752: __parse__On_GuildStartPveSucceed(pak, receiver); return true;
            case 2120899659: __parse__On_GuildStartPveFailed(pak, receiver); return true;
            case 2008107968: __parse__On_GuildWinPve(pak, receiver); return true;
            case 324409933: __parse__On_GuildResetPveSucceed(pak, receiver); return true;
            case 300511722: __parse__On_GuildResetPveFailed(pak, receiver); return true;
            case 695785668: __parse__On_GuildPveCompleteNotify(pak, receiver); return true;
            case 1670837342: __parse__On_GuildPveResetNotify(pak, receiver); return true;
            case 232238723: __parse__On_GuildGetAuctionItemListSucceed(pak, receiver); return true;
            case 906349308: __parse__On_GuildGetAuctionItemListFailed(pak, receiver); return true;
            case 2023265467: __parse__On_GuildAuctionPriceSucceed(pak, receiver); return true;
            case 575768164: __parse__On_GuildAuctionPriceFailed(pak, receiver); return true;
            case 1202145862: __parse__On_GuildLivenessUpdateNotify(pak, receiver); return true;
            case 1722853115: __parse__On_GuildAuctionItemNewPriceNotify(pak, receiver); return true;
            case 1854063875: __parse__On_GuildRemoveApplicantInfo(pak, receiver); return true;
            case 826500394: __parse__On_GuildPveRankings_succeed(pak, receiver); return true;
            case 2025609993: __parse__On_GuildPveRankings_failed(pak, receiver); return true;
            case 1096800445: __parse__On_GuildPveMapDataUpdate(pak, receiver); return true;
            case 1542317548: __parse__On_GuildPveOverPrize(pak, receiver); return true;
            case 127079787: __parse__On_GuildAuctionGetItemCount_succeed(pak, receiver); return true;
            case 1528480756: __parse__On_GuildAuctionGetItemCount_failed(pak, receiver); return true;
            case 811382231: __parse__On_GuildDailyStatus_rsponse(pak, receiver); return true;
            case 684177138: __parse__On_Guild_UnlockBoxResult(pak, receiver); return true;
            case 18203721: __parse__On_GuildDailyLiveness_update(pak, receiver); return true;
            case 1855031588: __parse__On_Guild_SendMailToAll_succeed(pak, receiver); return true;
            case 2082640391: __parse__On_Guild_SendMailToAll_failed(pak, receiver); return true;
            case 545749589: __parse__On_GuildDailyLiveness_Notify(pak, receiver); return true;
            case 1942820089: __parse__On_Guild_BuyPveFightCount_succeed(pak, receiver); return true;
            case 312865998: __parse__On_Guild_BuyPveFightCount_failed(pak, receiver); return true;
            case 1815122880: __parse__On_Guild_DedicateUpdate(pak, receiver); return true;
            case 130749878: __parse__On_Guild_LivenessUpdate(pak, receiver); return true;
            case 1383934428: __parse__On_GuildLevelUpdate(pak, receiver); return true;
            case 16824365: __parse__On_GuildExpUpdate(pak, receiver); return true;
            case 226677019: __parse__On_RequestFirstChargeRewardBagResult(pak, receiver); return true;
            case 2146457186: __parse__On_GetFirstChargeRewardBagResult(pak, receiver); return true;
            case 318226521: __parse__On_UpdateFirstCharge(pak, receiver); return true;
            case 263228571: __parse__On_AutoLevelUpEquipResult(pak, receiver); return true;
            case 1756190339: __parse__On_ResetExpeditionResult(pak, receiver); return true;
            case 1628452680: __parse__On_AcceptExpeditionResult(pak, receiver); return true;
            case 542176808: __parse__On_SubmitExpeditionResult(pak, receiver); return true;
            case 1204577786: __parse__On_CancelExpeditionResult(pak, receiver); return true;
            case 1870688457: __parse__On_GetExpeditionRewardResult(pak, receiver); return true;
            case 1697864169: __parse__On_UpdateExpeditionStarReward(pak, receiver); return true;
            case 1184165317: __parse__On_SendExpeditionData(pak, receiver); return true;
            case 578070918: __parse__On_UpdateExpeditionData(pak, receiver); return true;
            case 614040253: __parse__On_UpdateExpeditionTask(pak, receiver); return true;
            case 1837888948: __parse__On_UpdateExpeditionStarNum(pak, receiver); return true;
            case 694679389: __parse__On_GetGuildExpeditionResult(pak, receiver); return true;
            case 1275514183: __parse__On_CreateGuildExpeditionResult(pak, receiver); return true;
            case 260586941: __parse__On_JoinGuildExpeditionResult(pak, receiver); return true;
            case 80040373: __parse__On_DoubleGuildExpeditionRewardResult(pak, receiver); return true;
            case 1452975296: __parse__On_GetGuildExpeditionRewardResult(pak, receiver); return true;
            case 1187496375: __parse__On_BuyGuildExpeditionNumResult(pak, receiver); return true;
            case 627371177: __parse__On_UpdateGuildExpedition(pak, receiver); return true;
            case 2122231700: __parse__On_UpdatePlayerGuildExpedition(pak, receiver); return true;
            case 2059246: __parse__On_QuickGuildExpeditionResult(pak, receiver); return true;
            case 1246800497: __parse__On_releaseMineExploreProtectResult(pak, receiver); return true;
            case 629105149: __parse__On_exploreMineResult(pak, receiver); return true;
            case 177260643: __parse__On_getMineResourcesResutl(pak, receiver); return true;
            case 852061490: __parse__On_abortMineResult(pak, receiver); return true;
            case 2121203006: __parse__On_acceptInviteForMineHoleResult(pak, receiver); return true;
            case 460708997: __parse__On_inviteSharingMineHoleResult(pak, receiver); return true;
            case 1780851063: __parse__On_sendServerMineHoleListResult(pak, receiver); return true;
            case 320657138: __parse__On_EquipAssitantCardResult(pak, receiver); return true;
            case 82971798: __parse__On_updateMineLife(pak, receiver); return true;
            case 787678254: __parse__On_updateMineHoleSimpleInfo(pak, receiver); return true;
            case 1723479017: __parse__On_updateMineHoleManageInfo(pak, receiver); return true;
            case 1273013090: __parse__On_sendMyMineHoleInviteInfoList(pak, receiver); return true;
            case 901232471: __parse__On_sendMyAssistantMineInfoList(pak, receiver); return true;
            case 1816253304: __parse__On_updateMyAssistantMineInfo(pak, receiver); return true;
            case 818980601: __parse__On_updateMineInviteInfo(pak, receiver); return true;
            case 1200485792: __parse__On_RecvNewMineInvite(pak, receiver); return true;
            case 224543048: __parse__On_requestMineInviterdetailsAck(pak, receiver); return true;
            case 1869646955: __parse__On_requestMineHoleStatusResult(pak, receiver); return true;
            case 1304090507: __parse__On_selectPushNumAck(pak, receiver); return true;
            case 381362070: __parse__On_UpdatePushNotificationNum(pak, receiver); return true;
            case 1136503069: __parse__On_ExchangeExpCardResult(pak, receiver); return true;
            case 893672281: __parse__On_GetMaxHopeBuyNumResult(pak, receiver); return true;
            case 712326192: __parse__On_UpdateActivityRecData(pak, receiver); return true;
            case 1687472046: __parse__On_ArenaPvpShop_request_succeed(pak, receiver); return true;
            case 1015815989: __parse__On_ArenaPvpShop_request_failed(pak, receiver); return true;
            case 341465686: __parse__On_ArenaPvpShop_refresh_succeed(pak, receiver); return true;
            case 480964973: __parse__On_ArenaPvpShop_refresh_failed(pak, receiver); return true;
            case 720963813: __parse__On_ArenaPvpShop_buy_succeed(pak, receiver); return true;
            case 565826930: __parse__On_ArenaPvpShop_buy_failed(pak, receiver); return true;
            case 371383813: __parse__On_EventShop_request_succeed(pak, receiver); return true;
            case 1907384786: __parse__On_EventShop_request_failed(pak, receiver); return true;
            case 26695948: __parse__On_EventShop_buy_succeed(pak, receiver); return true;
            case 347418111: __parse__On_EventShop_buy_failed(pak, receiver); return true;
            case 178108182: __parse__On_UpdateMapActivityData(pak, receiver); return true;
            // The Fight5 block: request successes and failures are separate ids, and several
            // successes share the same field layouts.
            case 928419081: __parse__On_Fight5_FightCount_Notify(pak, receiver); return true;
            case 398397009: __parse__On_Fight5_Data_request_succeed(pak, receiver); return true;
            case 251897494: __parse__On_Fight5_Data_request_failed(pak, receiver); return true;
            case 606853576: __parse__On_Fight5_SelectBaseScore_request_succeed(pak, receiver); return true;
            case 1941968275: __parse__On_Fight5_SelectBaseScore_request_failed(pak, receiver); return true;
            case 1750374005: __parse__On_Fight5_OpenCard_request_succeed(pak, receiver); return true;
            case 901545122: __parse__On_Fight5_OpenCard_request_failed(pak, receiver); return true;
            case 745962201: __parse__On_Fight5_StartFight_request_succeed(pak, receiver); return true;
            case 992235886: __parse__On_Fight5_StartFight_request_failed(pak, receiver); return true;
            case 1981004734: __parse__On_Fight5_ClearFight_request_succeed(pak, receiver); return true;
            case 263978469: __parse__On_Fight5_ClearFight_request_failed(pak, receiver); return true;
            case 924578160: __parse__On_Fight5_BuyFightCount_request_succeed(pak, receiver); return true;
            case 1485389515: __parse__On_Fight5_BuyFightCount_request_failed(pak, receiver); return true;
            case 823865528: __parse__On_Fight5_UseHopeExchangeAttackCount_request_succeed(pak, receiver); return true;
            case 1878052835: __parse__On_Fight5_UseHopeExchangeAttackCount_request_failed(pak, receiver); return true;
            case 1545551467: __parse__On_Fight5_GetTodayRankings_request_succeed(pak, receiver); return true;
            case 1260627700: __parse__On_Fight5_GetTodayRankings_request_failed(pak, receiver); return true;
            case 541129416: __parse__On_Fight5_GetWorldRankings_request_succeed(pak, receiver); return true;
            case 56270995: __parse__On_Fight5_GetWorldRankings_request_failed(pak, receiver); return true;
            case 671987007: __parse__On_Fight5_RefreshRankings_request_succeed(pak, receiver); return true;
            case 335950992: __parse__On_Fight5_RefreshRankings_request_failed(pak, receiver); return true;
            case 2007339736: __parse__On_Fight5_FightWin(pak, receiver); return true;
            case 943875081: __parse__On_Fight5_FightLose(pak, receiver); return true;
            case 1135401133: __parse__On_Fight5_Time(pak, receiver); return true;
            case 263868632: __parse__On_Fight5_Money_Update(pak, receiver); return true;
            case 2047094138: __parse__On_requestPVEActivityResult(pak, receiver); return true;
            case 1849732716: __parse__On_UpdatePveActivityDoubleEndtime(pak, receiver); return true;
            case 895580765: __parse__On_UpdatePveActivityPoint(pak, receiver); return true;
            case 2066526342: __parse__On_requestMyPveActivityRankResult(pak, receiver); return true;
            case 360684477: __parse__On_BuySweepTicketResult(pak, receiver); return true;
            case 850654584: __parse__On_NotifySellSoul(pak, receiver); return true;
            case 1713702832: __parse__On_SellSoulResult(pak, receiver); return true;
            // The online-war ids mostly lead to parsers with no payload, so the id is the whole
            // message content these parsers read.
            case 1627397277: __parse__On_OnlineWar_StartWar_succeed(pak, receiver); return true;
            case 1621898586: __parse__On_OnlineWar_StartWar_failed(pak, receiver); return true;
            case 2087715499: __parse__On_OnlineWar_StartWar_WaitOpponent(pak, receiver); return true;
            case 887710524: __parse__On_OnlineWar_CancelStartWarWait_succeed(pak, receiver); return true;
            case 225154384: __parse__On_OnlineWar_WarOver(pak, receiver); return true;
            case 990300781: __parse__On_EquipSplitResult(pak, receiver); return true;
            case 1168707593: __parse__On_EquipComposeResult(pak, receiver); return true;
            case 788236828: __parse__On_furnanceLevelUpResult(pak, receiver); return true;
            case 108643209: __parse__On_subtractFurnanceLevelupTimeResult(pak, receiver); return true;
            case 1102162142: __parse__On_subtractEquipComposeTimeResult(pak, receiver); return true;
            case 395581158: __parse__On_furnanceLevelUpSuccNotify(pak, receiver); return true;
            case 407989043: __parse__On_furnanceEquipSuccNotify(pak, receiver); return true;
            case 1750592124: __parse__On_requestFurnanceStaticDataResult(pak, receiver); return true;
            case 886331560: __parse__On_requestMyFurnanceEquipListResult(pak, receiver); return true;
            case 661677186: __parse__On_requestMemberFurnanceEquipListResult(pak, receiver); return true;
            case 246471363: __parse__On_getFurnanceEquipResult(pak, receiver); return true;
            case 1691726578: __parse__On_getFurnanceRelateInfoResult(pak, receiver); return true;
            case 241258416: __parse__On_GetSevenDaysRewardResult(pak, receiver); return true;
            case 1715067011: __parse__On_UpdateSevenDaysData(pak, receiver); return true;
            case 250665051: __parse__On_UpdateBossRewardIndex(pak, receiver); return true;
            case 158080043: __parse__On_GetActivityRewardResult(pak, receiver); return true;
            case 473410162: __parse__On_GetActivityDataResult(pak, receiver); return true;
            case 627778019: __parse__On_GetFunctionMonthCardDataResult(pak, receiver); return true;
            case 1417536036: __parse__On_GetFunctionMonthCardRewardResult(pak, receiver); return true;
            case 766124997: __parse__On_UpgradeCardStarResult(pak, receiver); return true;
            case 1570574181: __parse__On_UpgradeEquipStarResult(pak, receiver); return true;
            case 219202680: __parse__On_SetPortraitResult(pak, receiver); return true;
        }
        // Reached only when no case matched. No parser or callback runs, so the caller must decide
        // what to do with an unknown id and the rest of its packet.
        return false;
    }

}
