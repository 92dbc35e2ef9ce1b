/*
 * Draws one mine slot from a MineHoleSimpleInfo. Set shows the private layout when mineType is 0
 * and the public layout otherwise, filling MinePlayerInfo widgets with owner, helper, buff and
 * reward text. The reward text joins CardTool's icon for the mine with the amount
 * GetCumulativeProductionTxt reads from currentCanGetResources. It replaces the owner's base info
 * only once the mine has expired or is marked invalid.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineItem : MonoBehaviour {

    [SerializeField]GameObject m_PrivateMine;
    [SerializeField]GameObject m_PublicMine;
    [SerializeField]NGUITexture m_Bg;
    [SerializeField]MinePlayerInfo m_PrivatePlayer;
    [SerializeField]MinePlayerInfo m_PublicPlayer;
    [SerializeField]MinePlayerInfo m_FriendPlayer;
    MineHoleSimpleInfo m_Info;

    public void Set( MineHoleSimpleInfo tInfo)
    {
        // Both layouts are hidden first so a reused item drops the previous mine's layout; a null
        // info ends here with both hidden.
        NGUITools.SetActive(m_PrivateMine, false);
        NGUITools.SetActive(m_PublicMine, false);
        m_Info = tInfo;
        if (m_Info != null)
        {
            if (m_Info.mineType.Get() == 0)
            {
                NGUITools.SetActive(m_PrivateMine, true);
                // The private owner appears only with a nonempty owner nick and at least one card
                // entry. Its level label shows the local player's level, not a field of the info.
                NGUITools.SetActive(m_PrivatePlayer.gameObject, false);

                if (m_Info.mineOwnerNick != string.Empty && m_Info.cardinfo.iteminfos.Count > 0)
                {
                    NGUITools.SetActive(m_PrivatePlayer.gameObject, true);
                    m_PrivatePlayer.Set(m_Info.portrait, PlayerInfomation.Instance.Level, m_Info.mineOwnerNick);
                    string str = CardTool.InItIcon(m_Info) + "x" + GetCumulativeProductionTxt();
                    // Rewards show once the current time passes mineLeftTime or isMineValild is 0;
                    // before that the base info stays.
                    if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime || m_Info.isMineValild == 0)
                    {
                        m_PrivatePlayer.SetReward(str);
                    }
                }

                NGUITools.SetActive(m_PublicMine, false);
            }
            else
            {
                m_PublicPlayer.Set(m_Info.portrait, m_Info.mineOwnerLevel, m_Info.mineOwnerNick);
                m_FriendPlayer.Set(m_Info.portrait, m_Info.assistantLevel, m_Info.assistantNick);

                // Another player's valid mine shows only its owner. The player's own mine, or an
                // invalid one, goes on to the helper's buffs and the reward.
                if (m_Info.mineOwnerNick != PlayerInfomation.Instance.NickName && m_Info.isMineValild == 1)
                {
                    NGUITools.SetActive(m_FriendPlayer.gameObject, false);
                    NGUITools.SetActive(m_PublicPlayer.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(m_PublicPlayer.gameObject, true);
                    NGUITools.SetActive(m_FriendPlayer.gameObject, false);

                    // With no card entries the owner panel is hidden too, leaving the public
                    // layout with no player shown.
                    if (m_Info.cardinfo.iteminfos.Count > 0)
                    {
                        if (m_Info.assistantNick != string.Empty)
                        {
                            NGUITools.SetActive(m_FriendPlayer.gameObject, true);
                            // Passing true keeps the helper's base info visible next to the buff
                            // text.
                            m_FriendPlayer.SetReward(PlayerInfoDataTool.GetBuffText(m_Info.buflist), true);
                        }

                        string str = CardTool.InItIcon(m_Info) + "x" + GetCumulativeProductionTxt();
                        if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime || m_Info.isMineValild == 0)
                        {
                            m_PublicPlayer.SetReward(str);
                        }

                    }
                    else
                    {
                        NGUITools.SetActive(m_PublicPlayer.gameObject, false);
                    }
                }

                NGUITools.SetActive(m_PrivateMine, false);
                NGUITools.SetActive(m_PublicMine, true);
            }
        }
    }
    /// <summary>
    /// Builds a coloured buff line starting with a plus, adding a localized entry for each nonzero
    /// buff with key 0, 1 or 2. Every entry is followed by a space, so other keys add only the
    /// space. For example, {1:5} yields the tBuffShui text formatted with 5 inside the colour tags.
    /// </summary>
    string GetBuffText()
    {
        string buffItem = string.Empty;
        mapIntInt buffList = m_Info.buflist;
        bool isStart = false;
        foreach (KeyValuePair<int, int> buff in buffList)
        {
            if (!isStart)
            {
                isStart = true;
                buffItem += "+";
            }
            int key = buff.Key;
            int tValue = buff.Value;

            Debug.LogError("Buff: key:" + key + " tValue:" + tValue);
            if (key == 1 && tValue != 0)//1，水buff
            {
                buffItem += string.Format(StringLoc.Loc("tBuffShui"), tValue);
            }
            else
                if (key == 0 && tValue != 0)
                {
                    buffItem += string.Format(StringLoc.Loc("tBuffhuo"), tValue);
                }
                else
                    if (key == 2 && tValue != 0)
                    {
                        buffItem += string.Format(StringLoc.Loc("tBufffeng"), tValue);
                    }
            buffItem += " ";
        }
        return "[b41010]" + buffItem + "[-]";

    }
    public MineHoleSimpleInfo GetInfo()
    {
        return m_Info;
    }
    //获取累产的显示文本
    public int GetCumulativeProductionTxt()
    {
        // The resource id comes from the mine's level and produce type. A missing id gives 0, so
        // the reward reads as the icon followed by x0.
        int cumulativeProduction = 0;
        int cardLevel = m_Info.mineLevel.Get();
        int produceType = m_Info.mineProduceType.Get();
        int resourceType = CardTool.GetDevilID(cardLevel, produceType);
        if (m_Info.currentCanGetResources.ContainsKey(resourceType))
        {
            cumulativeProduction = m_Info.currentCanGetResources[resourceType];
        }
        return cumulativeProduction;
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
