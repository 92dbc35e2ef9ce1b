/*
 * Shows one raid boss: name and level, remaining HP text and bar, attribute icon, a rendered
 * model, the selected drop reward and a live countdown. Set stores the server boss record and
 * fills the panel once. Update then re-reads that record every frame, counting down to the start
 * and then to the end. Once the end passes, it requests a new boss list, shows a wait indicator
 * and drops the record, so the countdown stops until Set is called again. The change button opens
 * an item-selection dialog over the boss's drop list, and UpdateDropReward re-reads the stored
 * drop index to refresh the reward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossInfoItem : MonoBehaviour
{
    [SerializeField]private NGUISprite m_TypeSprite;
    [SerializeField]
    private NGUILabel m_BossName;
    [SerializeField]
    private NGUILabel m_RemainHp;
    [SerializeField]
    private NGUISlider m_RemainHpBar;
    [SerializeField]
    private NGUILabel m_RemainTimeDes;
    [SerializeField]
    private NGUILabel m_RemainTime;
    [SerializeField]
    private List<NGUISprite> m_WeakIcon;
    [SerializeField]
    private BaseBagHolder m_ItemHolder;
    
    [SerializeField]
    private XUIButton m_ChangeBtn;
    
    [SerializeField]
    private List<GameObject> m_CurrentBossInfo;
    
    [SerializeField]private NGUITexture m_BossTexture;
    /// <summary>
    /// Owned by this panel: the old camera is destroyed before a new one is created and again in
    /// OnDestroy, so at most one is alive.
    /// </summary>
    private ModelUICamera m_ModelUICamera;
    
    
    private int ChanggeBossInfoFrame;
    private int ChanggeBossInfoFrameMax;
    
    /// <summary>
    /// Null or a bossID of 0 means no active boss, which Update and IsStartBoss both test; the
    /// InitInfo helpers and ChangeDelegate read it without that test, so Set must run first.
    /// </summary>
    private SBossInfo m_SBossInfo;

    // Use this for initialization
    private void Start()
    {
        Init();
    }

    private void OnDestroy()
    {
        if(m_ModelUICamera != null)
        {
            Destroy(m_ModelUICamera.gameObject);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (m_SBossInfo != null && m_SBossInfo.bossID != 0)
        {
            // A left time at or below zero means the start has passed, so the label counts down to
            // the end instead; e.g. 3725 s left formats as 1 h, 2 min, 5 s.
            if (SyncTime.GetLeftTime(m_SBossInfo.startTime).TotalSeconds <= 0)
            {
                TimeSpan dt = SyncTime.GetLeftTime(m_SBossInfo.endTime);
                // Clearing the record after the request stops this branch on later frames, so the
                // boss list is requested once rather than every frame.
                if(dt.TotalSeconds < 0)
                {
                    CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());
                    PanelManagerCtrl.ShowWait();
                    m_SBossInfo = null;
                }
                else
                {
                    m_RemainTime.text = string.Format(StringLoc.Loc("UI_BossTime"), dt.Hours, dt.Minutes, dt.Seconds);
                }
                // This label is still written on the frame the record is cleared.
                m_RemainTimeDes.text = StringLoc.Loc("UI_NextBossIN");
            }
            else
            {
                TimeSpan dt = SyncTime.GetLeftTime(m_SBossInfo.startTime);
                m_RemainTime.text = string.Format(StringLoc.Loc("UI_BossTime"), dt.Hours, dt.Minutes, dt.Seconds);
                m_RemainTimeDes.text = StringLoc.Loc("UI_EscapeIn");
            }
        }
    }

    private void Init()
    {
        if(m_ChangeBtn != null)
        {
            m_ChangeBtn.AddClickDelegate(ChangeDelegate);
        }
    }

    // update the boss info
    private void InitInfo()
    {
        // Leaves the panel untouched when the monster or its card is missing; raid boss data is
        // optional and only affects the name.
        MonsterData mondata = IsValidMonster();
        if(mondata == null || !DataManager.Instance.CardData.ContainsKey(mondata.CardID))
        {
            return;
        }
        RaidBossData raidBossData = null;
        if(DataManager.Instance.RaidBossData.ContainsKey(mondata.Id))
        {
            raidBossData = DataManager.Instance.RaidBossData[mondata.Id];
        }
        CardData data = DataManager.Instance.CardData[mondata.CardID];
        
        InitInfoHp(mondata);
        InitInfoName(raidBossData, mondata, data);
        InitInfoWeakIcon(mondata);
        InitInfoIcon(data);
        InitInfoBossModel();
        InitInfoDropReward();
        
        // Runs last and uses the card's ModelID to build the render camera shown in m_BossTexture.
        InitInfoModelUI(data.ModelID);
    }

    private void InitInfoModelUI(int _ModelUI)
    {
        if(m_ModelUICamera != null)
        {
            Destroy(m_ModelUICamera.gameObject);
        }
        m_ModelUICamera = ModelUICamera.Create(_ModelUI);
        m_ModelUICamera.SetHolder(m_BossTexture);
    }

    private MonsterData IsValidMonster()
    {
        if(DataManager.Instance.MonsterData.ContainsKey(m_SBossInfo.bossID) == false)
        {
            Debug.LogError("Monster Data dont have ID:" + m_SBossInfo.bossID);
            return null;
        }
        return DataManager.Instance.MonsterData[m_SBossInfo.bossID];
    }

    private void InitInfoHp(MonsterData mondata)
    {
        float fAll = m_SBossInfo.totalHP;
        float fRemain = m_SBossInfo.leftHP;
        // Float division because fAll is a float; e.g. 150 of 1000 gives 0.15, below 0.2, so the
        // remaining value is red ("150/1,000"), otherwise gold.
        float percent = (m_SBossInfo.leftHP / fAll);

        if (percent < 0.2f)
        {
            // The NGUI colour tag ends at [-], so only the remaining value is coloured, not the
            // total.
            m_RemainHp.text = string.Format("[ff0000]{0:#,#}[-]/{1:#,#}", fRemain, fAll);
        }
        else
        {
            m_RemainHp.text = string.Format("[ffcc33]{0:#,#}[-]/{1:#,#}", fRemain, fAll);
        }

        m_RemainHpBar.sliderValue = fRemain / fAll;
    }

    private void InitInfoName(RaidBossData raidBossData, MonsterData mondata, CardData data)
    {
        if (raidBossData != null)
        {
            // The raid boss card name takes priority; the plain card name is the fallback.
            m_BossName.text = string.Format("{0}  Lv. {1}", raidBossData.CardName, mondata.Level);
        }
        else
        {
            m_BossName.text = string.Format("{0}  Lv. {1}", data.Name, mondata.Level);
        }
    }

    private void InitInfoWeakIcon(MonsterData mondata)
    {

    }

    private void InitInfoIcon(CardData _Data)
    {
        m_TypeSprite.spriteName = CardTool.CardIcon_Attribute(_Data);
        m_TypeSprite.MakePixelPerfect();
    }

    private void InitInfoBossModel()
    {

    }

    private void InitInfoDropReward()
    {
        // Indexes MonsterData without checking, relying on InitInfo having validated the boss ID.
        // The player's drop index picks the item, and an out-of-range index only logs, leaving the
        // holder as it was.
        MonsterData mondata = DataManager.Instance.MonsterData[m_SBossInfo.bossID];
        if (DataManager.Instance.RaidBossData.ContainsKey(mondata.Id) && PlayerInfomation.Instance.RaidBossDropIdIndex < DataManager.Instance.RaidBossData[mondata.Id].DropItemList.Count)
        {
            int ItemID = DataManager.Instance.RaidBossData[mondata.Id].DropItemList[PlayerInfomation.Instance.RaidBossDropIdIndex];
            m_ItemHolder.Set(ItemID);
        }
        else
        {
            Debug.LogError("CardId" + mondata.CardID);
        }
    }
    
    void InitInfoBossInfo(bool _Flag)
    {
        // Toggles every current-boss object together; this class only calls it with false.
        for(int i = 0; i < m_CurrentBossInfo.Count; i++)
        {
            m_CurrentBossInfo[i].SetActive(_Flag);
        }
    }
    
    void ChangeDelegate(GameObject _Obj)
    {
        MonsterData mondata = IsValidMonster();
        // Only bosses with raid data have a drop list to choose from, so others ignore the click.
        if(mondata == null || !DataManager.Instance.RaidBossData.ContainsKey(mondata.Id))
        {
            return;
        }
        PanelManagerCtrl.ShowDialog("SelectItem_Dlg");
        var DropIdList = DataManager.Instance.RaidBossData[mondata.Id].DropItemList;
        // Passes the drop list, a title and the current index so the dialog can show the existing
        // choice.
        PanelManagerCtrl.GetDialogComponent<Panel_SelectItem>("SelectItem_Dlg").Set(DropIdList, StringLoc.Loc("UI_ChangeDropItem"), PlayerInfomation.Instance.RaidBossDropIdIndex);
    }
    
    public void Set(SBossInfo _Info)
    {
        this.m_SBossInfo = _Info;
        InitInfo();
    }
    
    public void UpdateDropReward()
    {
        InitInfoDropReward();
    }

    public void ClearBossbaseInfo()
    {
        m_BossName.text = string.Empty;
        m_RemainHp.text = string.Empty;
        m_ItemHolder.MakeEmpty();
        
        // m_SBossInfo is kept, so Update goes on writing the countdown labels after this clear.
        InitInfoBossInfo(false);
    }

    public bool IsStartBoss()
    {
        // Compares raw start and end values against server time; both bounds are inclusive.
        if (m_SBossInfo != null && m_SBossInfo.bossID != 0 && m_SBossInfo.startTime <= SyncTime.GetSystemTimeLong() && m_SBossInfo.endTime >= SyncTime.GetSystemTimeLong())
        {
            return true;
        }
        return false;
    }
}
