/*
 * Drives the main card detail view. Set(CardInfo) refreshes the icon, name, equipment slots,
 * stars, shard progress, stat labels and button visibility, and shows the card's model through a
 * ModelUICamera rendered onto m_BossTexture. Start subscribes to the level-up and model animation
 * events and wires the buttons; OnDestroy unsubscribes and destroys the model camera's object.
 * Buttons open the equipment panel or the find-way dialog, send star-upgrade or upgrade-all
 * requests, or play an attack animation. onUpgradeCardStar is called from outside after a
 * successful star upgrade.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyCardInfo : MonoBehaviour
{
    #region Object Reference
    [SerializeField]
    private NGUILabel m_TypeDesLab;

    [SerializeField]
    private GameObject m_UpgardeAllVfX;
    #endregion

    #region Labels
    [SerializeField]

    private NGUISprite m_Sprite;

    [SerializeField]
    private NGUILabel m_CardName;

    [SerializeField]
    private List<EquipmentHolder01> m_EquipmentHolderList;

    [SerializeField]
    private NGUILabel m_LvLab;

    [SerializeField]
    private NGUILabel m_PowerLab;

    [SerializeField]
    private NGUILabel m_CostMoney;

    [SerializeField]
    private List<NGUISprite> m_StartObjList;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private NGUISlider m_ExpSlider;

    [SerializeField]
    private NGUILabel m_ExpLab;

    [SerializeField]
    private Cardholder m_SplitCardHolder;

    [SerializeField]
    private XUIButton m_UpgradeStarBtn;

    [SerializeField]
    private XUIButton m_RongheCardBtn;

    [SerializeField]
    private XUIButton m_AddSplitCardBtn;

    [SerializeField]
    private NGUISprite m_TypeSpirte;

    [SerializeField]
    private XUIButton m_UpgradeAllBtn;

    [SerializeField]
    private CardRedIcon m_CardEquipmentAllUpgradeIcon;

    [SerializeField]
    private NGUITexture m_BossTexture;

    [SerializeField]
    private PlayVfxItem m_CardLevelUpVFX;

    [SerializeField]
    private XUIButton m_ModelBtn;
    #endregion

    #region private
    /// <summary>
    /// Created on the first refresh, replaced when the model ID changes, and destroyed in
    /// OnDestroy.
    /// </summary>
    private ModelUICamera m_ModelUICamera;

    private CardInfo m_CardInfo;

    [SerializeField]
    private GameObject m_VFXUpgardeStar;
    #endregion

    #region Init
    void Start()
    {
        MenuObject.Instance.onVFX_CardLevelUp += VFX_CardLevelUp;
        MenuObject.Instance.onDoMoelAnimation += OnDoMoelAnimation;
        Init();
    }

    void OnDestroy()
    {
        if (m_ModelUICamera != null)
        {
            Destroy(m_ModelUICamera.gameObject);
        }

        MenuObject.Instance.onVFX_CardLevelUp -= VFX_CardLevelUp;
        MenuObject.Instance.onDoMoelAnimation -= OnDoMoelAnimation;
    }
    #endregion

    private void Init()
	{
		InitDelegate();
	}

	private void InitDelegate()
	{
		for(int i = 0; i < m_EquipmentHolderList.Count; i++)
		{
			// Each equipment holder needs an XUIButton on the same object for its click to be
			// wired.
			m_EquipmentHolderList[i].GetComponent<XUIButton>().AddClickDelegate(EquipmentDelegate);
		}

        m_UpgradeStarBtn.AddClickDelegate(UpgradeStarDelegate);
        m_AddSplitCardBtn.AddClickDelegate(AddSplitCardDelegate);

        m_RongheCardBtn.AddClickDelegate(RongheDelegate);
        m_UpgradeAllBtn.AddClickDelegate(UpgardeUpAllDelegate);

        m_ModelBtn.AddClickDelegate(ModelAnimationDelegate);
	}

	private void InitInfo()
	{
        InitInfo_CardIcon();
		InitInfo_Name();
		InitInfo_Equipment();
        InitInfo_Start();
        InitInfo_Exp();
        InitInfo_CardType();
		InitInfo_Other();
        InitInfo_Hide();
        InitInfoModelUI(m_CardInfo.Data.ModelID);
        m_CardEquipmentAllUpgradeIcon.Set(m_CardInfo);
        m_UpgardeAllVfX.gameObject.SetActive(m_CardInfo.CanEquipmentLevel);
	}

    private void InitInfo_CardIcon()
    {
        if (m_Sprite != null)
        {
            m_Sprite.spriteName = CardTool.CardIcon_Attribute(m_CardInfo);
            m_Sprite.MakePixelPerfect();
        }
    }
	/// <summary>
	/// 初始化标题
	/// </summary>
	private void InitInfo_Name()
	{
		m_CardName.text = m_CardInfo.CardName;
		// The size is reset on every refresh before FitLabel, so each card's name is fitted
		// starting from the same size.
		m_CardName.fontSize = 48;
		m_CardName.FitLabel();
	}

    /// <summary>
    /// 初始化装备
    /// </summary>
    private void InitInfo_Equipment()
    {
		// The n-th equipment goes to the n-th holder, so the holder list must be at least as long
		// as the card's equipment list.
		int _Index = 0;

        // Fragments have no equipment of their own, so slots are filled from the equipment list
        // configured for the real card ID.
        if(m_CardInfo.IsFragment)
        {
            int _CardID = CardTool.CardRealID(m_CardInfo);

            if (DataManager.Instance.EquipmentCardData.ContainsKey(_CardID))
            {
                EquipmentCardData _CardData = DataManager.Instance.EquipmentCardData[_CardID];
                foreach (KeyValuePair<int, int> kp in _CardData.EquipmentList)
                {
                    EquipmentInfo _Info = new EquipmentInfo(kp.Value, m_CardInfo);
                    m_EquipmentHolderList[_Index].Set(_Info);
                    _Index++;
                }
            }
        }
        else
        {
            foreach (KeyValuePair<int, EquipmentInfo> kp in m_CardInfo.Equipments)
            {
                // This check must run before Set, because it compares what the holder showed
                // before with the new equipment.
                if (IsCardEquipmentLevel(_Index, kp.Value))
                {
                    m_EquipmentHolderList[_Index].GetComponent<PlayVfxItem>().StartVfx();
                }

                m_EquipmentHolderList[_Index].Set(kp.Value);
                _Index++;
            }
        }
    }

    private bool IsCardEquipmentLevel(int _Index, EquipmentInfo _Info)
    {
        // Returns true only when the holder already shows equipment of the same owner card at a
        // different level, which is the case when the same card is refreshed after a level change.
        // Switching to another card gives false, so no effect plays.
        if (_Index < 0 || _Index >= m_EquipmentHolderList.Count || m_EquipmentHolderList[_Index].Equipment == null)
        {
            return false;
        }

        if(m_EquipmentHolderList[_Index].Equipment.Info.OwnerCard.DataID != _Info.OwnerCard.DataID)
        {
            return false;
        }

        if(m_EquipmentHolderList[_Index].Equipment.Info.Level != _Info.Level)
        {
            return true;
        }

        return false;
    }

    private void InitInfoModelUI(int _ModelUI)
    {
        // The first call creates the camera for any ID, even 0. Later calls rebuild it only for a
        // nonzero, different ID, and keep the previous vertical local position.
        if (m_ModelUICamera == null)
        {
            m_ModelUICamera = ModelUICamera.Create(_ModelUI);
            m_ModelUICamera.SetHolder(m_BossTexture);
        }
        else if (_ModelUI != 0 && m_ModelUICamera.GetModeID() != _ModelUI)
        {
            float _LocalPosY = m_ModelUICamera.gameObject.transform.localPosition.y;
            Destroy(m_ModelUICamera.gameObject);
            m_ModelUICamera = null;

            m_ModelUICamera = ModelUICamera.Create(_ModelUI); ;
            m_ModelUICamera.SetHolder(m_BossTexture);
            m_ModelUICamera.transform.localPosition = new Vector3(0, _LocalPosY, 0);
        }
    }

    private void InitInfo_Start()
    {
        // Star rows are visible only for indices below the number of star data entries. The first
        // Star rows are filled, so Star 3 with 5 rows gives 3 filled and 2 empty.
        int _Star = m_CardInfo.Star;
        for (int i = 0; i < m_StartObjList.Count; i++)
        {
            m_StartObjList[i].gameObject.SetActive(i < DataManager.Instance.CardStarData.Count);
            if (i < _Star)
            {
                m_StartObjList[i].GetComponent<NGUISprite>().spriteName = "stars_1";
            }
            else
            {
                m_StartObjList[i].GetComponent<NGUISprite>().spriteName = "stars_0";
            }
        }
    }

	private void InitInfo_CardType()
	{

	}

    private void InitInfo_Exp()
    {
        // Shows owned shards over the number needed. For example, 12 of 30 gives a slider value of
        // 0.4, and a need of 0 gives a full bar. If anything throws, the label and bar are
        // cleared.
        try
        {
            m_SplitCardHolder.Set(new CardInfo(GetCardSplitID()));
            CardInfo _Info = GetCardSplit();
            if (_Info == null)
            {
                m_ExpLab.text = string.Format("{0}/{1}", 0,CardTool.CardUpgradeStarNeedShardNum(m_CardInfo));
                m_ExpSlider.sliderValue =  0;
            }
            else
            {
                int Star_Up_Num = CardTool.CardUpgradeStarNeedShardNum(m_CardInfo);
                m_ExpLab.text = string.Format("{0}/{1}", _Info.Count, Star_Up_Num) ;
                if (Star_Up_Num != 0)
                {
                    m_ExpSlider.sliderValue = (float)_Info.Count / (float)Star_Up_Num;
                }
                else
                {
                    m_ExpSlider.sliderValue = 1;
                }
            }
        }
        catch (System.Exception e)
        {
			LogManager.Log_Error("InitInfo_Exp Init Error" + e.Message);
            m_ExpLab.text = string.Empty;
            m_ExpSlider.sliderValue = 0;
        }
        
    }

    private CardInfo GetCardSplit()
    {
        CardInfo _Info = CardTool.GetSomeIDItemInfo(GetCardSplitID());

        return _Info;
    }

    private int GetCardSplitID()
    {
        int _DataID = m_CardInfo.DataID;
        // The shard item ID is the MergeId of the card's item data; the dictionary indexer throws
        // if the DataID is missing, which InitInfo_Exp catches.
        int _CardSplitID = DataManager.Instance.ItemData[_DataID].MergeId;

        return _CardSplitID;
    }

	private void InitInfo_Other()
	{
        // The UI_LV format receives level, maximum level and power, in that order.
        m_LvLab.text = string.Format(StringLoc.Loc("UI_LV"), m_CardInfo.Level, GameEnum.CardMaxLevel, m_CardInfo.Power);

        m_PowerLab.text = string.Format(StringLoc.Loc("UI_Power"), m_CardInfo.Power);

        m_CostMoney.text = string.Format(StringLoc.Loc("UI_Cost"), m_CardInfo.Cost);

        m_TypeSpirte.spriteName = CardTool.GetCardAttackSpriteType(m_CardInfo.DataID);
        m_TypeSpirte.MakePixelPerfect();

        m_TypeDesLab.text = CardTool.GetCardAttackType(m_CardInfo.DataID);

        m_VFXUpgardeStar.gameObject.SetActive(m_CardInfo.CanStar);
    }

    private void InitInfo_Hide()
    {
        // The fuse button is hidden for every card; star and upgrade-all are hidden for fragments.
        m_RongheCardBtn.gameObject.SetActive(false);
        m_UpgradeStarBtn.gameObject.SetActive(!m_CardInfo.IsFragment);
        m_UpgradeAllBtn.gameObject.SetActive(!m_CardInfo.IsFragment);
    }

	private void EquipmentDelegate(GameObject _Obj)
	{
		EquipmentHolder _holder = _Obj.GetComponent<EquipmentHolder>();
        // Only equipment held in the card bag opens the equipment panel.
        if (_holder != null && _holder.Equipment != null && _holder.Equipment.Info.BagID == GameEnum.BAG_CARD)
        {
            PanelManagerCtrl.BringIn("HomeEquipment_Panel", SwitchType.None);
            PanelManagerCtrl.GetPanelComponent<Panel_HomeEquipment>("HomeEquipment_Panel").Set(_holder.Equipment.Info, m_CardInfo);
        }
	}


    /// <summary>
    /// 突破升星
    /// </summary>
    private void UpgradeStarDelegate(GameObject _Obj)
    {
        // A request is sent only when the shard need is nonzero and enough shards are owned; a
        // need of 0 does nothing.
        CardInfo _Info = GetCardSplit();

        int _CardSplitNum = CardTool.CardUpgradeStarNeedShardNum(m_CardInfo);

        if (_Info != null && _CardSplitNum != 0)
        {
            if (_CardSplitNum <= _Info.Count)
            {
                RequestTool.Request_UpgradeCardStarReq(m_CardInfo, _Info);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eItemError_NeedShards"), null);
            }
            
        }
        else if (_Info == null && _CardSplitNum != 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eItemError_NeedShards"), null);
        }
    }

    private void AddSplitCardDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowDialog("FindWay_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_FindWay>("FindWay_Dlg").Set(GetCardSplitID());
    }

    private void RongheDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.ShowPopup("等待后续功能", null);
    }

    private void UpgardeUpAllDelegate(GameObject _Obj)
    {
        // Nothing happens unless the card reports that its equipment can be levelled.
        if (m_CardInfo.CanEquipmentLevel)
        {
            RequestTool.Request_LevelupAllEquipResult(m_CardInfo);
        }
    }

    private void ModelAnimationDelegate(GameObject _Obj)
    {
        if (m_ModelUICamera != null)
        {
            // Random.value lies in [0,1], so this is 0 or 1, or 2 when the value is exactly 1. Any
            // nonzero result plays the summon attack.
            int TmpNumber = (int)(Random.value * 2);
            if (TmpNumber == 0)
            {
                m_ModelUICamera.DoAnimation(AnimationGroup.ClipType.Clip_Attack1, WrapMode.Once);
            }
            else
            {
                m_ModelUICamera.DoAnimation(AnimationGroup.ClipType.Clip_Attack_Summon, WrapMode.Once);
            }
        }
    }

    private void VFX_CardLevelUp()
    {
        // A level-up plays the cheer animation together with the level-up effect.
        OnDoMoelAnimation();
        m_CardLevelUpVFX.StartVfx();
    }

    private void OnDoMoelAnimation()
    {
        if (m_ModelUICamera != null) { m_ModelUICamera.DoAnimation(AnimationGroup.ClipType.Clip_Cheer, WrapMode.Once); }
    }

	public void Set(CardInfo _Info)
	{
		m_CardInfo = _Info;
		InitInfo();
	}

    /// <summary>
    /// 升星成功表现
    /// </summary>
    public void onUpgradeCardStar()
    {
        // The old info is captured before CardTool builds the upgraded one, so the success dialog
        // can show both. The animation-end notice is sent once the dialog has been set.
        CardInfo _OldInfo = m_CardInfo;
        CardInfo _NewInfo = CardTool.GetNewCardInfo(m_CardInfo);

        PanelManagerCtrl.ShowDialog("CardEvolveSuccess_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_CardEvolveSuccess>("CardEvolveSuccess_Dlg").Set(_OldInfo, _NewInfo);

        MenuObject.Instance.On_LobbyCardUpgradeStarAnimEnd();
    }
}
