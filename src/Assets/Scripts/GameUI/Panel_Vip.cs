/*
 * Drives the VIP screen, which shows the player's VIP level and gold progress, a
 * sideways-scrolling list with one privilege text block per VIP level, and a recharge list that
 * fills in gradually. Start reads the current and maximum level from PlayerInfomation, hooks up
 * the buttons, fills the level header, progress and privilege list, starts the recharge coroutine,
 * and offsets the privilege grid so the player's level page is in view. m_CurVipLv is shared by
 * Start, the arrow handlers and CheckBtn, and it tracks which level page is in view. The recharge
 * and privilege views are swapped so that only one view, and the button leading to the other, is
 * visible at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_Vip : MonoBehaviour
{
    #region 界面
    [SerializeField] private XUIButton m_BackBtn;   //返回按钮
    [SerializeField] private XUIButton m_RechargeBtn;   //充值btn
    [SerializeField] private XUIButton m_PrivilegeBtn;   //特权btn
    [SerializeField] private XUIButton m_LeftBtn;   //左切换btn
    [SerializeField] private XUIButton m_RightBtn;   //右切换btn

    [SerializeField] private NGUIGrid m_PrivilegeGrid;   //特权列表
    [SerializeField] private NGUIGrid m_RechargeGrid;   //充值列表
    [SerializeField] private NGUIDraggablePanel m_Panel;   //特权列表

    [SerializeField] private NumItem m_VipLv1;

    [SerializeField] private NumItem m_VipLv3;
    [SerializeField] private NumItem m_VipLv4;
    [SerializeField] private NumItem m_VipLv5;

    [SerializeField] private NGUISlider m_VipProgress;
    [SerializeField] private NGUILabel m_VipExp;
    [SerializeField] private NGUILabel m_NeedGold;
    [SerializeField] private NGUILabel m_VipItem;


    [SerializeField] private GameObject m_Recharge;   //充值
    [SerializeField] private GameObject m_Privilege;   //特权
    [SerializeField] private RechargeItem m_RechargeItem;
    #endregion

    #region 变量
    /// <summary>
    /// The level page in view. It starts at the player's level, moves by one per arrow click, and
    /// CheckBtn keeps it within m_MinVipLv..m_MaxVipLv by hiding the arrow at each bound.
    /// </summary>
    private int m_CurVipLv = 3;
    private int m_MinVipLv = 1;
    private int m_MaxVipLv = 1;
    #endregion

    #region UNITY回调
    void Start()
    {
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }
        m_MaxVipLv = PlayerInfomation.Instance.VipMaxLevel;
        m_CurVipLv = PlayerInfomation.Instance.VIPLevel;

        // InitVipList builds no page for level 0, so a level-0 player starts on the level 1 page,
        // which is also the minimum.
        if (m_CurVipLv == 0)
        {
            m_CurVipLv = 1;
        }
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_RechargeBtn.AddClickDelegate(RechargeDelegate);
        m_PrivilegeBtn.AddClickDelegate(PrivilegeDelegate);
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_RightBtn.AddClickDelegate(RightDelegate);
        // This has to come after the two assignments above, because the arrow visibility depends
        // on both the current and maximum level.
        CheckBtn();
        VipInfo();
        InitVipList();
        StartCoroutine(CreateItem());
        float x = m_PrivilegeGrid.gameObject.transform.localPosition.x;
        float y = m_PrivilegeGrid.gameObject.transform.localPosition.y;
        // Because level 0 was moved up to 1 above, the else branch only runs for a negative level.
        if (m_CurVipLv > 0)
        {
            // Shifts the grid left by one cell per level, then adds 160. For example, with x = 0,
            // cellWidth = 200 and level 3, the new x is -(0 + 600) + 160 = -440, and z is forced
            // to -1.
            m_PrivilegeGrid.gameObject.transform.localPosition = new Vector3(-(x + m_PrivilegeGrid.cellWidth * (m_CurVipLv)) + 160, y, -1);

        }
        else
        {
            m_PrivilegeGrid.gameObject.transform.localPosition = new Vector3(x + m_PrivilegeGrid.cellWidth * (m_CurVipLv), y, -1);
        }

        // The screen opens on the recharge view, with the privilege button offered.
        NGUITools.SetActive(m_Privilege, false);
        NGUITools.SetActive(m_Recharge, true);
        NGUITools.SetActive(m_PrivilegeBtn.gameObject, true);
        NGUITools.SetActive(m_RechargeBtn.gameObject, false);
    }

    void Update()
    {

    }
    #endregion

    #region 函数
    IEnumerator CreateItem()
    {

        // The values are copied into a list so they can be sorted. The comparer puts month cards
        // first, because true compares greater than false and the comparison is reversed, and then
        // orders by ascending Id. For example, a non-card with Id 1 and a month card with Id 5
        // come out as 5, 1.
        var tList = new List<ChargeItemData>(DataManager.Instance.ChargeItemData.Values);
        tList.Sort((ChargeItemData a, ChargeItemData b) => a.IsMonthCard == b.IsMonthCard ? a.Id.CompareTo(b.Id) : b.IsMonthCard.CompareTo(a.IsMonthCard));
        int i = 0;
        int imax = tList.Count;
        for (; i < imax; i++)
        {
            // Each item, the first one included, waits one frame plus 0.13 seconds, so the list
            // appears one entry at a time.
            yield return null;
            yield return new WaitForSeconds(0.13f);
            // The name passed is the 1-based position, and the flag is true only for the last
            // entry.
            CreateRechargeItem(tList[i].Id, i + 1, i == imax - 1);
        }
    }

    void CreateRechargeItem(int pID, int pName, bool flag)
    {
        GameObject tObj = NGUITools.AddChild(m_RechargeGrid.gameObject, m_RechargeItem.gameObject);
        RechargeItem item = tObj.GetComponent<RechargeItem>();
        item.Set(pID);
        tObj.name = string.Format("{0:00}", pName.ToString());
        // ShowBg gets false only for the last item and true for every other item.
        item.ShowBg((!flag));
        // The grid is repositioned after every addition so that each new entry is laid out as soon
        // as it appears.
        m_RechargeGrid.Reposition();
    }

    /// <summary>
    /// Only waits one frame plus 0.13 seconds; it creates nothing.
    /// </summary>
    IEnumerator InitInfoCreate()
    {
        yield return null;
        yield return new WaitForSeconds(0.13f);
    }

    /// <summary>
    /// Clones the hidden m_VipItem label once for each non-zero level in VIPLevelData. It fills
    /// each clone with that level's entries from VIPnewVIPData, then lays out the grid once at the
    /// end.
    /// </summary>
    void InitVipList()
    {
        foreach (var value in DataManager.Instance.VIPLevelData)
        {
            var item = value.Value;
            if (item.VipLevel == 0)
                continue;
            var tempVip = DataManager.Instance.VIPnewVIPData[item.VipLevel];
            // The clone is made visible explicitly, so the template itself can stay inactive.
            GameObject tObj = NGUITools.AddChild(m_PrivilegeGrid.gameObject, m_VipItem.gameObject);
            NGUITools.SetActive(tObj, true);
            var label = tObj.GetComponent<NGUILabel>();
            SetVipContent(label, "fReplayHardMode", tempVip.BuyLevelAttackNum);
            SetVipContent(label, "fReplayLostIsland", tempVip.LsReset);
            SetVipContent(label, "fLostIslandmultiplier", tempVip.LsReWard);
            if (tempVip.GoldShortTime > 0)
            {
                // Integer division truncates. For example, GoldShortTime 150 gives 150 / 60 = 2,
                // so 22 is shown.
                SetVipContent(label, "fFreePremiumSummon", (24 - tempVip.GoldShortTime / 60));
            }
            // A Sweeping value of 1 or 2 picks which localized purge name goes into the line; any
            // other value adds no line.
            if (tempVip.Sweeping == 1)
            {
                label.text = label.text + string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tPurge")) + "\n";
            }
            else if (tempVip.Sweeping == 2)
            {
                label.text = label.text + string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tSuperPurge")) + "\n";
            }
            SetVipContent(label, "fRestoreHope", tempVip.BuyHopeNum);
            SetVipContent(label, "fGoldtoSoulCoinExchange", tempVip.TouchStone);
            SetVipContent(label, "fRestoreRaidBossBattles", tempVip.RaidbossNum);
            SetVipContent(label, "tVipMine", tempVip.MineMaxNum);
        }
        m_PrivilegeGrid.Reposition();
    }

    /// <summary>
    /// Appends one localized line, with value as its format argument, to the label's existing text.
    /// Zero, negative values and 999999 add nothing.
    /// </summary>
    private void SetVipContent(NGUILabel label, string text, int value)
    {
        if (value > 0 && value != 999999)
        {
            label.text = label.text + string.Format(StringLoc.Loc(text), value) + "\n";
        }
    }

    /// <summary>
    /// Fills the header level number, the progress bar, the exp text and the gold-to-next text.
    /// Progress is VIPGold / VIPNextGold as a float, so 300 / 1000 gives 0.3. At the maximum level
    /// the bar is forced full, the text shows VIPNextGold/VIPNextGold, and the needed gold shows
    /// "0".
    /// </summary>
    private void VipInfo()
    {
        m_VipLv1.Set(PlayerInfomation.Instance.VIPLevel);
        float tProgress = (float)PlayerInfomation.Instance.VIPGold / (float)PlayerInfomation.Instance.VIPNextGold;
        // Only the slider is null-checked; the labels below are used directly.
        if (m_VipProgress != null)
        {
            m_VipProgress.sliderValue = tProgress;
            if (PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
            {
                m_VipProgress.sliderValue = 1;
            }
        }
        m_VipExp.text = string.Format("{0}/{1}", PlayerInfomation.Instance.VIPGold, PlayerInfomation.Instance.VIPNextGold);
        if (PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
        {
            m_VipExp.text = string.Format("{0}/{1}", PlayerInfomation.Instance.VIPNextGold, PlayerInfomation.Instance.VIPNextGold);
        }
        if (PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
        {
            m_NeedGold.text = string.Format(StringLoc.Loc("tToNextLevel"), "0");
        }
        else
        {
            m_NeedGold.text = string.Format(StringLoc.Loc("tToNextLevel"), PlayerInfomation.Instance.VIPNeedGold.ToString());
        }

    }

    /// <summary>
    /// The panel springs one cell width to the right, with strength 20, to bring the previous
    /// level's page into view. CheckBtn then updates the arrows and the neighbour numbers.
    /// </summary>
    private void LeftDelegate(GameObject _Obj)
    {
        m_CurVipLv -= 1;
        // Only x is moved; y and z are reset to 0.
        Vector3 pos = new Vector3(m_Panel.gameObject.transform.localPosition.x + m_PrivilegeGrid.cellWidth * (1), 0, 0);
        var sp = SpringPanel.Begin(m_Panel.gameObject, pos, 20);
        CheckBtn();
    }

    private void RightDelegate(GameObject _Obj)
    {
        m_CurVipLv += 1;
        // A negative cell offset scrolls toward the next, higher level's page.
        Vector3 pos = new Vector3(m_Panel.gameObject.transform.localPosition.x + m_PrivilegeGrid.cellWidth * (-1), 0, 0);
        var sp = SpringPanel.Begin(m_Panel.gameObject, pos, 20);
        CheckBtn();
    }

    /// <summary>
    /// 左右按钮控制
    /// </summary>
    private void CheckBtn()
    {
        // Each arrow and its neighbour number are hidden at their bound. For example, with max 10
        // and current 10, the right arrow and m_VipLv5 are hidden, while m_VipLv3 shows 10 and
        // m_VipLv4 shows 9.
        m_LeftBtn.gameObject.SetActive(m_CurVipLv > m_MinVipLv);
        m_RightBtn.gameObject.SetActive(m_CurVipLv < m_MaxVipLv);
        m_VipLv4.gameObject.SetActive(m_CurVipLv > m_MinVipLv);
        m_VipLv5.gameObject.SetActive(m_CurVipLv < m_MaxVipLv);
        m_VipLv3.Set(m_CurVipLv);
        m_VipLv4.Set(m_CurVipLv - 1);
        m_VipLv5.Set(m_CurVipLv + 1);
    }

    /// <summary>
    /// Shows the recharge view and swaps the header button so it leads to privileges.
    /// </summary>
    private void RechargeDelegate(GameObject tObj)
    {
        NGUITools.SetActive(m_Recharge, true);
        NGUITools.SetActive(m_Privilege, false);
        NGUITools.SetActive(m_PrivilegeBtn.gameObject, true);
        NGUITools.SetActive(m_RechargeBtn.gameObject, false);
    }

    /// <summary>
    /// Shows the privilege view and swaps the header button so it leads back to recharge.
    /// </summary>
    private void PrivilegeDelegate(GameObject tObj)
    {
        NGUITools.SetActive(m_Recharge, false);
        NGUITools.SetActive(m_Privilege, true);
        NGUITools.SetActive(m_PrivilegeBtn.gameObject, false);
        NGUITools.SetActive(m_RechargeBtn.gameObject, true);
    }

    public delegate void OnBackDelegate();
    /// <summary>
    /// When a subscriber is attached, it replaces the default PanelManagerCtrl.MoveBack behaviour
    /// of the back button.
    /// </summary>
    public event OnBackDelegate onBackDelegate;

    void BackDelegate(GameObject tObj)
    {
        if (onBackDelegate != null)
        {
            onBackDelegate();
        }
        else
        {
            PanelManagerCtrl.MoveBack();
        }
    }

    #endregion
}
