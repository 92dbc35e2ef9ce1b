/*
 * Shows one recharge offer and starts its purchase. Set looks up the offer's charge row by id,
 * then Init fills the labels, icon and first-purchase tip, and applies the player's month-card
 * status. Start subscribes InitBuyState and the month-card refresh to MenuObject events, so the
 * item updates after a successful charge or a month-card change; OnDestroy removes both handlers.
 * For month-card offers while the player's card is not permanent, Update rewrites the tip each
 * frame with the time left once under a day remains. Clicking buy either charges at once or first
 * asks for confirmation, with the charge then made in ShowPopD.
 */
using UnityEngine;
using System;

public class RechargeItem : MonoBehaviour
{
    [SerializeField]
    private BoxCollider m_Box;
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_Price;
    [SerializeField]
    private NGUILabel m_BuyGold;
    [SerializeField]
    private NGUILabel m_BuyTips;
    [SerializeField]
    private XUIButton m_BuyButton;

    /// <summary>
    /// Row from DataManager.Instance.ChargeItemData for m_RechargeID. It is assigned only in Set,
    /// when the id exists, and is read by Update, the refresh handlers and the buy handler.
    /// </summary>
    private ChargeItemData m_ChargeItemData;

    /// <summary>
    /// Key into the charge table, also used to build the icon texture name in LoadIcon.
    /// </summary>
    private int m_RechargeID;
    
    void Start()
    {
        // Handlers are attached here, not in Set, and detached in OnDestroy, so the MenuObject
        // singleton stops calling this item once it is destroyed.
        MenuObject.Instance.onChargeOK += InitBuyState;
        MenuObject.Instance.onUpdateMonthCardLeftDay += onUpdateMonthCardLeftDay;
    }

    void Update()
    {
        // Per the comments below, MonthCardType 2 is the permanent card. The countdown therefore
        // runs only for month-card offers while the player's card is not permanent.
        if (PlayerInfomation.Instance.MonthCardType.Get() != 2 && m_ChargeItemData.IsMonthCard)
        {
            TimeSpan time = SyncTime.GetLeftTime(PlayerInfomation.Instance.MonthCardTimeOut);
            if (time.TotalSeconds > 0)
            {
                // With a day or more left, this per-frame path leaves the text alone, so the day
                // count written by onUpdateMonthCardLeftDay stays. For example, 3h 12m 5s left
                // shows 3, 12 and 5.
                if (time.TotalDays < 1)
                {
                    //每秒更新月卡时间
                    m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDayTime"), time.Hours, time.Minutes, time.Seconds);
                }
            }
            else
            {
                //月卡过期
                m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"), 0);
            }
        }
    }

    void OnDestroy()
    {
        MenuObject.Instance.onChargeOK -= InitBuyState;
        MenuObject.Instance.onUpdateMonthCardLeftDay -= onUpdateMonthCardLeftDay;
    }

    public void Set(int pRechargeID)
    {
        m_RechargeID = pRechargeID;
        // An unknown id leaves the item unfilled and the button without a click handler.
        if(DataManager.Instance.ChargeItemData.ContainsKey(m_RechargeID))
        {
            m_ChargeItemData = DataManager.Instance.ChargeItemData[m_RechargeID];
            Init();
            m_BuyButton.AddClickDelegate(BuyButtonDelegate);
        }
    }

    /// <summary>
    /// Shows the first-purchase reward tip only while the player's first-recharge record has no
    /// entry keyed by this offer's Value. It only toggles visibility, so the tip text comes from
    /// InitInfo.
    /// </summary>
    void InitBuyState()
    {
        //设置第一次充值状态
        if(PlayerInfomation.Instance.firstRechardData.ContainsKey(DataManager.Instance.ChargeItemData[m_RechargeID].Value))
        {
            //不是第一次购买,隐藏提示信息
            NGUITools.SetActive(m_BuyTips.gameObject, false);
        }
        else
        {
            //还没有购买，显示提示信息
            NGUITools.SetActive(m_BuyTips.gameObject, true);
        }
    }

