/*
 * Stores and restores battle team line-ups and login details in Unity PlayerPrefs. Team entries
 * are kept per player by appending the current NickName to a fixed prefix. Each public team method
 * maps the CBattleTeam kind (PVE, PVP or the lost-island team) to a pair of prefixes and forwards
 * to a private overload. Saving writes a marker key plus a "+"-joined list of numbers, one per
 * team position. Loading reads that list back and resolves each number against PlayerInfomation's
 * CardData.
 */
using UnityEngine;

/// <summary>
/// 本地存储信息类。
/// </summary>
public class LocalSaveInfoTool
{
    #region PVE_Team_Info
    static string Key_Team_Pve_ = "Key_Team_Pve_";
    static string Key_Team_Lostisland_ = "Key_Team_Lostisland_";
    static string Key_Team_Pvp_ = "Key_Team_Pvp_";
    static string Key_Deck_Team_Pve_ = "Key_Deck_Team_Pve_";
    static string Key_Deck_Team_Lostisland_ = "Key_Deck_Team_Lostisland_";
    static string Key_Deck_Team_Pvp_ = "Key_Deck_Team_Pvp_";
    /// <summary>
    /// A team kind matching none of the three branches writes nothing.
    /// </summary>
    public static void SaveTeamBattle(DeckInfo _Info, CBattleTeam _BattleTeam)
    {
        if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_PVE) { SaveTeamBattle(_Info, Key_Team_Pve_, Key_Deck_Team_Pve_); }
        else if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_PVP) { SaveTeamBattle(_Info, Key_Team_Pvp_, Key_Deck_Team_Pvp_); }
        else if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_Lostidland) { SaveTeamBattle(_Info,Key_Team_Lostisland_, Key_Deck_Team_Lostisland_); }
    }
    private static void SaveTeamBattle(DeckInfo _Info, string _TeamKey, string _TeamInfo)
    {
        // The marker key holds the nickname itself, and loading requires both this key and the
        // deck key to exist before reading anything.
        PlayerPrefs.SetString( _TeamKey+ PlayerInfomation.Instance.NickName, PlayerInfomation.Instance.NickName);
        string DeckTxt = string.Empty;
        for (int index = 0; index < GameEnum.TeamMaxNum; index++)
        {
            // Positions run from 0 to TeamMaxNum - 1, and -1 fills any position that is empty or
            // holds a card from another bag, so the text always has TeamMaxNum entries; for three
            // positions holding bag slot 7, nothing and bag slot 4, the result is "7+-1+4".
            string tempStr = index == 0 ? string.Empty : "+";
            if (_Info.CardSlot.ContainsKey(index))
            {
                if (_Info.CardSlot[index].BagID == GameEnum.BAG_CARD)
                {
                    tempStr = tempStr + _Info.CardSlot[index].BagSlot;
                }
                else
                {
                    tempStr = tempStr + (-1);
                }
            }
            else
            {
                tempStr = tempStr + (-1);
            }
            DeckTxt = DeckTxt + tempStr;
        }
        PlayerPrefs.SetString(_TeamInfo+ PlayerInfomation.Instance.NickName, DeckTxt);
        // Flushes both keys to disk at once so they are persisted together.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// An unmatched team kind returns the empty DeckInfo created first.
    /// </summary>
    public static DeckInfo GetTeamBattle(CBattleTeam _BattleTeam)
    {
        DeckInfo deckInfo = new DeckInfo();
        if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_PVE) { deckInfo = GetTeamBattle(Key_Team_Pve_, Key_Deck_Team_Pve_); }
        else if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_PVP) { deckInfo = GetTeamBattle(Key_Team_Pvp_, Key_Deck_Team_Pvp_); }
        else if (_BattleTeam.Get() == CBattleTeam.CBattleTeam_Lostidland) { deckInfo = GetTeamBattle(Key_Team_Lostisland_, Key_Deck_Team_Lostisland_); }
        return deckInfo;
    }
    private static DeckInfo GetTeamBattle(string _TeamKey, string _TeamInfo)
    {
        DeckInfo deckInfo = new DeckInfo();
        // A MissionState of 0 yields an empty team without consulting stored data.
        if (PlayerInfomation.Instance.MissionState == 0)
        {
            return deckInfo;
        }
        // For these four MissionState values the stored line-up is ignored, and the team is the
        // first five non-fragment cards in CardData's enumeration order, placed at positions 0 to
        // 4.
        if (PlayerInfomation.Instance.MissionState == 10101 || PlayerInfomation.Instance.MissionState == 10102 ||
            PlayerInfomation.Instance.MissionState == 10103 || PlayerInfomation.Instance.MissionState == 10104)
        {
            int slot = 0;
            foreach (var item in PlayerInfomation.Instance.CardData)
            {
                CardInfo card = item.Value;
                if(!card.IsFragment)
                {
                    deckInfo.CardSlot.Add(slot, card);
                    slot++;
                }
                if (slot >= 5) { break; }
            }
            return deckInfo;
        }
        if (PlayerPrefs.HasKey(_TeamKey+ PlayerInfomation.Instance.NickName) &&
                PlayerPrefs.HasKey(_TeamInfo+ PlayerInfomation.Instance.NickName))
        {
            string DeckTxt = PlayerPrefs.GetString( _TeamInfo+ PlayerInfomation.Instance.NickName);
            // Text shorter than three characters is skipped entirely, giving an empty team.
            if (DeckTxt.Length >= 3)
            {
                string[] sKeys = DeckTxt.Split('+');
                for (int i = 0; i < sKeys.Length; i++)
                {
                    try
                    {
                        // Each entry's index in the split text becomes the team position, and the
                        // parsed number is used as a CardData key; "-1" or an unknown key leaves
                        // that position empty, while a non-numeric entry is logged and skipped
                        // without stopping the loop.
                        int SlotID = int.Parse(sKeys[i]);
                        if (PlayerInfomation.Instance.CardData.ContainsKey(SlotID))
                        {
                            CardInfo card = PlayerInfomation.Instance.CardData[SlotID];
                            if (!card.IsFragment)
                            {
                                deckInfo.CardSlot.Add(i, card);
                            }
                        }
                    }catch(System.Exception e)
                    {
                        Debug.LogError("Loc Team Info is Error."+e.Message+"deckTxt:"+ DeckTxt);
                    }
                }
            }
        }
        return deckInfo;
    }
   

    #endregion
    public static void SaveNickNameInLocal()
    {
        // Overwrites the last-login keys and the login type, then deletes any stored KGPassword
        // entry before flushing to disk.
        PlayerPrefs.SetString("KNickName", PlayerInfomation.Instance.NickName);
        PlayerPrefs.SetString("KGUserName", PlayerInfomation.Instance.UserName);
        PlayerPrefs.SetString("kRecentServerID", PlayerInfomation.Instance.ServerID);
        PlayerPrefs.SetString("kRecentServerName", PlayerInfomation.Instance.ServerName);
        PlayerPrefs.SetInt(PlayerInfomation.Instance.KEY_LoginType, Panel_StartNew.LoginType);
        PlayerPrefs.DeleteKey("KGPassword");
        PlayerPrefs.Save();
    }
}
