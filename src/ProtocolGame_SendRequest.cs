/// <summary>
/// Builds the client's outgoing request packets, with one static factory per request type and every
/// one framed the same way. BeginPacket writes a zero length placeholder, a zero short header and
/// the request's message ID. The factory then appends its arguments in parameter order, using
/// Packet's primitive writers or the static Write methods of the enum, struct and vector types.
/// EndPacket finally patches the placeholder at offset 0 with the used size minus 6. No state is
/// shared between calls: every factory allocates a fresh Packet through BeginPacket and returns it,
/// and the only required order is Begin, payload writes, then End.
/// </summary>
public class ProtocolGame_SendRequest
{
    /// <summary>
    /// Starts every request as a new Packet that opens with a length field and a header, both
    /// written as zero, followed by the message ID passed in. The caller appends its payload and
    /// must then pass the packet to EndPacket; otherwise the length field keeps its placeholder
    /// value of 0.
    /// </summary>
    private static Packet BeginPacket(int messageId)
    {
        Packet packet = new Packet();
        // This is a placeholder that EndPacket overwrites once the payload size is known. It is
        // written first so that it sits at offset 0, which is the position EndPacket patches.
        int length = 0;
        // The header is always 0 for every request built in this class; no factory supplies
        // another value.
        short header = 0;
        packet.WriteInt(length);
        packet.WriteShort(header);
        // The message ID comes after the length and header, so it is counted in the length
        // EndPacket stores, while those two leading fields are not.
        packet.WriteInt(messageId);
        return packet;
    }

    /// <summary>
    /// Closes a packet started by BeginPacket by storing its size in the length placeholder, then
    /// returns the same instance so each factory can return the call's result directly. Offset 0 is
    /// patched whatever it holds, so this only makes sense for packets that BeginPacket started.
    /// </summary>
    private static Packet EndPacket(Packet packet)
    {
        // Subtracts the six bytes taken by the int length and short header at the front, so the
        // stored value counts the message ID plus the payload. For example, with four-byte ints,
        // Ping writes only its message ID, so a used size of 10 gives a length of 4.
        int length = packet.get_used_size() - 6;
        // The second argument, 0, targets the placeholder that BeginPacket wrote first. This must
        // run after the last payload write, because anything written later would not be counted in
        // the stored length.
        packet.Patch(length, 0);
        return packet;
    }

    /// <summary>
    /// The payload is the account string followed by usertype as an int. Every factory here has the
    /// same shape, and the order of the Write calls fixes the byte layout, so changing that order
    /// changes what the receiver gets in each field.
    /// </summary>
    public static Packet RequestToken(string account, int usertype)
    {
        Packet packet = BeginPacket(1790795016);
        packet.WriteString(account);
        packet.WriteInt(usertype);
        return EndPacket(packet);
    }

    /// <summary>
    /// Five fields go out in parameter order: account, usertype, token, client type, and the
    /// reconnect flag written as a bool. It starts with the same account and usertype pair as
    /// RequestToken and inserts the token string between usertype and client type.
    /// </summary>
    public static Packet UserLogin(string account, int usertype, string token, int clientType, bool isReconnect)
    {
        Packet packet = BeginPacket(216072932);
        packet.WriteString(account);
        packet.WriteInt(usertype);
        packet.WriteString(token);
        packet.WriteInt(clientType);
        packet.WriteBool(isReconnect);
        return EndPacket(packet);
    }

    public static Packet UserLogout()
    {
        // There is no payload, so Begin is passed straight to End and the stored length covers
        // only the message ID. Every other argument-free factory below uses this same one-line
        // form.
        return EndPacket(BeginPacket(388370667));
    }

    public static Packet UserCreateAccount(string nickname)
    {
        // The nickname is the only field. Its encoding, including any length prefix, is decided by
        // Packet.WriteString rather than here.
        Packet packet = BeginPacket(243043076);
        packet.WriteString(nickname);
        return EndPacket(packet);
    }

    public static Packet UserNeedRecoverFight(bool flag)
    {
        // A single bool is the whole payload.
        Packet packet = BeginPacket(1451423879);
        packet.WriteBool(flag);
        return EndPacket(packet);
    }

    public static Packet RenameNickname(string nickname)
    {
        Packet packet = BeginPacket(2069459166);
        packet.WriteString(nickname);
        return EndPacket(packet);
    }

    public static Packet InviteFriendCode(string friendcode)
    {
        Packet packet = BeginPacket(338688886);
        packet.WriteString(friendcode);
        return EndPacket(packet);
    }

    public static Packet SetPlayerTutorial(uint tutorial)
    {
        Packet packet = BeginPacket(713506595);
        // The tutorial value goes out as an unsigned int, while UpdateStatTutorial sends its ID as
        // a signed int.
        packet.WriteUint(tutorial);
        return EndPacket(packet);
    }

    public static Packet CreateMissionGame(int mapID, SMemberCard memberCardInfo, vectorPvPAttackCard cardList)
    {
        // The map ID int comes first, then the member card block from SMemberCard.Write, then the
        // attack card list. Each composite writer appends to the same packet, so the card list
        // starts directly after whatever SMemberCard.Write emits.
        Packet packet = BeginPacket(212467816);
        packet.WriteInt(mapID);
        SMemberCard.Write(packet, memberCardInfo);
        vectorPvPAttackCard.Write(packet, cardList);
        return EndPacket(packet);
    }

    public static Packet LeaveGame()
    {
        return EndPacket(BeginPacket(1886710663));
    }

    public static Packet SweepMapReq(int mapID)
    {
        // SweepMapReq and SupperSweepMapReq have identical payloads, a single map ID int, and are
        // told apart only by their message IDs.
        Packet packet = BeginPacket(1649671528);
        packet.WriteInt(mapID);
        return EndPacket(packet);
    }

    public static Packet SupperSweepMapReq(int mapID)
    {
        Packet packet = BeginPacket(509942317);
        packet.WriteInt(mapID);
        return EndPacket(packet);
    }

    public static Packet CreateSmallGame(ESmallGameType gametype, int ticketID, int region)
    {
        // The game type is encoded by ESmallGameType.Write rather than a primitive, so its width
        // is whatever that writer emits. The ticket ID and region follow it as ints.
        Packet packet = BeginPacket(475444387);
        ESmallGameType.Write(packet, gametype);
        packet.WriteInt(ticketID);
        packet.WriteInt(region);
        return EndPacket(packet);
    }

    public static Packet StartSmallGame()
    {
        return EndPacket(BeginPacket(1484197625));
    }

    public static Packet QuitSmallGame(vectorInt CardIndexList)
    {
        Packet packet = BeginPacket(576661828);
        // The whole payload is the index list as written by vectorInt.Write, so an empty list
        // still produces whatever that writer emits for zero entries.
        vectorInt.Write(packet, CardIndexList);
        return EndPacket(packet);
    }

    public static Packet CreatePvPGame()
    {
        return EndPacket(BeginPacket(1352717898));
    }

    public static Packet StartPvPGame(string account)
    {
        // Only the opponent account string is sent. StartMineHolePvPGame has the same
        // single-string layout under a different message ID.
        Packet packet = BeginPacket(2103100784);
        packet.WriteString(account);
        return EndPacket(packet);
    }

    public static Packet QuitPvPGame()
    {
        return EndPacket(BeginPacket(1379002659));
    }

    public static Packet RequestPvPOpponent()
    {
        return EndPacket(BeginPacket(1475557618));
    }

