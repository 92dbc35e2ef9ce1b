/*
 * Fills a popup with another player's level, name, guild, team text, icon and card slots, and
 * closes it with a short shrink tween. The opener calls Set once the panel exists, and a callback
 * given through SetOnClick runs when the main button is pressed. The close button, the background
 * button and the back input registered in Start all go through DestroyBackPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineCardTips : MonoBehaviour
{
    public delegate void OnClickBtn();
    public OnClickBtn onClickBtn;
    [SerializeField]
    TweenScale m_TweenPanel;

    [SerializeField]
    XUIButton m_BgCloseBtn;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    XUIButton m_Btn;
    [SerializeField]
    PlayerIconItem m_PlayerIcon;
    [SerializeField]
    NGUILabel m_PlayerLv;
    [SerializeField]
    NGUILabel m_PlayerName;
    [SerializeField]
    NGUILabel m_GuildName;
    [SerializeField]
    NGUILabel m_TeamProperty;
    [SerializeField]
    NGUILabel m_Fuse;
    [SerializeField]
    NGUILabel m_BtnName;
    // 卡片列表
    [SerializeField]
    List<Cardholder> m_CardList = new List<Cardholder>();
    [SerializeField]
    List<Cardholder> m_FuseCardList = new List<Cardholder>();
    /// <summary>
    /// Registering here and unregistering in OnDestroy ties the back handler to this panel's
    /// lifetime; the fuse label starts hidden.
    /// </summary>
    void Start()
    {
        InputManager.Instance.Register(DestroyBackPanel);

        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_BgCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_Btn.AddClickDelegate(OnClickBtnDelegate);

        NGUITools.SetActive(m_Fuse.gameObject, false);
    }
    void Update()
    {
    }
    void OnDestroy()
    {
        InputManager.Instance.UnRegister(DestroyBackPanel);
    }

    public void Set(int role, int lv, string name, string guild, string team, SDefCardArrayInfo cardInfo)
    {
        m_PlayerLv.text = lv.ToString();
        m_PlayerName.text = name;
        m_GuildName.text = guild;
        m_TeamProperty.text = team;

        SetCard(cardInfo);
        m_PlayerIcon.Set(role);
    }

    void SetCard(SDefCardArrayInfo CardArray)
    {
        // With 5 slots and 3 items, slots 0-2 show cards and slots 3-4 are hidden; items past the
        // slot count are not shown.
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (i < CardArray.iteminfos.Count)
            {
                SItemInfo cardInfo = (SItemInfo)CardArray.iteminfos[i];
                CardInfo info = new CardInfo(cardInfo.ID);
                m_CardList[i].Set(info);
                NGUITools.SetActive(m_CardList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_CardList[i].gameObject, false);
            }
        }
    }
    void SetFuseCard(int count)
    {
        for(int i=0;i<m_FuseCardList.Count;i++)
        {
            if (i < count)
            {
                NGUITools.SetActive(m_FuseCardList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_FuseCardList[i].gameObject, false);
            }
        }
    }

    public void HideBtn()
    {
        NGUITools.SetActive(m_Btn.gameObject, false);
    }

    public void SetOnClick(string btnName,OnClickBtn onClick)
    {
        // Only the callback is stored, and a later call replaces the earlier one.
        onClickBtn = onClick;
    }

    void OnClickBtnDelegate(GameObject tObj)
    {
        if (onClickBtn != null)
        {
            onClickBtn();
        }
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
    void DestroyBackPanel()
    {
        // The camera stays locked while the 0.2 second reverse tween plays, and TweenClosePanel
        // unlocks it after destroying the dialog; with no tween the dialog is destroyed at once.
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += TweenClosePanel;
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }
    void TweenClosePanel(NGUITweener _Tween)
    {
        // Clearing the tween makes a later DestroyBackPanel call destroy the dialog directly
        // instead of playing the tween again.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    }
}
