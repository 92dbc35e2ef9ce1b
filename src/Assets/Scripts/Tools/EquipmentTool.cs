/*
 * Static helpers for player equipment. They read equipment definitions from DataManager tables,
 * find EquipmentInfo or CardInfo in the card or equipment bags held by PlayerInfomation, and send
 * level-up, auto level-up and evolve requests through the game protocol. Each request method takes
 * the bag and slot it sends from the owning card, or, for unequipped items in evolve, from the
 * item itself. Evolve checks its preconditions first and shows a popup instead of sending when
 * they fail. The methods share no state beyond those singletons.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentTool : MonoBehaviour
{
    /// <summary>
    /// return Equipment ID
    /// </summary>
    /// <param name="_EquipmentInfo"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static int IsHaveThreeEffect(EquipmentInfo _EquipmentInfo, int _Type)
    {
        int Effect=0;
        // Integer division groups IDs by thousands, so ID 12345 gives group 12, which keys the
        // list of related equipment IDs in EquipmentBigIDData.
        int BiggingID = _EquipmentInfo.ID / 1000;
        if (!DataManager.Instance.EquipmentBigIDData.ContainsKey(BiggingID))
        {
            // 0 is the "no match" result, returned both for an unknown group and when no member
            // has the attribute.
            return Effect;
        }
        bool _Check=false;
        List<int> EquipmentIDs = DataManager.Instance.EquipmentBigIDData[BiggingID];
        // The scan follows list order, and the first definition with a positive value for
        // attribute _Type wins. The result is that definition's Id, not the ID of the equipment
        // passed in.
        for (int i = 0; i < EquipmentIDs.Count; i++)
        {
            EquipmentData data = DataManager.Instance.EquipmentData[EquipmentIDs[i]];
            
            if (data.Attribute.ContainsKey(_Type) &&data.Attribute[_Type]>0)
            {
                Effect=data.Id;
                _Check=true;
                break;
            }
        }
        
        if(!_Check)
        {
            return Effect;
        }

        return Effect;
    }
    /// <summary>
    /// Get ID neer item
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static EquipmentInfo GetSomeIDItemInfo(int _ID)
    {
        // A linear scan matches on equipment ID rather than on the bag key and returns the first
        // hit in dictionary enumeration order, or null when nothing matches.
        foreach (KeyValuePair<int, EquipmentInfo> item in PlayerInfomation.Instance.EquipmentBagData)
        {
            EquipmentInfo info = item.Value;
            if (info.ID == _ID)
            {
                return info;
            }
        }
        return null;
    }
    /// <summary>
    /// SrcBagID = 1 ser Equipment can get From Card. Equip slot begin from 1.
    /// SrcBagID !=1, Equipment get from Equipment bag.
    /// </summary>
    /// <param name="srcbagID"></param>
    /// <param name="srcslot"></param>
    /// <param name="equipslot"></param>
    /// <returns></returns>
    public static EquipmentInfo FindEquipmentInfo(int srcbagID, int srcslot, int equipslot)
    {
        EquipmentInfo findInfo = null;
        // For the card bag, srcslot picks the card and equipslot picks the equipment on it. For
        // the equipment bag, srcslot is the bag key and equipslot is ignored. Any other bag ID, or
        // any missing key, yields null.
        if (srcbagID == GameEnum.BAG_CARD)
        {
            //当前在卡牌背包，从Slot位置mcn
            if (PlayerInfomation.Instance.CardData.ContainsKey(srcslot) &&
               PlayerInfomation.Instance.CardData[srcslot].Equipments.ContainsKey(equipslot))
            {
                findInfo = PlayerInfomation.Instance.CardData[srcslot].Equipments[equipslot];
            }
        }
        else if(srcbagID==GameEnum.BAG_EQUIPMENT)
        {
            
            if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey(srcslot))
            {
                findInfo = PlayerInfomation.Instance.EquipmentBagData[srcslot];
            }
        }
        return findInfo;
    }
    /// <summary>
    /// SrcBagID = 1 ser Equipment can get From Card. Equip slot begin from 1.
    /// SrcBagID !=1, Equipment get from Equipment bag.
    /// </summary>
    /// <param name="srcbagID"></param>
    /// <param name="srcslot"></param>
    /// <param name="equipslot"></param>
    /// <returns></returns>
    public static CardInfo FindCardEquipmentInfo(int srcbagID, int srcslot, int equipslot)
    {
        CardInfo findInfo = null;
        //当前在卡牌背包，从Slot位置mcn
        if (srcbagID == GameEnum.BAG_CARD&&PlayerInfomation.Instance.CardData.ContainsKey(srcslot))
        {         
                findInfo = PlayerInfomation.Instance.CardData[srcslot];           
        }
        return findInfo;
    }
    /// <summary>
    /// power 
    /// </summary>
    /// <param name="_Info"></param>
    /// <returns></returns>
    public static float EquipmentUpgradeStarPowerUp(EquipmentInfo _Info)
    {
        float power = 0f;
        int star = _Info.Star;
        // Looks up the multiplier for the next star: star 3 reads entry 4. With no next-star
        // entry, the result is 1. Values below 1 are raised to 1, so the result is never below 1.
        if (!DataManager.Instance.EquipmentStarData.ContainsKey(star + 1))
        {
            return 1f;
        }
        power = DataManager.Instance.EquipmentStarData[star + 1].PowerUp;
        if (power < 1f)
        {
            return 1f;
        }
        return power;
    }
    /// <summary>
    /// 请求装备升级装备
    /// </summary>
    /// <param name="_EquipmentInfo"></param>
    public static void Request_Equipment_LevelupEquip(EquipmentInfo _EquipmentInfo, int _UpgradeNum)
    {
        PanelManagerCtrl.ShowWait();
        // The equipment must be equipped on a card, because OwnerCard is dereferenced without a
        // null check.
        byte BagID = (byte)_EquipmentInfo.OwnerCard.BagID;
        int SlotID = (int)_EquipmentInfo.OwnerCard.BagSlot;
        int MaterialSource = (int)0;
        int MaterialSlot = (int)_EquipmentInfo.BagSlot;
        // Sends the owner card's bag and slot, a material source of 0, the equipment's own bag
        // slot and the requested number of upgrades.
        if (CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.LevelupEquip(BagID, (uint)SlotID, (int)MaterialSource,
            (int)_EquipmentInfo.BagSlot, _UpgradeNum)))
        {
        }
    }
    /// <summary>
    /// 请求装备升级装备
    /// </summary>
    /// <param name="_EquipmentInfo"></param>
    public static void Request_Equipment_AutoLevelUpEquip(EquipmentInfo _EquipmentInfo)
    {
        // Like the manual level-up, this needs a non-null OwnerCard to address the card.
        byte BagID = (byte)_EquipmentInfo.OwnerCard.BagID;
        uint SlotID = (uint)_EquipmentInfo.OwnerCard.BagSlot;
        int targetSlot = (int)_EquipmentInfo.BagSlot;
        PanelManagerCtrl.ShowWait();
        if (CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.AutoLevelUpEquip(BagID, SlotID, (int)_EquipmentInfo.BagSlot)))
        {
        }
    }
    /// <summary>
    /// 请求装备突破装备
    /// </summary>
    /// <param name="_EquipmentInfo"></param>
    public static void Request_Equipment_EvolveEquip(EquipmentInfo _EquipmentInfo,vectorInt _vecInt)
    {
        // Both guards return before ShowWait, so a rejected request shows only a popup and sends
        // nothing.
        if (_EquipmentInfo.IsMaxEvolove)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EquipmentStrenghtMax"));
            return;
        }
        // The level limit applies only to equipment on a card with valid sub data. For example,
        // EvolveLimitLevel 30 with Level 25 shows the popup formatted with 30.
        if (_EquipmentInfo.IsVaildEquipmentSudData && _EquipmentInfo.OwnerCard != null && _EquipmentInfo.EvolveLimitLevel > _EquipmentInfo.Level)
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_LimitLevel_Equipment"), _EquipmentInfo.EvolveLimitLevel));
            return;
        }
        PanelManagerCtrl.ShowWait();
        vectorInt vecInt = new vectorInt();
        byte BagID = 0;
        uint SlotID =0;
        int NodeId = 0;

        // Unequipped items are addressed by their own bag and slot, and NodeId stays 0. Equipped
        // items are addressed by the owner card, and NodeId becomes the key of the card's first
        // equipment whose ID matches.
        if (_EquipmentInfo.OwnerCard == null)
        {
            BagID = (byte)_EquipmentInfo.BagID;
            SlotID = (uint)_EquipmentInfo.BagSlot;
        }
        else
        {
            BagID = (byte)_EquipmentInfo.OwnerCard.BagID;
            SlotID = (uint)_EquipmentInfo.OwnerCard.BagSlot;
            foreach (KeyValuePair<int, EquipmentInfo> item in _EquipmentInfo.OwnerCard.Equipments)
            {
                EquipmentInfo findeEquipmentInfo = item.Value;
                if (findeEquipmentInfo.ID == _EquipmentInfo.ID)
                {
                    NodeId = item.Key;
                    break;
                }
            }
        }

        // The caller's _vecInt is what gets sent, together with the bag, slot and node chosen
        // above.
        if (CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.EvolveEquip(BagID, SlotID,_vecInt,NodeId)))
        {
        }
    }
}