    public static Packet SetPvPAttackCard(bool isMine, vectorPvPAttackCard cardList, vectorSPvPFriendCard friendcardList)
    {
        // The isMine bool comes first, then the attack card list, then the friend card list, each
        // through its own vector writer.
        Packet packet = BeginPacket(1975379366);
        packet.WriteBool(isMine);
        vectorPvPAttackCard.Write(packet, cardList);
        vectorSPvPFriendCard.Write(packet, friendcardList);
        return EndPacket(packet);
    }

    public static Packet SkipPvPCooldownRequest()
    {
        return EndPacket(BeginPacket(157257507));
    }

    public static Packet GetPvpRankRward()
    {
        return EndPacket(BeginPacket(1157880488));
    }

    public static Packet RequestPvPRank()
    {
        return EndPacket(BeginPacket(22270525));
    }

    public static Packet RequestEventRank()
    {
        return EndPacket(BeginPacket(119213061));
    }

    public static Packet RequestBossRank(long bossDBID)
    {
        Packet packet = BeginPacket(1506193730);
        // The boss database ID is written as a long, the same width used for every other DB or
        // report ID in this class.
        packet.WriteLong(bossDBID);
        return EndPacket(packet);
    }

    public static Packet RevengePvPOpponent(long defencereportID)
    {
        Packet packet = BeginPacket(1099907683);
        packet.WriteLong(defencereportID);
        return EndPacket(packet);
    }

    public static Packet CreateIslandGame()
    {
        return EndPacket(BeginPacket(514690525));
    }

    public static Packet StartIslandGame()
    {
        return EndPacket(BeginPacket(1664862175));
    }

    public static Packet QuitIslandGame()
    {
        return EndPacket(BeginPacket(889273408));
    }

    public static Packet SetIslandAttackCard(vectorPvPAttackCard cardList, SMemberCard memberCardInfo)
    {
        // Uses the same two composite fields as CreateMissionGame but in the opposite order, card
        // list before member card, and it has no map ID in front.
        Packet packet = BeginPacket(898915429);
        vectorPvPAttackCard.Write(packet, cardList);
        SMemberCard.Write(packet, memberCardInfo);
        return EndPacket(packet);
    }

    public static Packet ResetLostIsland()
    {
        return EndPacket(BeginPacket(1404073554));
    }

    public static Packet RequestMapStarInfo()
    {
        return EndPacket(BeginPacket(140129675));
    }

    public static Packet GetIslandRewardReq()
    {
        return EndPacket(BeginPacket(607799474));
    }

    public static Packet ReviveIslandCardReq(int slotID)
    {
        Packet packet = BeginPacket(972599266);
        // The slot ID is an int here, unlike the uint slots used by the bag factories.
        packet.WriteInt(slotID);
        return EndPacket(packet);
    }

    public static Packet RequestBagInfo()
    {
        return EndPacket(BeginPacket(272573989));
    }

    public static Packet BuyItem(SBuyItemInfo info)
    {
        Packet packet = BeginPacket(1490811199);
        // The purchase description is written entirely by SBuyItemInfo.Write; BuyCardBagForFree
        // uses the same layout under another message ID.
        SBuyItemInfo.Write(packet, info);
        return EndPacket(packet);
    }

    public static Packet BuyCardBag(SBuyItemInfo info, int isGacha10)
    {
        Packet packet = BeginPacket(227777932);
        SBuyItemInfo.Write(packet, info);
        // isGacha10 is sent as an int, not a bool, so it takes a full int after the SBuyItemInfo
        // block.
        packet.WriteInt(isGacha10);
        return EndPacket(packet);
    }

    public static Packet BuyCardBagForFree(SBuyItemInfo info)
    {
        Packet packet = BeginPacket(1502252993);
        SBuyItemInfo.Write(packet, info);
        return EndPacket(packet);
    }

    public static Packet BuyCardBagForGuidBox(int index)
    {
        Packet packet = BeginPacket(1764336205);
        packet.WriteInt(index);
        return EndPacket(packet);
    }

    public static Packet requestShopBoxData()
    {
        return EndPacket(BeginPacket(1248622242));
    }

