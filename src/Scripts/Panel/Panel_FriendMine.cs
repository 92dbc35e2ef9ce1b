/*
 * Shows a friend's mine in one of two modes: an invite the player can accept, set from
 * MineHoleInviteInfo, or a mine the player already assists, set from MineHoleSimpleInfo. Each
 * SetMineInfo overload fills in the remaining time, hourly output, collected resources and owner
 * portrait, stores its info, and records the mode in isInvite. The view button later uses isInvite
 * to pick which stored info to show. Accepting the invite arrives as a MenuObject event that swaps
 * the help button for the player's own portrait. Start destroys the top UI dialog and the back
 * button shows it again.
 */
using UnityEngine;

public class Panel_FriendMine : MonoBehaviour {

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_ViewBtn;
    [SerializeField]
    private XUIButton m_HelpBtn;

    [SerializeField]
    private NGUILabel m_Remaing;
    [SerializeField]
    private NGUILabel m_Produce;
    [SerializeField]
    private NGUILabel m_Cumulatove;

    [SerializeField]
    private NGUITexture m_TitleIcon;
    [SerializeField]
    private NGUITexture m_MineResIcon;
    [SerializeField]
    private NGUILabel m_MineResInfo;
    [SerializeField]
    private MinePlayerInfo m_FriendInfo;
    [SerializeField]
    private MinePlayerInfo m_SelfInfo;

    private MineHoleInviteInfo m_InviteInfo;
    private MineHoleSimpleInfo m_OuccpyInfo;

    /// <summary>
    /// Copied from the info when a SetMineInfo overload runs, and not changed anywhere else in this
    /// class.
    /// </summary>
    private int m_MineLeftTime;

    /// <summary>
    /// Set to 1 by the invite overload and 2 by the assisted-mine overload. It starts at 1, so
    /// LookDelegate reads m_InviteInfo until one of the overloads runs.
    /// </summary>
    private int isInvite = 1;

    void Start()
    {
        MenuObject.Instance.onAcceptInviteForMineHoleResult += onAcceptInviteForMineHoleResult;
        PanelManagerCtrl.DestroyDialog("TopUI_Dlg");
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_HelpBtn.AddClickDelegate(HelpDelegate);
        m_ViewBtn.AddClickDelegate(LookDelegate);
    }

    void Update()
    {
        // Rebuilds the remaining-time label every frame from m_MineLeftTime.
        string timeLeftStr = PlayerInfoDataTool.LeftTime03_Hour(m_MineLeftTime);
        m_Remaing.text = string.Format(StringLoc.Loc("UI_Mine_Remaining"), timeLeftStr);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onAcceptInviteForMineHoleResult -= onAcceptInviteForMineHoleResult;
    }

    /// <summary>
    /// The ID and account arguments are ignored. The player's own portrait, level and nickname fill
    /// the helper slot, and the help button is hidden.
    /// </summary>
    void onAcceptInviteForMineHoleResult(long ID, string account)
    {
        m_SelfInfo.Set(PlayerInfomation.Instance.PortraitId, PlayerInfomation.Instance.Level, PlayerInfomation.Instance.NickName);
        NGUITools.SetActive(m_SelfInfo.gameObject, true);
        NGUITools.SetActive(m_HelpBtn.gameObject, false);
    }

