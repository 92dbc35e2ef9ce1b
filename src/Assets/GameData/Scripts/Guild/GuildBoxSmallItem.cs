/*
 * One clickable reward box. Set stores the id and a state (0, 1 or 2) and redraws the sprite, cost
 * label, effect and button from it. A click uses the stored state either to ask the server to
 * unlock the box after a confirm dialog, or to buy its card bag. Server replies come back through
 * GuildBoxRewardItem, which calls Set again.
 */
using UnityEngine;

public class GuildBoxSmallItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Boxbtn;
    [SerializeField]
    private NGUISprite m_BoxSprit;
    [SerializeField]
    private NGUILabel m_CostLabel;
    [SerializeField]
    private GameObject m_VfxObj;

    private int m_BoxId;
    /// <summary>
    /// Last state passed to Set; BoxBtnDelegate reads it, and it changes only through Set.
    /// </summary>
    private int m_State;
    public int BoxId
    {
        get
        {
            return m_BoxId;
        }
    }

    void Start ()
    {
        m_Boxbtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(BoxBtnDelegate));
    }

    public void Set(int Id, int tState)
    {
        m_State = tState;
        m_BoxId = Id;
        // The id must be a key of the reward table, because the cost label is built from its entry
        // as icon then count.
        GuildBoxRewardData data = DataManager.Instance.GuildBoxRewardData[Id];
        m_CostLabel.text = string.Format("{0} {1}", PlayerInfoDataTool.GetSamllCostIcon(data.ActiveNeed), data.ActiveNeedCount.ToString());
        // State 0 leaves m_Boxbtn.isEnabled as it was; a click then does something only for the
        // next box in sequence.
        if (tState == 0)
        {
            m_BoxSprit.spriteName = BoxString(tState);
            m_BoxSprit.MakePixelPerfect();
            m_CostLabel.color = new Color(0x20 / 255.0f, 0x09/ 255.0f, 0x00/ 255.0f, 1.0f);
            m_VfxObj.SetActive(false);
            // The cost label shows only when Clan.MyJob is 2 or more, the same rank check that
            // gates unlocking in BoxBtnDelegate.
            if (PlayerInfomation.Instance.Clan.MyJob >= 2)
            {
                m_CostLabel.gameObject.SetActive(true);
            }
            else
            {
                m_CostLabel.gameObject.SetActive(false);
            }
        }
        else if (tState == 1)
        {
            
            m_BoxSprit.spriteName = BoxString(tState);
            m_BoxSprit.MakePixelPerfect();
            m_CostLabel.color = new Color(0xA3 / 255.0f, 0x04/ 255.0f, 0x00/ 255.0f, 1.0f);
            m_Boxbtn.isEnabled = true;
            m_VfxObj.SetActive(true);
            if (PlayerInfomation.Instance.Clan.MyJob >= 2)
            {
                m_CostLabel.gameObject.SetActive(true);
            }
            else
            {
                m_CostLabel.gameObject.SetActive(false);
            }
        }
        else if (tState == 2)
        {
            // State 2 disables the button and hides the cost and effect, so further clicks are
            // ignored.
            m_BoxSprit.spriteName = BoxString(tState);
            m_BoxSprit.MakePixelPerfect();
            m_Boxbtn.isEnabled = false;
            m_CostLabel.gameObject.SetActive(false);
            m_VfxObj.SetActive(false);
        }
    }

    /// <summary>
    /// Values other than 0, 1 and 2 fall back to the state-0 sprite.
    /// </summary>
    string BoxString(int _State)
    {
        if(_State == 0)
        {
            return "chest_2";
        }
        else if(_State == 1)
        {
            return "chest_1";
        }
        else if(_State == 2)
        {
            return "chest_0";
        }
        return "chest_2";
    }

    void BoxBtnDelegate(GameObject obj)
    {
        if(m_State == 0)
        {
            if (PlayerInfomation.Instance.Clan.MyJob >= 2)
            {
                // Only the box right after boxID can be unlocked: with boxID 3, box 4 opens the
                // confirm dialog and box 5 does nothing. The message shows the cost count and
                // icon, then the clan's Liveness with the same icon.
                if (PlayerInfomation.Instance.boxID + 1 == m_BoxId)
                {// 該箱子的前一個為已解鎖
                    string _Msg = string.Format(StringLoc.Loc("CClanUnlockBox"),
                        DataManager.Instance.GuildBoxRewardData[m_BoxId].ActiveNeedCount, PlayerInfoDataTool.GetSamllCostIcon(DataManager.Instance.GuildBoxRewardData[m_BoxId].ActiveNeed), 
                        PlayerInfomation.Instance.Clan.Liveness, PlayerInfoDataTool.GetSamllCostIcon(DataManager.Instance.GuildBoxRewardData[m_BoxId].ActiveNeed));
                    PanelManagerCtrl.ShowConfirm(_Msg, new PopUpEndEvent(UnLockBox));
                }
            }
            else
            {
                // Lower ranks get a notice popup for that same box instead of a confirm dialog.
                if (PlayerInfomation.Instance.boxID + 1 == m_BoxId)
                {// 該箱子的前一個為已解鎖
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("CClanUnlockBoxNotify"), null);
                }
            }
        }
        if(m_State == 1)
        {
            // State 1 buys the box's card bag; the ack handled by GuildBoxRewardItem moves it to
            // state 2.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBagForGuidBox(m_BoxId));
            PanelManagerCtrl.ShowWait();
        }
    }

    void UnLockBox(PopupEndResult Result)
    {
        // Only the OK result sends the unlock request; any other popup result does nothing.
        if (Result == PopupEndResult.PopUpEndResult_Ok)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Guild_UnlockBoxRequest(m_BoxId));
            PanelManagerCtrl.ShowWait();
        }
    }

}