    /// <summary>
    /// Updates tip text and buy-button state for the two month-card offer kinds and leaves other
    /// offers untouched. A MonthCardLeftDay of -1 or less means no card. The single-card offer is
    /// buyable only when the player's card is not permanent and 5 or fewer days remain; for
    /// example, 6 days left disables it. The permanent offer stays buyable unless the player
    /// already has a permanent card.
    /// </summary>
    void onUpdateMonthCardLeftDay()
    {
        if (m_ChargeItemData.IsNormalSingleMonthCard)
        {   
            //设置剩余天数
            if (PlayerInfomation.Instance.MonthCardLeftDay <= -1)
            {
                {
                    //没有购买月卡
                    m_BuyTips.text = string.Format(StringLoc.Loc("UI_NomouthCardLeftDay"));
                }     
            }
            else
            {
                if (PlayerInfomation.Instance.MonthCardType.Get() == 2)
                {
                    //永久月卡
                    m_BuyTips.text = string.Format(StringLoc.Loc("UI_ForevermouthCardLeftDay"));
                }
                else
                {
                    // With 0 days left on a non-permanent card, no branch writes the text, so the
                    // text from InitInfo or Update remains.
                    if (PlayerInfomation.Instance.MonthCardLeftDay >= 1)
                    {
                        //还有天数就购买月卡
                        m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"),
                            PlayerInfomation.Instance.MonthCardLeftDay >= 0 ? PlayerInfomation.Instance.MonthCardLeftDay : 0);
                    }
                }
            }
            //设置购买状态
            if (PlayerInfomation.Instance.MonthCardType.Get() == 2)
            {
                //永久月卡不能购买普通月卡
                m_BuyButton.isEnabled = false;
            }
            else
            {
                if (PlayerInfomation.Instance.MonthCardLeftDay <= 5)
                {
                    m_BuyButton.isEnabled = true;
                }
                else
                {
                    m_BuyButton.isEnabled = false;
                }
            }
        }
        else if (m_ChargeItemData.IsNormalForeverMonthCard)
        {
            //设置剩余天数
            if (PlayerInfomation.Instance.MonthCardLeftDay <= -1)
            {
                {
                    //没有购买月卡
                    m_BuyTips.text = string.Format(StringLoc.Loc("UI_NomouthForeverCardLeftDay"));
                }
            }
            else
            {
                if (PlayerInfomation.Instance.MonthCardType.Get() == 2)
                {
                    //永久月卡
                    m_BuyTips.text = string.Format(StringLoc.Loc("UI_ForevermouthCardLeftDay"));
                }
                else
                {
                    if (PlayerInfomation.Instance.MonthCardLeftDay >= 1)
                    {
                        //还有天数就购买月卡
                        m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"),
                            PlayerInfomation.Instance.MonthCardLeftDay >= 0 ? PlayerInfomation.Instance.MonthCardLeftDay : 0);
                    }
                }

            }
            //设置购买状态
            if (PlayerInfomation.Instance.MonthCardType.Get() == 2)
            {
                m_BuyButton.isEnabled = false;
            }
            else
            {
                m_BuyButton.isEnabled = true;
            }
        }
    }


    /// <summary>
    /// Order matters. InitInfo sets the tip text, while InitBuyState only toggles its visibility.
    /// onUpdateMonthCardLeftDay runs last so month-card offers end with the day-count text instead
    /// of InitInfo's generic tip.
    /// </summary>
    void Init()
    {
        //设置第一次充值状态
        InitBuyState();
        InitInfo();
        LoadIcon();
        onUpdateMonthCardLeftDay();
    }

    void InitInfo()
    {
        m_BuyGold.text = m_ChargeItemData.Price;
        if(m_ChargeItemData.IsMonthCard)
        {
            // Only month-card offers get an enabled box collider.
            m_Box.enabled = true;
            m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardTips"));
            m_Price.text = string.Format(StringLoc.Loc("UI_mouthCardRechargeGold"));
        }
        else
        {
            m_Box.enabled = false;
            m_BuyTips.text = string.Format(StringLoc.Loc("UI_FirstBuyReward"));
            // Normal offers put the amount from Value into the localized recharge text.
            m_Price.text = string.Format(StringLoc.Loc("UI_RechargeGold"), m_ChargeItemData.Value);
        }
    }
    void LoadIcon()
    {
        // Ids are zero-padded to two digits: 7 loads Gold_07 and 12 loads Gold_12.
        ResourceManager.LoadTexture(m_Icon, string.Format("Gold_{0:00}", m_RechargeID));
    }

    void BuyButtonDelegate(GameObject gObj)
    {
        // IsChargeMonthCard is set before any charge or confirm popup, so it is already in place
        // when Charge runs, whether directly or from ShowPopD.
        if (!m_ChargeItemData.IsMonthCard)
        {
            //这是个常规充值选项
            PlayerInfomation.Instance.IsChargeMonthCard = false;
            ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
        }
        else
        {
            //这是个月卡充值选项
            PlayerInfomation.Instance.IsChargeMonthCard = true;
            // Type 0 with days left is the temporary card. Switching to the single month card asks
            // for confirmation; the permanent offer charges right away.
            if (PlayerInfomation.Instance.MonthCardLeftDay > 0 && PlayerInfomation.Instance.MonthCardType.Get() == 0)
            {
                //当前为临时月卡
                if (m_ChargeItemData.IsNormalSingleMonthCard)
                {
                    string context = string.Format(StringLoc.Loc("UI_TempToMonthCard"));
                    PanelManagerCtrl.ShowConfirm(context,ShowPopD);
                }
                else
                {
                    //这是永久月卡
                    ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
                }
            }
            else if (PlayerInfomation.Instance.MonthCardType.Get() == 1)
            {
                //当前为普通月卡
                if (m_ChargeItemData.IsNormalSingleMonthCard)
                {
                    // Holding a regular card with days left asks before buying another one. Once
                    // it has run out, the charge goes through directly.
                    if (PlayerInfomation.Instance.MonthCardLeftDay > 0)
                    {
                        string context = string.Format(StringLoc.Loc("UI_MonthToMonthCard"));
                        PanelManagerCtrl.ShowConfirm(context, ShowPopD);
                    }
                    else
                    {
                        ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
                    }
                }
                else if (m_ChargeItemData.IsNormalForeverMonthCard)
                {
                    string context = string.Format(StringLoc.Loc("UI_MonthToForever"));
                    PanelManagerCtrl.ShowConfirm(context, ShowPopD);
                }
            }
            else
            {
                // No card, or a temporary card with no days left, charges without confirmation. A
                // permanent-card holder also reaches this branch, but onUpdateMonthCardLeftDay
                // keeps both month-card buttons disabled in that case.
                ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
            }
        }
    }

    void ShowPopD(PopupEndResult Result)
    {
        // Only the Button1 result charges; any other popup result ends without a purchase.
        if(PopupEndResult.Button1 == Result)
        ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
    }

    public void ShowBg(bool flag)
    {

    }
}