    public static Packet getShopBoxItem(int boxIndex, int num)
    {
        Packet packet = BeginPacket(290521544);
        // Two ints, box index and then count.
        packet.WriteInt(boxIndex);
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    public static Packet SaleItem(byte bagID, vectorInt slotVec)
    {
        Packet packet = BeginPacket(1751587804);
        // The bag ID goes out as a single byte and the slots as a vectorInt list. DelItem, by
        // comparison, sends a single slot as a uint.
        packet.WriteByte(bagID);
        vectorInt.Write(packet, slotVec);
        return EndPacket(packet);
    }

    public static Packet DelItem(byte bagID, uint slot)
    {
        Packet packet = BeginPacket(634009508);
        packet.WriteByte(bagID);
        packet.WriteUint(slot);
        return EndPacket(packet);
    }

    public static Packet SwapItem(byte srcbagID, uint srcslot, byte dstbagID, uint dstslot)
    {
        // Source bag and slot, then destination bag and slot, with each pair written as a byte
        // followed by a uint.
        Packet packet = BeginPacket(1646794764);
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        packet.WriteByte(dstbagID);
        packet.WriteUint(dstslot);
        return EndPacket(packet);
    }

    public static Packet UnEquipCardArray(byte cardArrayID, uint srcslot)
    {
        Packet packet = BeginPacket(1986699044);
        // The card array ID shares the byte-then-uint shape used for bag and slot pairs.
        packet.WriteByte(cardArrayID);
        packet.WriteUint(srcslot);
        return EndPacket(packet);
    }

    public static Packet linktoCardArray(uint srcbagID, vectorInt srcslotVec, byte dstbagID, vectorInt dstslotVec, long mineID)
    {
        // The two bag IDs differ in width: srcbagID is written as a uint and dstbagID as a byte.
        // Each bag ID is followed by its slot list, and the long mineID closes the payload.
        Packet packet = BeginPacket(1948536690);
        packet.WriteUint(srcbagID);
        vectorInt.Write(packet, srcslotVec);
        packet.WriteByte(dstbagID);
        vectorInt.Write(packet, dstslotVec);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet selectDefCardArray(int num)
    {
        Packet packet = BeginPacket(1253617646);
        // A single int selects the array; selectMaxPowerCardArray below sends no argument at all.
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    public static Packet selectMaxPowerCardArray()
    {
        return EndPacket(BeginPacket(236787670));
    }

    public static Packet LevelUpCard(byte srcbagID, uint srcslot, VectorItemSlotCount dstslotsVec)
    {
        Packet packet = BeginPacket(1647581017);
        // The source card is given as a byte bag and a uint slot, and the material slots and
        // counts follow through VectorItemSlotCount.Write.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        VectorItemSlotCount.Write(packet, dstslotsVec);
        return EndPacket(packet);
    }

    public static Packet selectCaptainCard(int cardArryNum, int num)
    {
        Packet packet = BeginPacket(2138906006);
        // The array number is written before the index within it.
        packet.WriteInt(cardArryNum);
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    public static Packet ExchangeSuperRareCard(vectorInt cardSlots)
    {
        Packet packet = BeginPacket(474983780);
        vectorInt.Write(packet, cardSlots);
        return EndPacket(packet);
    }

    public static Packet LevelUpSkill(byte srcbagID, uint srcslot, int skillID, int num)
    {
        Packet packet = BeginPacket(1524107484);
        // The byte bag, uint slot, skill ID and level count are written in that order.
        // AutoLevelUpSkill uses the same layout without the trailing count.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        packet.WriteInt(skillID);
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    public static Packet UseDevilFruit(vectorSDevilFruitInfos devilFruitlist, byte dstbagID, uint dstslot)
    {
        Packet packet = BeginPacket(435033365);
        // Unlike most factories here, the list comes first and the destination byte bag and uint
        // slot follow it.
        vectorSDevilFruitInfos.Write(packet, devilFruitlist);
        packet.WriteByte(dstbagID);
        packet.WriteUint(dstslot);
        return EndPacket(packet);
    }

    public static Packet UseItem(byte bagID, uint slot)
    {
        Packet packet = BeginPacket(1812116768);
        packet.WriteByte(bagID);
        packet.WriteUint(slot);
        return EndPacket(packet);
    }

    public static Packet EvolveCard(uint cardSlot, uint splitSlot, vectorInt stoneSlotlist)
    {
        Packet packet = BeginPacket(571363527);
        // cardSlot and splitSlot are written as uints here, whereas UpgradeCardStarReq sends
        // fields with the same names as ints.
        packet.WriteUint(cardSlot);
        packet.WriteUint(splitSlot);
        vectorInt.Write(packet, stoneSlotlist);
        return EndPacket(packet);
    }

    public static Packet WakeCard(byte srcbagID, uint srcslot, vectorInt slotlist)
    {
        Packet packet = BeginPacket(1235684326);
        // Same layout as EvolveEquip without the trailing equipment slot: a byte bag, a uint slot
        // and a slot list.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        vectorInt.Write(packet, slotlist);
        return EndPacket(packet);
    }

    public static Packet GetCardSetReward(int ID)
    {
        Packet packet = BeginPacket(1151604977);
        // Each of these small requests carries one int, whose meaning is defined by the message
        // ID.
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet BuyPvpNum(int pvpNum)
    {
        Packet packet = BeginPacket(924987612);
        packet.WriteInt(pvpNum);
        return EndPacket(packet);
    }

    public static Packet BuyBossNum(int bossNum)
    {
        Packet packet = BeginPacket(766546705);
        packet.WriteInt(bossNum);
        return EndPacket(packet);
    }

    public static Packet BuyHopeReq()
    {
        return EndPacket(BeginPacket(861396146));
    }

    public static Packet BuyCoinReq()
    {
        return EndPacket(BeginPacket(841977777));
    }

    public static Packet BuyCoinSupperReq()
    {
        return EndPacket(BeginPacket(339988174));
    }

    public static Packet SpeedUpCardPvPCooldown(byte srcbagID, uint srcslot)
    {
        Packet packet = BeginPacket(1631355337);
        // This is the common byte bag plus uint slot pair identifying one card.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        return EndPacket(packet);
    }

    public static Packet SetBossRewardIndex(int rewardIdx)
    {
        Packet packet = BeginPacket(2060374354);
        packet.WriteInt(rewardIdx);
        return EndPacket(packet);
    }

    public static Packet PutOnEquip(byte destBagID, uint destSlot, EEquipmentPart destEquipPart, int equipSlot)
    {
        // There are four fields: the byte bag, the uint slot, the part through
        // EEquipmentPart.Write, and the equipment slot as an int.
        Packet packet = BeginPacket(2018318160);
        packet.WriteByte(destBagID);
        packet.WriteUint(destSlot);
        EEquipmentPart.Write(packet, destEquipPart);
        packet.WriteInt(equipSlot);
        return EndPacket(packet);
    }

    public static Packet ChatRequest(EChatType chatType, string targetName, int itemID, string chatMsg)
    {
        // Both strings are written unconditionally, whatever the chat type, with the item ID int
        // placed between them.
        Packet packet = BeginPacket(657265013);
        EChatType.Write(packet, chatType);
        packet.WriteString(targetName);
        packet.WriteInt(itemID);
        packet.WriteString(chatMsg);
        return EndPacket(packet);
    }

    public static Packet GetRelationData()
    {
        return EndPacket(BeginPacket(2129363878));
    }

    public static Packet ApplyFriend(string nickName)
    {
        // ApplyFriend sends a nickname, while AcceptFriend, RefuseFriend and DeleteFriend below
        // send an account string, each as the only field.
        Packet packet = BeginPacket(1462808802);
        packet.WriteString(nickName);
        return EndPacket(packet);
    }

    public static Packet AcceptFriend(string account)
    {
        Packet packet = BeginPacket(487154416);
        packet.WriteString(account);
        return EndPacket(packet);
    }

    public static Packet RefuseFriend(string account)
    {
        Packet packet = BeginPacket(1381423120);
        packet.WriteString(account);
        return EndPacket(packet);
    }

    public static Packet DeleteFriend(string account)
    {
        Packet packet = BeginPacket(12048803);
        packet.WriteString(account);
        return EndPacket(packet);
    }

    public static Packet GetRandFriendList()
    {
        return EndPacket(BeginPacket(647837229));
    }

    public static Packet GetCharInfoByNickname(string nickName)
    {
        Packet packet = BeginPacket(124313745);
        packet.WriteString(nickName);
        return EndPacket(packet);
    }

    public static Packet SkipFriendCardCooldown(string friendAccount)
    {
        Packet packet = BeginPacket(1754402074);
        packet.WriteString(friendAccount);
        return EndPacket(packet);
    }

    public static Packet GiveEnergy(long playerID, int energy)
    {
        // The player ID goes out as a long and the energy amount as an int.
        Packet packet = BeginPacket(1425849399);
        packet.WriteLong(playerID);
        packet.WriteInt(energy);
        return EndPacket(packet);
    }

    public static Packet GetEnergy(long playerID)
    {
        Packet packet = BeginPacket(1511170328);
        packet.WriteLong(playerID);
        return EndPacket(packet);
    }

    public static Packet GiveAllEnergy()
    {
        return EndPacket(BeginPacket(1490085046));
    }

    public static Packet GetAllEnergy()
    {
        return EndPacket(BeginPacket(1758209521));
    }

    public static Packet SetHireCard(int bagSlotID)
    {
        Packet packet = BeginPacket(405325176);
        // Hire card slots are passed as ints rather than the byte and uint pair.
        packet.WriteInt(bagSlotID);
        return EndPacket(packet);
    }

    public static Packet UnsetHireCard(int destSlotID)
    {
        Packet packet = BeginPacket(1895438855);
        packet.WriteInt(destSlotID);
        return EndPacket(packet);
    }

    public static Packet GetHireCardList()
    {
        return EndPacket(BeginPacket(96373070));
    }

    public static Packet GetPlayerHireCard()
    {
        return EndPacket(BeginPacket(950580293));
    }

    public static Packet GetPlayerUseCard()
    {
        return EndPacket(BeginPacket(1123087438));
    }

    public static Packet SendMail(SMailInfo mailInfo, vectorInt itemSlotVec)
    {
        Packet packet = BeginPacket(556837537);
        // The mail description block is written first, then the list of attached item slots.
        SMailInfo.Write(packet, mailInfo);
        vectorInt.Write(packet, itemSlotVec);
        return EndPacket(packet);
    }

    public static Packet DeleteMail(long mailID)
    {
        Packet packet = BeginPacket(1464662328);
        // A mail is addressed by a long ID in all of the mail factories, except DeleteAllMail,
        // which takes an int type instead.
        packet.WriteLong(mailID);
        return EndPacket(packet);
    }

    public static Packet DeleteAllMail(int mailType)
    {
        Packet packet = BeginPacket(585893483);
        packet.WriteInt(mailType);
        return EndPacket(packet);
    }

    public static Packet OpenMail(long mailID)
    {
        Packet packet = BeginPacket(1596511463);
        packet.WriteLong(mailID);
        return EndPacket(packet);
    }

    public static Packet GetMailAllItems(long mailID)
    {
        Packet packet = BeginPacket(1092765274);
        packet.WriteLong(mailID);
        return EndPacket(packet);
    }

    public static Packet GetMailAll(long mailID)
    {
        Packet packet = BeginPacket(1019512650);
        packet.WriteLong(mailID);
        return EndPacket(packet);
    }

    public static Packet GetPlayerMail()
    {
        return EndPacket(BeginPacket(612896876));
    }

    public static Packet GetBossList()
    {
        return EndPacket(BeginPacket(679083919));
    }

    public static Packet GetEliteBossList()
    {
        return EndPacket(BeginPacket(2103029506));
    }

    public static Packet GetGuildBoss()
    {
        return EndPacket(BeginPacket(815576252));
    }

    public static Packet KillBoss(long bossDBID, SMemberCard memberCardInfo, EBossAttackType bossAttackType, vectorPvPAttackCard cardList)
    {
        // There are four fields: the long boss DB ID, the member card block, the attack type
        // through its enum writer, and the card list.
        Packet packet = BeginPacket(1287425865);
        packet.WriteLong(bossDBID);
        SMemberCard.Write(packet, memberCardInfo);
        EBossAttackType.Write(packet, bossAttackType);
        vectorPvPAttackCard.Write(packet, cardList);
        return EndPacket(packet);
    }

    public static Packet CreateFriendBoss(EBossType bossType)
    {
        Packet packet = BeginPacket(1980349677);
        // The boss type is the only field, encoded by EBossType.Write.
        EBossType.Write(packet, bossType);
        return EndPacket(packet);
    }

    public static Packet CreateBossRevenge()
    {
        return EndPacket(BeginPacket(432969359));
    }

    public static Packet CreateGuildBoss(int bossID)
    {
        Packet packet = BeginPacket(1127532358);
        packet.WriteInt(bossID);
        return EndPacket(packet);
    }

    public static Packet ResetGuildBossAttackCount(long bossDBID)
    {
        Packet packet = BeginPacket(2068011388);
        packet.WriteLong(bossDBID);
        return EndPacket(packet);
    }

    public static Packet InspireGuildBossReq(long bossDBID)
    {
        Packet packet = BeginPacket(148098110);
        packet.WriteLong(bossDBID);
        return EndPacket(packet);
    }

    public static Packet GetAccumulateReward(int DayID)
    {
        Packet packet = BeginPacket(1623546301);
        packet.WriteInt(DayID);
        return EndPacket(packet);
    }

    public static Packet GetDayeReward(int DayID)
    {
        Packet packet = BeginPacket(753744460);
        packet.WriteInt(DayID);
        return EndPacket(packet);
    }

    public static Packet dayRewardRandomItemReq()
    {
        return EndPacket(BeginPacket(1988326479));
    }

    public static Packet GetLevelupReward(int level)
    {
        Packet packet = BeginPacket(184103522);
        packet.WriteInt(level);
        return EndPacket(packet);
    }

    public static Packet requestLevelupRewardList()
    {
        return EndPacket(BeginPacket(181466775));
    }

    public static Packet requestCumulativeRewardList()
    {
        return EndPacket(BeginPacket(1540846077));
    }

    public static Packet requestDailyRewardList()
    {
        return EndPacket(BeginPacket(701041337));
    }

    public static Packet ReadBattlefieldReport(long id, bool attack)
    {
        Packet packet = BeginPacket(99405642);
        // The long report ID is followed by a bool.
        packet.WriteLong(id);
        packet.WriteBool(attack);
        return EndPacket(packet);
    }

    public static Packet RequestPlayerShopInfo(int eType)
    {
        Packet packet = BeginPacket(428286030);
        packet.WriteInt(eType);
        return EndPacket(packet);
    }

    public static Packet BuyVIPRequest(int month)
    {
        Packet packet = BeginPacket(1485119082);
        // The month count is passed through as an int and is not range checked here.
        packet.WriteInt(month);
        return EndPacket(packet);
    }

    public static Packet BuyFreeVIPRequest()
    {
        return EndPacket(BeginPacket(1251121762));
    }

    public static Packet Ping()
    {
        return EndPacket(BeginPacket(1563151400));
    }

    public static Packet Extend(EExtendType extendtype)
    {
        Packet packet = BeginPacket(1986304628);
        // The extension type goes out through EExtendType.Write and is the only field.
        EExtendType.Write(packet, extendtype);
        return EndPacket(packet);
    }

    public static Packet RequestPvPLeaderboard(ELeaderboardType leaderboardType, int startRank, int endRank)
    {
        // Same layout as RequestEventLeaderboard, with only the message ID differing. Start and
        // end ranks are sent exactly as given, so an inverted or negative range is not caught
        // here.
        Packet packet = BeginPacket(682175208);
        ELeaderboardType.Write(packet, leaderboardType);
        packet.WriteInt(startRank);
        packet.WriteInt(endRank);
        return EndPacket(packet);
    }

    public static Packet RequestEventLeaderboard(ELeaderboardType leaderboardType, int startRank, int endRank)
    {
        Packet packet = BeginPacket(393651840);
        ELeaderboardType.Write(packet, leaderboardType);
        packet.WriteInt(startRank);
        packet.WriteInt(endRank);
        return EndPacket(packet);
    }

    public static Packet RequestBossLeaderboard(ELeaderboardType leaderboardType, long bossDBID, int startRank, int endRank)
    {
        // The boss DB ID sits between the leaderboard type and the rank bounds.
        // RequestBossGuildLeaderboard drops the type but keeps the same order for the rest.
        Packet packet = BeginPacket(1825931295);
        ELeaderboardType.Write(packet, leaderboardType);
        packet.WriteLong(bossDBID);
        packet.WriteInt(startRank);
        packet.WriteInt(endRank);
        return EndPacket(packet);
    }

    public static Packet RequestBossGuildLeaderboard(long bossDBID, int startRank, int endRank)
    {
        Packet packet = BeginPacket(2118273168);
        packet.WriteLong(bossDBID);
        packet.WriteInt(startRank);
        packet.WriteInt(endRank);
        return EndPacket(packet);
    }

    public static Packet RequestBattlefieldReplyInfo(long ID)
    {
        Packet packet = BeginPacket(62149831);
        packet.WriteLong(ID);
        return EndPacket(packet);
    }

    public static Packet RequestPveActivityLeaderboard(int types, ELeaderboardType leaderboardType, int startRank, int endRank)
    {
        Packet packet = BeginPacket(1559786416);
        // The types int comes before the leaderboard type, which is the reverse of the other
        // leaderboard requests where the enum leads.
        packet.WriteInt(types);
        ELeaderboardType.Write(packet, leaderboardType);
        packet.WriteInt(startRank);
        packet.WriteInt(endRank);
        return EndPacket(packet);
    }

    public static Packet GetCurrentTournament()
    {
        return EndPacket(BeginPacket(1333897050));
    }

    public static Packet GetCurrentEvent()
    {
        return EndPacket(BeginPacket(1757398605));
    }

    public static Packet GetCurrentBossEvent()
    {
        return EndPacket(BeginPacket(1683317288));
    }

    public static Packet UpdateStatTutorial(int ID)
    {
        Packet packet = BeginPacket(1443395169);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet RequestDayOnlineRewardInfo()
    {
        return EndPacket(BeginPacket(1542097515));
    }

    public static Packet GetDayOnlineReward(int ID)
    {
        Packet packet = BeginPacket(2022031246);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet GetPlayerMissionMap()
    {
        return EndPacket(BeginPacket(1816916893));
    }

    public static Packet GetMissionControlMap()
    {
        return EndPacket(BeginPacket(2017026019));
    }

    public static Packet AcceptMissionRequest(long missionDBID)
    {
        // The Accept, Commit and Cancel mission requests each send a long DB ID, while
        // CommitMissionReq and MissionFailReq further down send an int mission ID.
        Packet packet = BeginPacket(292113617);
        packet.WriteLong(missionDBID);
        return EndPacket(packet);
    }

    public static Packet CommitMissionRequest(long missionDBID)
    {
        Packet packet = BeginPacket(342936108);
        packet.WriteLong(missionDBID);
        return EndPacket(packet);
    }

    public static Packet CancelMissionRequest(long missionDBID)
    {
        Packet packet = BeginPacket(701413491);
        packet.WriteLong(missionDBID);
        return EndPacket(packet);
    }

    public static Packet ProcessPlaynomics(int playernomicsID)
    {
        Packet packet = BeginPacket(859433110);
        packet.WriteInt(playernomicsID);
        return EndPacket(packet);
    }

    public static Packet GetPlayerPlaynomics()
    {
        return EndPacket(BeginPacket(1938182306));
    }

    public static Packet GetLeaderboardDetailInfo(string nickname, ECardArrayType cardArrayType)
    {
        Packet packet = BeginPacket(243492744);
        // The nickname string is followed by the card array type enum.
        packet.WriteString(nickname);
        ECardArrayType.Write(packet, cardArrayType);
        return EndPacket(packet);
    }

    public static Packet changeGachaBoxReq()
    {
        return EndPacket(BeginPacket(556284483));
    }

    public static Packet LevelupEquip(byte srcbagID, uint srcslot, int materialSlot, int equipslot, int num)
    {
        Packet packet = BeginPacket(2084339735);
        // There are five fields: a byte bag, a uint slot, then material slot, equipment slot and
        // count as ints.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        packet.WriteInt(materialSlot);
        packet.WriteInt(equipslot);
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    public static Packet LevelupAllEquipReq(byte srcbagID, uint srcslot)
    {
        Packet packet = BeginPacket(751242794);
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        return EndPacket(packet);
    }

    public static Packet EvolveEquip(byte srcbagID, uint srcslot, vectorInt slotlist, int equipslot)
    {
        Packet packet = BeginPacket(311715905);
        // The slot list is placed between the card's byte and uint pair and the trailing int
        // equipment slot.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        vectorInt.Write(packet, slotlist);
        packet.WriteInt(equipslot);
        return EndPacket(packet);
    }

    public static Packet splitComposeReq(byte bagID, uint slot)
    {
        Packet packet = BeginPacket(1438734704);
        packet.WriteByte(bagID);
        packet.WriteUint(slot);
        return EndPacket(packet);
    }

    public static Packet GetPveMapCountInfo()
    {
        return EndPacket(BeginPacket(1524340416));
    }

    public static Packet ResetPveMapCount(int mapID)
    {
        // The map ID is the only field.
        Packet packet = BeginPacket(1517083685);
        packet.WriteInt(mapID);
        return EndPacket(packet);
    }

    public static Packet RequestLostShop()
    {
        return EndPacket(BeginPacket(359795555));
    }

    public static Packet BuyLostShopItem(int ID)
    {
        // The lost, VIP and PVP shops each use the same request, buy, refresh and unlock set, with
        // one int or no payload, distinguished only by message ID.
        Packet packet = BeginPacket(1693257213);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet RefreshLostShop()
    {
        return EndPacket(BeginPacket(1161272843));
    }

    public static Packet UnlockLostShop(int Type)
    {
        Packet packet = BeginPacket(1338211200);
        packet.WriteInt(Type);
        return EndPacket(packet);
    }

    public static Packet RequestVIPShop()
    {
        return EndPacket(BeginPacket(124148094));
    }

    public static Packet BuyVIPShopItem(int ID)
    {
        Packet packet = BeginPacket(252623918);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet RefreshVIPShop()
    {
        return EndPacket(BeginPacket(1736780726));
    }

    public static Packet UnlockVIPShop(int Type)
    {
        Packet packet = BeginPacket(1885668445);
        packet.WriteInt(Type);
        return EndPacket(packet);
    }

    public static Packet RequestPvpShop()
    {
        return EndPacket(BeginPacket(858701759));
    }

    public static Packet BuyPvpShopItem(int ID)
    {
        Packet packet = BeginPacket(83250367);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet RefreshPvpShop()
    {
        return EndPacket(BeginPacket(323850743));
    }

    public static Packet UnlockPvpShop(int Type)
    {
        Packet packet = BeginPacket(472738462);
        packet.WriteInt(Type);
        return EndPacket(packet);
    }

    public static Packet BuySkillPointReq(int pointNum)
    {
        Packet packet = BeginPacket(900102239);
        packet.WriteInt(pointNum);
        return EndPacket(packet);
    }

    public static Packet AutoLevelUpSkill(byte srcbagID, uint srcslot, int skillID)
    {
        // Same first three fields as LevelUpSkill, with no count.
        Packet packet = BeginPacket(118590671);
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        packet.WriteInt(skillID);
        return EndPacket(packet);
    }

    public static Packet MissionListReq()
    {
        return EndPacket(BeginPacket(688670));
    }

    public static Packet MissionFailReq(int missionID)
    {
        Packet packet = BeginPacket(924644206);
        packet.WriteInt(missionID);
        return EndPacket(packet);
    }

    public static Packet CommitMissionReq(int missionID)
    {
        Packet packet = BeginPacket(756948747);
        packet.WriteInt(missionID);
        return EndPacket(packet);
    }

    public static Packet RequestAutoEquip(int cardslot)
    {
        Packet packet = BeginPacket(143903152);
        packet.WriteInt(cardslot);
        return EndPacket(packet);
    }

    public static Packet RequestMapInfoData()
    {
        return EndPacket(BeginPacket(1450082291));
    }

    public static Packet UninstallEquip(int cardSlot, EEquipmentPart equipPart)
    {
        Packet packet = BeginPacket(1128369956);
        // The card slot is an int here, while PutOnEquip identifies the card with a byte and a
        // uint.
        packet.WriteInt(cardSlot);
        EEquipmentPart.Write(packet, equipPart);
        return EndPacket(packet);
    }

    public static Packet GetCompleteAchievement(int AchievementID)
    {
        Packet packet = BeginPacket(96648258);
        packet.WriteInt(AchievementID);
        return EndPacket(packet);
    }

    public static Packet GetMapStarReward(int mapID, int rewardID)
    {
        Packet packet = BeginPacket(1617224537);
        // The map ID is written before the reward ID.
        packet.WriteInt(mapID);
        packet.WriteInt(rewardID);
        return EndPacket(packet);
    }

    public static Packet splitComposeCardReq(byte bagID, uint slot)
    {
        Packet packet = BeginPacket(1693733068);
        packet.WriteByte(bagID);
        packet.WriteUint(slot);
        return EndPacket(packet);
    }

    public static Packet CardDecomposeSplitReq(byte bagID, uint slot)
    {
        Packet packet = BeginPacket(1503977615);
        packet.WriteByte(bagID);
        packet.WriteUint(slot);
        return EndPacket(packet);
    }

    public static Packet GetSendHopeEveryDay()
    {
        return EndPacket(BeginPacket(990359221));
    }

    public static Packet BossShop(BossShopType bossShopType, int ID)
    {
        Packet packet = BeginPacket(874238549);
        // The shop type goes through BossShopType.Write and is followed by an int ID.
        BossShopType.Write(packet, bossShopType);
        packet.WriteInt(ID);
        return EndPacket(packet);
    }

    public static Packet RequestFirstChargeRewardBag()
    {
        return EndPacket(BeginPacket(2118820202));
    }

    public static Packet GetFirstChargeRewardBag()
    {
        return EndPacket(BeginPacket(1475524489));
    }

    public static Packet AutoLevelUpEquip(byte srcbagID, uint srcslot, int equipslot)
    {
        Packet packet = BeginPacket(304253162);
        // The card's byte and uint pair is followed by the equipment slot int.
        packet.WriteByte(srcbagID);
        packet.WriteUint(srcslot);
        packet.WriteInt(equipslot);
        return EndPacket(packet);
    }

    public static Packet PushNewUI(string uiName)
    {
        Packet packet = BeginPacket(783828216);
        packet.WriteString(uiName);
        return EndPacket(packet);
    }

    public static Packet AddTutorialAttack(int wave, int angle, int speed, int isHit)
    {
        Packet packet = BeginPacket(122007117);
        // All four values are ints, including isHit, which is not sent as a bool.
        packet.WriteInt(wave);
        packet.WriteInt(angle);
        packet.WriteInt(speed);
        packet.WriteInt(isHit);
        return EndPacket(packet);
    }

    public static Packet GuildRefreshRequest(int SortType, int LocalGuildDataCount)
    {
        Packet packet = BeginPacket(1559678973);
        // The sort type is written first, then the local guild data count.
        packet.WriteInt(SortType);
        packet.WriteInt(LocalGuildDataCount);
        return EndPacket(packet);
    }

    public static Packet GuildDataRequest()
    {
        return EndPacket(BeginPacket(784021516));
    }

    public static Packet GuildApplicantListRequest()
    {
        return EndPacket(BeginPacket(1008680404));
    }

    public static Packet GuildExit()
    {
        return EndPacket(BeginPacket(706227879));
    }

    public static Packet GuildSearchRequest(string GuildName)
    {
        Packet packet = BeginPacket(567684514);
        packet.WriteString(GuildName);
        return EndPacket(packet);
    }

    public static Packet GuildCreateRequest(string GuildName, int GuildBadge)
    {
        Packet packet = BeginPacket(1975772274);
        // The guild name string is followed by the badge int.
        packet.WriteString(GuildName);
        packet.WriteInt(GuildBadge);
        return EndPacket(packet);
    }

    public static Packet GuildJoinRequest(long GuildId)
    {
        Packet packet = BeginPacket(702566416);
        packet.WriteLong(GuildId);
        return EndPacket(packet);
    }

    public static Packet GuildFireMemberRequest(long MemberId)
    {
        Packet packet = BeginPacket(1268975266);
        packet.WriteLong(MemberId);
        return EndPacket(packet);
    }

    public static Packet GuildSetMemberJob(long MemberId, EGuildJobType JobId)
    {
        Packet packet = BeginPacket(197187446);
        // The member ID is a long and the job comes from EGuildJobType.Write.
        packet.WriteLong(MemberId);
        EGuildJobType.Write(packet, JobId);
        return EndPacket(packet);
    }

    public static Packet GuildJoinOfPass(long ObjectId)
    {
        Packet packet = BeginPacket(1532920999);
        packet.WriteLong(ObjectId);
        return EndPacket(packet);
    }

    public static Packet GuildJoinOfReject(long ObjectId)
    {
        Packet packet = BeginPacket(789683509);
        packet.WriteLong(ObjectId);
        return EndPacket(packet);
    }

    public static Packet GuildSetJoinMinLevel(uint MinLevel)
    {
        Packet packet = BeginPacket(781516573);
        // The minimum level goes out as a uint.
        packet.WriteUint(MinLevel);
        return EndPacket(packet);
    }

    public static Packet GuildSetDescription(string Desc)
    {
        Packet packet = BeginPacket(1134655879);
        packet.WriteString(Desc);
        return EndPacket(packet);
    }

    public static Packet GuildDynamicRequest(long Time, byte Control)
    {
        Packet packet = BeginPacket(1083487357);
        // The time is written as a long and the control value as a single byte.
        packet.WriteLong(Time);
        packet.WriteByte(Control);
        return EndPacket(packet);
    }

    public static Packet GuildDonateRequest(int DonateId)
    {
        Packet packet = BeginPacket(2005394659);
        packet.WriteInt(DonateId);
        return EndPacket(packet);
    }

    public static Packet GuildTerminate()
    {
        return EndPacket(BeginPacket(549052956));
    }

    public static Packet GuildLevelUp()
    {
        return EndPacket(BeginPacket(490163526));
    }

    public static Packet GuildLeaderTransfe(long MemberId)
    {
        Packet packet = BeginPacket(957030485);
        packet.WriteLong(MemberId);
        return EndPacket(packet);
    }

    public static Packet GuildGetPveProgress(int MapId)
    {
        Packet packet = BeginPacket(1075675155);
        packet.WriteInt(MapId);
        return EndPacket(packet);
    }

    public static Packet GuildStartPve(int MapId, vectorInt Cards)
    {
        Packet packet = BeginPacket(284499878);
        // The map ID int comes first, then the card list.
        packet.WriteInt(MapId);
        vectorInt.Write(packet, Cards);
        return EndPacket(packet);
    }

    public static Packet GuildResetPve(int MapId)
    {
        Packet packet = BeginPacket(1311984093);
        packet.WriteInt(MapId);
        return EndPacket(packet);
    }

    public static Packet GuildGetAuctionItemList(int Page)
    {
        Packet packet = BeginPacket(1582791231);
        packet.WriteInt(Page);
        return EndPacket(packet);
    }

    public static Packet GuildAuctionPrice(long ItemId, int Price)
    {
        Packet packet = BeginPacket(803764199);
        // The long item ID is followed by the int price.
        packet.WriteLong(ItemId);
        packet.WriteInt(Price);
        return EndPacket(packet);
    }

    public static Packet GuildPveRankings_request(int GuildPveMapId)
    {
        Packet packet = BeginPacket(1014335151);
        packet.WriteInt(GuildPveMapId);
        return EndPacket(packet);
    }

    public static Packet GuildAuctionGetItemCount()
    {
        return EndPacket(BeginPacket(1619230568));
    }

    public static Packet GuildDailyStatus_request()
    {
        return EndPacket(BeginPacket(24756798));
    }

    public static Packet Guild_SendMailToAll(string Text)
    {
        Packet packet = BeginPacket(1814218369);
        packet.WriteString(Text);
        return EndPacket(packet);
    }

    public static Packet Guild_BuyPveFightCount(int GuildPveMapId)
    {
        Packet packet = BeginPacket(2036627510);
        packet.WriteInt(GuildPveMapId);
        return EndPacket(packet);
    }

    public static Packet Guild_RequestGuildId()
    {
        return EndPacket(BeginPacket(494396985));
    }

    public static Packet Guild_UnlockBoxRequest(int boxID)
    {
        Packet packet = BeginPacket(991255526);
        // The box ID is the only field.
        packet.WriteInt(boxID);
        return EndPacket(packet);
    }

    // 活动_远征
    public static Packet ResetExpeditionReq(int star)
    {
        Packet packet = BeginPacket(945382632);
        // The star value is the only field here. AcceptExpeditionReq and CreateGuildExpeditionReq
        // also start with it.
        packet.WriteInt(star);
        return EndPacket(packet);
    }

    public static Packet AcceptExpeditionReq(int star, vectorInt slotVec, SMemberCard memberCardInfo)
    {
        // The star int, slot list and member card block are written in that order.
        Packet packet = BeginPacket(972097031);
        packet.WriteInt(star);
        vectorInt.Write(packet, slotVec);
        SMemberCard.Write(packet, memberCardInfo);
        return EndPacket(packet);
    }

    public static Packet SubmitExpeditionReq(int taskUUID)
    {
        Packet packet = BeginPacket(568631463);
        // The task ID is written as an int even though guild expedition IDs below are longs.
        packet.WriteInt(taskUUID);
        return EndPacket(packet);
    }

    public static Packet CancelExpeditionReq(int taskUUID)
    {
        Packet packet = BeginPacket(827684413);
        packet.WriteInt(taskUUID);
        return EndPacket(packet);
    }

    public static Packet GetExpeditionRewardReq(EExpeditionStarRewardType rewardType, int starNum)
    {
        Packet packet = BeginPacket(1146182426);
        // The reward type enum is written before the star count.
        EExpeditionStarRewardType.Write(packet, rewardType);
        packet.WriteInt(starNum);
        return EndPacket(packet);
    }

    public static Packet GetGuildExpeditionReq()
    {
        return EndPacket(BeginPacket(1763566102));
    }

    public static Packet CreateGuildExpeditionReq(int star, int dailyEventIndex)
    {
        Packet packet = BeginPacket(2062669684);
        packet.WriteInt(star);
        packet.WriteInt(dailyEventIndex);
        return EndPacket(packet);
    }

    public static Packet JoinGuildExpeditionReq(long expeditionID, int expeditionSlot, int cardSlot)
    {
        // There are three fields: the long expedition ID and two int slots, expedition slot first.
        Packet packet = BeginPacket(2051296054);
        packet.WriteLong(expeditionID);
        packet.WriteInt(expeditionSlot);
        packet.WriteInt(cardSlot);
        return EndPacket(packet);
    }

    public static Packet DoubleGuildExpeditionRewardReq(long expeditionID)
    {
        Packet packet = BeginPacket(316424862);
        packet.WriteLong(expeditionID);
        return EndPacket(packet);
    }

    public static Packet GetGuildExpeditionRewardReq(long expeditionID)
    {
        Packet packet = BeginPacket(1164665327);
        packet.WriteLong(expeditionID);
        return EndPacket(packet);
    }

    public static Packet BuyGuildExpeditionNumReq()
    {
        return EndPacket(BeginPacket(875639748));
    }

    public static Packet QuickGuildExpeditionReq(long expeditionID, int minutes)
    {
        Packet packet = BeginPacket(1531584857);
        // The long expedition ID is followed by the minute count as an int.
        packet.WriteLong(expeditionID);
        packet.WriteInt(minutes);
        return EndPacket(packet);
    }

    // 地下城
    public static Packet requestMyAllMineData()
    {
        // This is one of the argument-free mine queries; the next several requests address a mine
        // by a long ID.
        return EndPacket(BeginPacket(1830671193));
    }

    public static Packet releaseMineExploreProtect(long mineID)
    {
        Packet packet = BeginPacket(249707952);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet attackMine(long mineID)
    {
        Packet packet = BeginPacket(1821328613);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet exploreMine(EMineHoleType mineType)
    {
        Packet packet = BeginPacket(798750236);
        EMineHoleType.Write(packet, mineType);
        return EndPacket(packet);
    }

    public static Packet getMineResources(long mineID)
    {
        Packet packet = BeginPacket(834323298);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet abortMine(long mineID, bool isRealMine)
    {
        Packet packet = BeginPacket(343888601);
        // The long mine ID is followed by the isRealMine bool.
        packet.WriteLong(mineID);
        packet.WriteBool(isRealMine);
        return EndPacket(packet);
    }

    public static Packet acceptInviteForMineHole(long ID, string InviterAccount, string InviterNickName, int isAccept, vectorInt slotvec)
    {
        // There are five fields: the long ID, the inviter's account and nickname strings, isAccept
        // as an int rather than a bool, then the slot list.
        Packet packet = BeginPacket(217176005);
        packet.WriteLong(ID);
        packet.WriteString(InviterAccount);
        packet.WriteString(InviterNickName);
        packet.WriteInt(isAccept);
        vectorInt.Write(packet, slotvec);
        return EndPacket(packet);
    }

    public static Packet inviteSharingMineHole(long mineID, vectorString dstAccountVec)
    {
        Packet packet = BeginPacket(566745060);
        // The long mine ID is followed by the account list as written by vectorString.Write.
        packet.WriteLong(mineID);
        vectorString.Write(packet, dstAccountVec);
        return EndPacket(packet);
    }

    public static Packet EquipAssitantCard(long mineID, vectorInt slotvec)
    {
        Packet packet = BeginPacket(45134489);
        // The long mine ID is followed by the assistant card slot list.
        packet.WriteLong(mineID);
        vectorInt.Write(packet, slotvec);
        return EndPacket(packet);
    }

    public static Packet requestMineHoleStatus(long mineID)
    {
        Packet packet = BeginPacket(381203770);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet requestMyInviteInfo()
    {
        return EndPacket(BeginPacket(1667398740));
    }

    public static Packet requestMyAssistantMineInfo()
    {
        return EndPacket(BeginPacket(832377926));
    }

    public static Packet requestMineInviterdetails(string inviterNick, string inviterAccount, long mineID)
    {
        Packet packet = BeginPacket(781094641);
        // The nickname is written before the account here, which is the reverse of the parameter
        // pair in acceptInviteForMineHole.
        packet.WriteString(inviterNick);
        packet.WriteString(inviterAccount);
        packet.WriteLong(mineID);
        return EndPacket(packet);
    }

    public static Packet RequestMineHolePvPOpponent()
    {
        return EndPacket(BeginPacket(2143930015));
    }

    public static Packet StartMineHolePvPGame(string account)
    {
        Packet packet = BeginPacket(1581399085);
        packet.WriteString(account);
        return EndPacket(packet);
    }

    public static Packet QuitMineHolePvPGame()
    {
        return EndPacket(BeginPacket(269610688));
    }

    public static Packet selectPushNum(vectorInt numlist)
    {
        Packet packet = BeginPacket(1116129130);
        // The selected numbers are sent as a vectorInt.
        vectorInt.Write(packet, numlist);
        return EndPacket(packet);
    }

    public static Packet getAttackCoin()
    {
        return EndPacket(BeginPacket(279001749));
    }

    public static Packet ExchangeExpCardReq()
    {
        return EndPacket(BeginPacket(807334742));
    }

    public static Packet GetMaxHopeBuyNumReq()
    {
        return EndPacket(BeginPacket(1175325642));
    }

    public static Packet EventShop_request()
    {
        return EndPacket(BeginPacket(1101139394));
    }

    public static Packet EventShop_buy(int Postion, int Id)
    {
        Packet packet = BeginPacket(1859763561);
        // The position int comes before the item ID int.
        packet.WriteInt(Postion);
        packet.WriteInt(Id);
        return EndPacket(packet);
    }

    // 斗技场
    public static Packet Fight5_Data_request()
    {
        // The Fight5 requests that follow use either no payload or a single int, except
        // StartFight.
        return EndPacket(BeginPacket(47596174));
    }

    public static Packet Fight5_SelectBaseScore_request(int ScoreId)
    {
        Packet packet = BeginPacket(439717029);
        packet.WriteInt(ScoreId);
        return EndPacket(packet);
    }

    public static Packet Fight5_OpenCard_request(int CardPostion)
    {
        Packet packet = BeginPacket(1387925554);
        packet.WriteInt(CardPostion);
        return EndPacket(packet);
    }

    public static Packet Fight5_StartFight_request(Fight5_FightType FightType, vectorFight5_StartAttackCardInfo SelectCard)
    {
        Packet packet = BeginPacket(1133269526);
        // The fight type enum is followed by the selected card list through its own vector writer.
        Fight5_FightType.Write(packet, FightType);
        vectorFight5_StartAttackCardInfo.Write(packet, SelectCard);
        return EndPacket(packet);
    }

    public static Packet Fight5_ClearFight_request()
    {
        return EndPacket(BeginPacket(1996979931));
    }

    public static Packet Fight5_BuyFightCount_request()
    {
        return EndPacket(BeginPacket(1244279629));
    }

    public static Packet Fight5_UseHopeExchangeAttackCount_request()
    {
        return EndPacket(BeginPacket(1880726933));
    }

    public static Packet Fight5_GetTodayRankings_request(int StartRankings)
    {
        Packet packet = BeginPacket(539822184);
        // Today and world rankings both take the starting rank as one int.
        packet.WriteInt(StartRankings);
        return EndPacket(packet);
    }

    public static Packet Fight5_GetWorldRankings_request(int StartRankings)
    {
        Packet packet = BeginPacket(64294309);
        packet.WriteInt(StartRankings);
        return EndPacket(packet);
    }

    public static Packet Fight5_RefreshRankings_request()
    {
        return EndPacket(BeginPacket(684713660));
    }

    // 活动_pve活动
    public static Packet requestPVEActivity()
    {
        return EndPacket(BeginPacket(1549193313));
    }

    public static Packet requestMyPveActivityRank(int types)
    {
        Packet packet = BeginPacket(316342349);
        // The types int matches the leading field of RequestPveActivityLeaderboard.
        packet.WriteInt(types);
        return EndPacket(packet);
    }

    // 扫荡卷没有了之后的购买
    public static Packet BuySweepTicketRequest(int num)
    {
        Packet packet = BeginPacket(1563389895);
        // The count is an int and is not checked here.
        packet.WriteInt(num);
        return EndPacket(packet);
    }

    // 契约石卖出
    public static Packet SellSoulRequest(int level)
    {
        Packet packet = BeginPacket(567651616);
        // The level is the only field.
        packet.WriteInt(level);
        return EndPacket(packet);
    }

    // 装备拆分
    public static Packet EquipSplit(int bagID, int slot)
    {
        Packet packet = BeginPacket(939297804);
        // bagID and slot are both written as ints here, unlike the byte bag and uint slot used by
        // DelItem and UseItem, so this request uses a wider layout for the same pair.
        packet.WriteInt(bagID);
        packet.WriteInt(slot);
        return EndPacket(packet);
    }

    // 装备合成
    public static Packet EquipCompose(int desEquipID, int bagID, vectorInt needMaterialslotVec)
    {
        Packet packet = BeginPacket(1549191432);
        // The target equipment ID and bag ID are written as ints, then the material slot list.
        packet.WriteInt(desEquipID);
        packet.WriteInt(bagID);
        vectorInt.Write(packet, needMaterialslotVec);
        return EndPacket(packet);
    }

    // 锻造台
    public static Packet furnanceLevelUp()
    {
        // The forge requests are either empty or carry long and int identifiers.
        return EndPacket(BeginPacket(677951187));
    }

    public static Packet subtractFurnanceLevelupTime(int gold)
    {
        Packet packet = BeginPacket(191260808);
        // The gold amount is sent as an int.
        packet.WriteInt(gold);
        return EndPacket(packet);
    }

    public static Packet subtractEquipComposeTime(long UUID, int gold)
    {
        Packet packet = BeginPacket(870759525);
        // The long UUID is followed by the gold int.
        packet.WriteLong(UUID);
        packet.WriteInt(gold);
        return EndPacket(packet);
    }

    public static Packet requestMyFurnanceEquipList()
    {
        return EndPacket(BeginPacket(1603395135));
    }

    public static Packet requestMemberFurnanceEquipList(long userID)
    {
        Packet packet = BeginPacket(1662452393);
        packet.WriteLong(userID);
        return EndPacket(packet);
    }

    public static Packet requestFurnanceStaticData()
    {
        return EndPacket(BeginPacket(891272755));
    }

    public static Packet getFurnanceEquip(long uuid, int equipID)
    {
        Packet packet = BeginPacket(772978514);
        // The long UUID is followed by the int equipment ID.
        packet.WriteLong(uuid);
        packet.WriteInt(equipID);
        return EndPacket(packet);
    }

    public static Packet getFurnanceRelateInfo()
    {
        return EndPacket(BeginPacket(1009970841));
    }

    public static Packet OnlineWar_StartWar_request(vectorInt CardArrays)
    {
        Packet packet = BeginPacket(1815232034);
        // The card array list is the only field.
        vectorInt.Write(packet, CardArrays);
        return EndPacket(packet);
    }

    public static Packet OnlineWar_CancelStartWarWait_request()
    {
        return EndPacket(BeginPacket(1075545281));
    }

    public static Packet GetSevenDaysRewardReq(int dayID, ESevenDaysBaseType baseType, int index)
    {
        Packet packet = BeginPacket(662342079);
        // The day ID int, then the base type enum, then the index int.
        packet.WriteInt(dayID);
        ESevenDaysBaseType.Write(packet, baseType);
        packet.WriteInt(index);
        return EndPacket(packet);
    }

    public static Packet GetActivityReward(int activityID)
    {
        Packet packet = BeginPacket(916040442);
        packet.WriteInt(activityID);
        return EndPacket(packet);
    }

    public static Packet GetActivityRecDataReq()
    {
        return EndPacket(BeginPacket(1909957587));
    }

    public static Packet GetActivityDataReq()
    {
        return EndPacket(BeginPacket(1813727013));
    }

    public static Packet GetFunctionMonthCardRewardReq(int itemID)
    {
        Packet packet = BeginPacket(127066715);
        packet.WriteInt(itemID);
        return EndPacket(packet);
    }

    public static Packet GetFunctionMonthCardDataReq()
    {
        return EndPacket(BeginPacket(310586632));
    }

    public static Packet UpgradeCardStarReq(int cardSlot, int splitSlot)
    {
        Packet packet = BeginPacket(1700127182);
        // Both slots are ints here, where EvolveCard sends fields with the same names as uints.
        packet.WriteInt(cardSlot);
        packet.WriteInt(splitSlot);
        return EndPacket(packet);
    }

    public static Packet UpgradeEquipStarReq(int cardSlot, int equipslot, VectorItemSlotCount dstslotsVec)
    {
        Packet packet = BeginPacket(1054158510);
        // Two int slots are followed by the material slots and counts from
        // VectorItemSlotCount.Write.
        packet.WriteInt(cardSlot);
        packet.WriteInt(equipslot);
        VectorItemSlotCount.Write(packet, dstslotsVec);
        return EndPacket(packet);
    }

    public static Packet SetPortraitReq(int cardSlot)
    {
        // The card slot int is the only field.
        Packet packet = BeginPacket(1538332823);
        packet.WriteInt(cardSlot);
        return EndPacket(packet);
    }
}
