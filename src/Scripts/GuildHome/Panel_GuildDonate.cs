/*
 * Guild donation panel: on start it hooks four MenuObject events, numbers each donate item from 1,
 * then sets the remaining-donation count and button states. UpdateState allows one donation unless
 * the stored donate time falls on today's system date, and reruns on the donate-level-up event. A
 * gold shortfall sets a flag so the next dialog-close event also closes this panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Panel_GuildDonate : MonoBehaviour
{
    [SerializeField]
    private TweenScale m_TweenPanel;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private NGUILabel m_DonateNumText;
    [SerializeField]
    private List<GuildDonateMoneyItem> m_ItemList;

    /// <summary>
    /// Set only by a gold shortfall and cleared once on_CloseDlg closes the panel; a coin shortfall
    /// leaves it unset.
    /// </summary>
    private bool m_IsGoldFail;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        MenuObject.Instance.onClanDonateLevelUp += UpdateState;
        MenuObject.Instance.OnNoEnoughGold += On_NoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin += On_NoEnoughCoin;
        MenuObject.Instance.onCloseDlg += on_CloseDlg;
        Init();
    }

    void OnDestroy()
    {
        // Removes the same handlers Start added, so these events stop reaching this panel after it
        // is destroyed.
        MenuObject.Instance.onClanDonateLevelUp -= UpdateState;
        MenuObject.Instance.OnNoEnoughGold -= On_NoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin -= On_NoEnoughCoin;
        MenuObject.Instance.onCloseDlg -= on_CloseDlg;
    }

    void Init()
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Items are numbered from 1, so three items get 1, 2 and 3.
            m_ItemList[i].Set(i + 1);
        }
        UpdateState();
    }

    void UpdateState()
    {
        // Reads the stored time as seconds since 1970-01-01, so 86400 gives 1970-01-02; only the
        // date parts are compared.
        DateTime time = new DateTime(1970, 1, 1).AddSeconds(PlayerInfomation.Instance.Clan.MyDonateTime);
        if (time.Date == SyncTime.GetSystemTime().Date)
        {
            PlayerInfomation.Instance.GuildDonateLeftNum = 0;
        }
        else
        {
            PlayerInfomation.Instance.GuildDonateLeftNum = 1;
        }
        m_DonateNumText.text = string.Format(StringLoc.Loc("tDonateNumLeft"), PlayerInfomation.Instance.GuildDonateLeftNum, GameEnum.GuildDonateMaxNum);
        if (PlayerInfomation.Instance.GuildDonateLeftNum > 0)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].UpdateBtnState(true);
            }
        }
        else
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].UpdateBtnState(false);
            }
        }
    }

    void CloseBtnDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }

    private void On_NoEnoughGold()
    {
        m_IsGoldFail = true;
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    private void On_NoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }

    private void on_CloseDlg()
    {
        // Other dialog closes leave this panel open.
        if (m_IsGoldFail)
        {
            PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
            m_IsGoldFail = false;
        }
    }
}
