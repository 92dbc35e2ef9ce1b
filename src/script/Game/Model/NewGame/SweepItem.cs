/*
 * Sweep controls for one stage. Set stores the map id and shows the sweep group only when
 * MapStarInfo has more than zero stars for it. Start wires both buttons with a one-second click
 * interval and listens for bag changes. Each button first checks the VIP sweep permission and
 * shows a level-up tip if it fails. It then checks remaining attacks and hands off to the VIP
 * attack check when none are left. Only then does it send the single or multi-sweep request.
 */
using System.Collections.Generic;
using UnityEngine;

public class SweepItem : MonoBehaviour
{
    private int m_MapID;
    [SerializeField]
    private NGUILabel m_SweepTenNum;
    [SerializeField]
    private GameObject m_SweepObj;
    [SerializeField]
    private XUIButton m_SweepBtn;
    [SerializeField]
    private XUIButton m_SweepTenBtn;

    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onBagNotifyItem += On_BagNotifyItem;

        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onBagNotifyItem -= On_BagNotifyItem;
    }



    void Init()
    {


        InitDelegate();
        InitSweepNum();
    }

    /// <summary>
    /// Fixed count shown in the multi-sweep label.
    /// </summary>
    int MaxSweep()
    {
        return 5;
    }

    void InitInfo()
    {
        // With MaxSweep returning 5, the localized label receives 5.
        m_SweepTenNum.text = string.Format(StringLoc.Loc("UI_Sweep3Time"), MaxSweep());

        //判断当前关卡是否有星
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_MapID))
        {
            int star = PlayerInfomation.Instance.MapStarInfo[m_MapID];
            if (star > 0)
            {
                m_SweepObj.SetActive(true);
            }
            else
            {
                m_SweepObj.SetActive(false);
            }
        }
        else
        {
            m_SweepObj.SetActive(false);
        }
    }

    void InitSweepNum()
    {
    }

    void InitDelegate()
    {
        // Both buttons get the same one-second click interval before their handlers are attached.
        m_SweepBtn.ResetClickInteval(1f);
        m_SweepBtn.AddClickDelegate(SweepDelegate);

        m_SweepTenBtn.ResetClickInteval(1f);
        m_SweepTenBtn.AddClickDelegate(SweepTenDelegate);
    }

    void SweepDelegate(GameObject _Obj)
    {
        CVIPType _TempType = new CVIPType((uint)VIP_AuthorityKey.Enum_Auth_MapPureSweep);
        Dictionary<string, int> _TempDic = new Dictionary<string, int>();
        // This key selects the normal sweep permission; SweepTenDelegate passes
        // VIPDicKey_SuperPure against the same authority type.
        _TempDic.Add("VIPDicKey_Pure", 1);
        if (!PlayerInfoDataTool.VIP_AuthorityCheck(_TempType, _TempDic))
        {
            string tips = string.Format(StringLoc.Loc("UI_LevelUPVIPForSweep"), GameEnum.SweepLevel);
            PanelManagerCtrl.ShowPopup(tips);
            return;
        }

        // With zero or fewer attacks left, the request is skipped and the map id goes to the VIP
        // attack check.
        if (MapTool.LeftMapAttackNum(m_MapID) <= 0)//没次数了
        {
            Dictionary<string, int> _TempDic1 = new Dictionary<string, int>();
            _TempDic1.Add("VIPDicKey_MapID", m_MapID);
            PlayerInfoDataTool.VIP_Check(new CVIPType((uint)VIP_ChallengeKey.Enum_Auth_MapAttack), _TempDic1);
            return;
        }
        RequestTool.Request_SweepMapReq(m_MapID);
    }

    void SweepTenDelegate(GameObject _Obj)
    {
        CVIPType _TempType = new CVIPType((uint)VIP_AuthorityKey.Enum_Auth_MapPureSweep);
        Dictionary<string, int> _TempDic = new Dictionary<string, int>();
        _TempDic.Add("VIPDicKey_SuperPure", 1);
        if (!PlayerInfoDataTool.VIP_AuthorityCheck(_TempType, _TempDic))
        {
            string tips = string.Format(StringLoc.Loc("UI_LevelUPVIPForSuperSweep"), GameEnum.SupperSweepLevel);
            PanelManagerCtrl.ShowPopup(tips);
            return;
        }

        if (MapTool.LeftMapAttackNum(m_MapID) <= 0)//没次数了
        {
            Dictionary<string, int> _TempDic1 = new Dictionary<string, int>();
            _TempDic1.Add("VIPDicKey_MapID", m_MapID);
            PlayerInfoDataTool.VIP_Check(new CVIPType((uint)VIP_ChallengeKey.Enum_Auth_MapAttack), _TempDic1);
            return;
        }
        RequestTool.Request_SupperSweepMapReq(m_MapID);
    }

    void AddSweepDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowDialog("BuyItem_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_BuyItem>("BuyItem_Dlg").Set(GameEnum.SweepTicketID);
    }

    public void On_BagNotifyItem(int BagID, int BagSlot)
    {
        // Only BAG_BANK changes are handled, and only when the slot exists in ItemBagData and now
        // holds a sweep ticket.
        if (BagID == GameEnum.BAG_BANK)
        {
            if (!PlayerInfomation.Instance.ItemBagData.ContainsKey(BagSlot))
            {
                return;
            }
            UseItemInfo _ItemInfo = PlayerInfomation.Instance.ItemBagData[BagSlot];
            if (_ItemInfo.ID == GameEnum.SweepTicketID)
            {
                InitSweepNum();
            }
        }
    }
    /// <summary>
    /// Set can run before Start, because Start only wires handlers and does not read m_MapID.
    /// </summary>
    public void Set(int _MapID)
    {
        m_MapID = _MapID;
        InitInfo();
    }
}