    public void SetMineInfo(MineHoleInviteInfo info)
    {
        isInvite = 1;
        m_MineLeftTime = info.leftMineTime;
        m_Produce.text = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), info.mineProduceSpeed, CardTool.MineResourcesIcon(info.mineLevel.Get(), info.mineProduceType.Get()));
        m_Cumulatove.text = GetCumulativeProductionTxt(info.CollectResouces, info.mineLevel.Get(), info.mineProduceType.Get());
        m_FriendInfo.Set(info.inviterPortrait, info.inviterLevel, info.inviteNickname);
        NGUITools.SetActive(m_HelpBtn.gameObject, true);
        NGUITools.SetActive(m_SelfInfo.gameObject, false);
        m_InviteInfo = info;
        SetMineResInfo(info.mineLevel.Get(), info.mineProduceType.Get());
    }

    public void SetMineInfo(MineHoleSimpleInfo info)
    {
        isInvite = 2;

        m_MineLeftTime = info.mineLeftTime;
        m_Produce.text = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), info.mineProduceSpeed, 
            CardTool.MineResourcesIcon(info.mineLevel.Get(), info.mineProduceType.Get()));
        m_Cumulatove.text = GetCumulativeProductionTxt(info.currentCanGetResources, info.mineLevel.Get(), info.mineProduceType.Get());
        m_FriendInfo.Set(info.portrait, info.mineOwnerLevel, info.mineOwnerNick);
        // The assistant slot takes its level and nickname from the assistant fields and its
        // portrait from info.portrait.
        m_SelfInfo.Set(info.portrait, info.assistantLevel, info.assistantNick);
        NGUITools.SetActive(m_HelpBtn.gameObject, false);
        NGUITools.SetActive(m_SelfInfo.gameObject, true);
        m_OuccpyInfo = info;
        SetMineResInfo(info.mineLevel.Get(), info.mineProduceType.Get());
    }

    private void SetMineResInfo(int lv, int type)
    {
        ResourceManager.LoadTexture(m_TitleIcon, CardTool.MineTitleResourcesIcon(lv, type));
        m_TitleIcon.MakePixelPerfect();

        m_MineResInfo.text = "+" + CardTool.MineResourcesType(type);
        ResourceManager.LoadTexture(m_MineResIcon, CardTool.MineTitleResourcesIcon(lv, type));
        m_MineResIcon.MakePixelPerfect();
    }

    string GetCumulativeProductionTxt(mapIntInt resources, int lv, int type)
    {
        int num = 0;
        // The collected-resources map is keyed by the ID that CardTool.GetDevilID derives from the
        // mine level and type. A missing key shows 0.
        int key = CardTool.GetDevilID(lv, type);
        if (resources.ContainsKey(key))
        {
            num = resources[key];
        }

        string str = string.Format(StringLoc.Loc("UI_Mine_CumulativeProduction"), num, CardTool.MineResourcesIcon(lv, type));

        return str;
    }

    void LookDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MineCardTips_Dlg");
        Panel_MineCardTips dialog = PanelManagerCtrl.GetDialogComponent<Panel_MineCardTips>("MineCardTips_Dlg");
        dialog.HideBtn();
        // Invite mode shows the inviter's portrait and nickname together with the player's own
        // level and guild name. The guild name is empty if the player has no clan.
        if (isInvite == 1)
        {
            int lv = PlayerInfomation.Instance.Level;

            string gname = string.Empty;
            if (PlayerInfomation.Instance.Clan != null)
            {
                gname = PlayerInfomation.Instance.Clan.ClanName;
            }

            dialog.Set(m_InviteInfo.inviterPortrait, lv, m_InviteInfo.inviteNickname, gname, PlayerInfoDataTool.GetBuffText(m_InviteInfo.buflist), m_InviteInfo.CardInfo);
        }
        else
        {
            // Assisted mode takes every field, including the owner's guild, from the stored
            // MineHoleSimpleInfo.
            dialog.Set(m_OuccpyInfo.portrait, m_OuccpyInfo.mineOwnerLevel, m_OuccpyInfo.mineOwnerNick, m_OuccpyInfo.mineOwnerInGuild, PlayerInfoDataTool.GetBuffText(m_OuccpyInfo.buflist), m_OuccpyInfo.cardinfo);
        }
    }

    /// <summary>
    /// Builds buff text for keys 0 to 3, each with its own localised format. A null map gives an
    /// empty string. Every entry adds a trailing space, whether or not it matched.
    /// </summary>
    private string GetBuffText(mapIntInt buflist)
    {
        if (buflist == null)
        {
            return string.Empty;
        }

        string str = string.Empty;

        foreach (var item in buflist)
        {
            int buffKey = item.Key;
            int buffValue = item.Value;

            Debug.LogError("Buff: key:" + buffKey + " tValue:" + buffValue);

            // Example: a map with key 1 → 5 and key 3 → 0 yields the tBuffShui text formatted with
            // 5, plus two spaces, all wrapped in the colour tags.
            if (buffKey == 1 && buffValue != 0)
            {
                str += string.Format(StringLoc.Loc("tBuffShui"), buffValue);
            }
            else if (buffKey == 0 && buffValue != 0)
            {
                str += string.Format(StringLoc.Loc("tBuffhuo"), buffValue);
            }
            else if (buffKey == 2 && buffValue != 0)
            {
                str += string.Format(StringLoc.Loc("tBufffeng"), buffValue);
            }
            else if (buffKey == 3 && buffValue != 0)
            {
                str += string.Format(StringLoc.Loc("tBufftu"), buffValue);
            }

            str += " ";
        }

        // The [b41010] tag colours the whole string and [-] restores the previous colour.
        return "[b41010]" + str + "[-]";
    }

    /// <summary>
    /// Passes m_InviteInfo, which only the invite overload sets. The help button is shown only in
    /// invite mode.
    /// </summary>
    void HelpDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("SelectCard_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SelectCard>("SelectCard_Dlg").Set(m_InviteInfo);
    }

    void BackDelegate(GameObject tObj)
    {
        // Shows the top UI that Start destroyed again before moving back.
        PanelManagerCtrl.ShowDialog("TopUI_Dlg");
        PanelManagerCtrl.MoveBack();
    }
}
