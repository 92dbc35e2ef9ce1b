using System.Collections.Generic;

/// <summary>
/// The screens' requests to the game server: each builds its request from the screen's model objects and sends it.
/// Where the reply's callback takes the wait dialog down (PanelManagerCtrl.HideWait), the request puts it up.
/// </summary>
public class RequestTool
{
    private static bool Send(Packet packet)
    {
        return CS_Main.Instance.g_commModule.SendMessageByGameProtocol(packet);
    }

    private static bool SendWaiting(Packet packet)
    {
        PanelManagerCtrl.ShowWait();
        return Send(packet);
    }

    #region card

    // feed count exp items to the card
    public static void Request_CardUpgrade(BaseUseItemInfo item, int count, CardInfo card)
    {
        VectorItemSlotCount items = new VectorItemSlotCount();
        SItemSlotCount slot = new SItemSlotCount();
        slot.slot = item.BagSlot;
        slot.count = System.Math.Min(count, item.Count);
        items.Add(slot);
        SendWaiting(ProtocolGame_SendRequest.LevelUpCard((byte)card.BagID, (uint)card.BagSlot, items));
    }

    public static void LevelUpCardSkill(CardInfo card, int skillID, int num)
    {
        SendWaiting(ProtocolGame_SendRequest.LevelUpSkill((byte)card.BagID, (uint)card.BagSlot, skillID, num));
    }

    // refill the skill points
    public static void Request_BuySkillPointReq()
    {
        SendWaiting(ProtocolGame_SendRequest.BuySkillPointReq(PlayerInfomation.Instance.SkillPointMax - PlayerInfomation.Instance.SkillPoint));
    }

    public static void Request_UseDevilFruit(CardInfo card, vectorSDevilFruitInfos fruits)
    {
        SendWaiting(ProtocolGame_SendRequest.UseDevilFruit(fruits, (byte)card.BagID, (uint)card.BagSlot));
    }

    // raise the card's star with its shards
    public static void Request_UpgradeCardStarReq(CardInfo card, CardInfo shards)
    {
        SendWaiting(ProtocolGame_SendRequest.UpgradeCardStarReq(card.BagSlot, shards.BagSlot));
    }

    // make a card of its shards
    public static void Request_SplitComposeCardReq(CardInfo shards)
    {
        SendWaiting(ProtocolGame_SendRequest.splitComposeCardReq((byte)shards.BagID, (uint)shards.BagSlot));
    }

    #endregion

    #region equipment

    // level up all the card's equipment
    public static void Request_LevelupAllEquipResult(CardInfo card)
    {
        SendWaiting(ProtocolGame_SendRequest.LevelupAllEquipReq((byte)card.BagID, (uint)card.BagSlot));
    }

    // an equipment of a card (its slot on the card) raises its star with the material items
    public static void Request_UpgradeEquipmentStarReq(EquipmentInfo equipment, VectorItemSlotCount materials)
    {
        int cardSlot = equipment.OwnerCard != null ? equipment.OwnerCard.BagSlot : -1;
        SendWaiting(ProtocolGame_SendRequest.UpgradeEquipStarReq(cardSlot, equipment.BagSlot, materials));
    }

    #endregion

    #region items

    // buy num of an item with gold
    public static void Request_BuyItem(int itemID, int num)
    {
        SBuyItemInfo info = new SBuyItemInfo();
        info.itemID = itemID;
        info.count = (uint)num;
        info.currencyType = (sbyte)EmShopSpecial.ST_GOLD;
        SendWaiting(ProtocolGame_SendRequest.BuyItem(info));
    }

    public static void Request_ItemSell(int bagID, vectorInt slots)
    {
        SendWaiting(ProtocolGame_SendRequest.SaleItem((byte)bagID, slots));
    }

    #endregion

    #region maps and battles

    public static void Request_GetMapStarReward(int mapID, int rewardID)
    {
        SendWaiting(ProtocolGame_SendRequest.GetMapStarReward(mapID, rewardID));
    }

    public static void Request_SweepMapReq(int mapID)
    {
        SendWaiting(ProtocolGame_SendRequest.SweepMapReq(mapID));
    }

    public static void Request_SupperSweepMapReq(int mapID)
    {
        SendWaiting(ProtocolGame_SendRequest.SupperSweepMapReq(mapID));
    }

    public static void Request_QuitIslandGame()
    {
        Send(ProtocolGame_SendRequest.QuitIslandGame());
    }

    // attack the boss with the deck's cards (and its hired card, if any)
    public static void Request_Boss_KillBoss(DeckInfo deck, SBossInfo boss, EBossAttackType attackType)
    {
        vectorPvPAttackCard cards = new vectorPvPAttackCard();
        SMemberCard hired = new SMemberCard();
        foreach (KeyValuePair<int, CardInfo> kv in deck.CardSlot)
        {
            CardInfo card = kv.Value;
            if (card == null || card.IsFragment)
            {
                continue;
            }
            if (card.BagID == GameEnum.BAG_GuildEmplpy)
            {
                hired.playerID = card.PlayerID;
                hired.slotID = card.BagSlot;
                continue;
            }
            SPvPAttackCard attack = new SPvPAttackCard();
            attack.bagID = (byte)GameEnum.BAG_CARD;
            attack.slot = (uint)card.BagSlot;
            cards.Add(attack);
        }
        SendWaiting(ProtocolGame_SendRequest.KillBoss(boss.dbID, hired, attackType, cards));
    }

    #endregion

    #region VIP purchases with gold

    public static void Request_VIP_BuyHopeNum()
    {
        SendWaiting(ProtocolGame_SendRequest.BuyHopeReq());
    }

    public static void Request_VIP_ArenaAttackNum()
    {
        SendWaiting(ProtocolGame_SendRequest.BuyPvpNum(1));
    }

    public static void Request_VIP_BuyBossNum()
    {
        SendWaiting(ProtocolGame_SendRequest.BuyBossNum(1));
    }

    // the map chosen in PlayerInfoDataTool.VIP_Operation
    public static void Request_VIP_ResetPveMapCount()
    {
        SendWaiting(ProtocolGame_SendRequest.ResetPveMapCount(PlayerInfoDataTool.m_VIPSelectMapID));
    }

    public static void Request_VIP_LostIslandReset()
    {
        SendWaiting(ProtocolGame_SendRequest.ResetLostIsland());
    }

    #endregion

    #region mail

    // an unread mail is marked read here and on the server
    public static void Request_ReadMail(SMailInfo mail)
    {
        if (mail.state.Get() != EMailState.eMailState_Unread)
        {
            return;
        }
        mail.state.Set(EMailState.eMailState_Read);
        Send(ProtocolGame_SendRequest.OpenMail(mail.id));
        MenuObject.Instance.On_OpenMail();
    }

    // take the mail's attachments
    public static void Request_GetMailAll(SMailInfo mail)
    {
        SendWaiting(ProtocolGame_SendRequest.GetMailAll(mail.id));
    }

    public static void Request_DeleteMail(SMailInfo mail)
    {
        Send(ProtocolGame_SendRequest.DeleteMail(mail.id));
    }

    #endregion
}
