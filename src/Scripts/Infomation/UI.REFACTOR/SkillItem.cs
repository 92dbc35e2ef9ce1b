/*
 * Shows one skill of a card and batches quick clicks on its upgrade button into a single level-up
 * request. In the normal case (NeedStar 0) the skill must belong to the card. Each click that
 * passes the affordability check adds one level to the pending count, advances m_TmpSkillID to the
 * next skill and adds its cost. It also updates the coin and skill-point preview shown by
 * MenuObject. Update watches m_ClickClick and, once m_ClickInterval has passed since the last
 * click, sends one request and clears the pending state. When NeedStar is non-zero the item shows
 * a locked skill with unlock text and a second button object.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Obj;
    [SerializeField]
    private NGUILabel m_SkillDesLab;
    [SerializeField]
    private NGUILabel m_SkillNameLab;
    [SerializeField]
    private NGUILabel m_SkillLvLab;
    [SerializeField]
    private XUIButton m_UpgradeSkillBtn;
    [SerializeField]
    private GameObject  m_UpgradeSkillBtn01;
    [SerializeField]
    private NGUILabel m_SkillCost;
    
    private CardInfo m_CardInfo;
    private SkillData m_SkillData;
    private int m_SkillID;

    public int SkillID
    {
        get
        {
            return m_SkillID;
        }
    }

    /// <summary>
    /// Zero means the skill is unlocked. Any other value is the count inserted into the unlock
    /// text, and it switches which button object is shown.
    /// </summary>
    private int NeedStar;

    /// <summary>
    /// These fields hold the pending batch (money, skill points, number of upgrades, and the skill
    /// id reached so far). They stay until Request_LevelUpCardSkill clears them.
    /// </summary>
    private int m_TmpNeedUpgradeMoney;
    private int m_TmpNeedUpgardePoint;
    private int m_TmpUpgradeNum;
    private int m_TmpSkillID;
    /// <summary>
    /// Time of the last counted click, or 0 when nothing is pending. Any value under 1 second
    /// counts as idle.
    /// </summary>
    private float m_ClickClick;

    private float m_ClickInterval = 0.6f;
    void Start() { Init(); }
    void Update()
    {
        if (m_ClickClick < 1.0f)
        {
            return;
        }
        // Example: if two clicks are 0.3 s apart, the request goes out about 0.6 s after the
        // second one, with a count of 2.
        if (Time.realtimeSinceStartup - m_ClickClick > m_ClickInterval)
        {
            Request_LevelUpCardSkill();
        }
        
    }
    protected virtual void Init()
    {
        m_UpgradeSkillBtn.AddClickDelegate(UpgradeSkillDelegate);
    }
    private void ResetBtnState()
    {
        if (m_SkillData == null)
        {
            return;
        }

        if (NeedStar == 0)
        {
            m_UpgradeSkillBtn.gameObject.SetActive(true);
            m_UpgradeSkillBtn01.gameObject.SetActive(false);
            // The button is enabled only while the skill level is below the card level; a level-10
            // skill on a level-10 card disables it.
            if (m_SkillData.Level >= m_CardInfo.Level)
            {
                m_UpgradeSkillBtn.isEnabled = false;
            }
            else
            {
                m_UpgradeSkillBtn.isEnabled = true;
            }
        }
        else
        {
            m_UpgradeSkillBtn.gameObject.SetActive(false);
            m_UpgradeSkillBtn01.gameObject.SetActive(true);
        }
        
    }
    protected virtual void InitInfo()
    {
        // m_Obj is shown only when a skill is found; otherwise the labels are emptied.
        m_SkillData = IsValid();
        m_Obj.SetActive(m_SkillData != null);
        if (m_SkillData == null)
        {
            ClearSkillInfo();
            return;
        }
        if (NeedStar == 0)
        {
            m_SkillCost.text = PlayerInfoDataTool.InittxtFormatMoney(m_CardInfo.SkillCost(m_SkillData.Id), new SmallIconType(1));
            m_SkillNameLab.text = string.Format("{0}", m_SkillData.Name);
            m_SkillDesLab.text = string.Format("{0}", m_SkillData.Des);
            m_SkillLvLab.text = string.Format(StringLoc.Loc("UI_LVWhite"), m_SkillData.Level);
        }
        else
        {
            m_SkillCost.text = string.Empty;
            m_SkillNameLab.text = string.Format("{0}", m_SkillData.Name);
            // The [7E7E7E]...[-] markup shows the unlock hint in grey under the description.
            m_SkillDesLab.text = string.Format("{0}\n[7E7E7E]{1}[-]", m_SkillData.Des, string.Format(StringLoc.Loc("tUnlockNewSkill"), NeedStar));
            m_SkillLvLab.text = string.Format(StringLoc.Loc("UI_LVWhite"), m_SkillData.Level);
        }
        ResetBtnState();
        
    }

    /// <summary>
    /// Fills the labels from the pending skill m_TmpSkillID, so the level shown is the level the
    /// batch has reached.
    /// </summary>
    private void ResetSkillInfo()
    {
        if (!DataManager.Instance.SkillData.ContainsKey(m_TmpSkillID))
        {
            ClearSkillInfo();
            return;
        }
        SkillData tmpSkillData = DataManager.Instance.SkillData[m_TmpSkillID];
        m_SkillCost.text = PlayerInfoDataTool.InittxtFormatMoney(m_CardInfo.SkillCost(m_SkillData.Id), new SmallIconType(1));
        m_SkillNameLab.text = string.Format("{0}", tmpSkillData.Name);
        m_SkillDesLab.text = string.Format("{0}", tmpSkillData.Des);
        m_SkillLvLab.text = string.Format(StringLoc.Loc("UI_LV"), tmpSkillData.Level);

        ResetBtnState();
    }

    protected void ClearSkillInfo()
    {
        m_SkillNameLab.text = string.Empty;
        m_SkillDesLab.text = string.Empty;
        m_SkillCost.text = string.Empty;
    }

    private SkillData IsValid()
    {
        if (NeedStar == 0)
        {
            // The card's Skill keys hold the skill id divided by 1000, so id 12003 needs key 12.
            // Fragments never qualify.
            if (m_CardInfo != null &&
                m_CardInfo.Skill.ContainsKey(m_SkillID / 1000) &&
                !m_CardInfo.IsFragment &&
                DataManager.Instance.SkillData.ContainsKey(m_SkillID))
            {
                return DataManager.Instance.SkillData[m_SkillID];
            }            
        }
        else
        {
            if (DataManager.Instance.SkillData.ContainsKey(m_SkillID))
            {
                return DataManager.Instance.SkillData[m_SkillID];
            }  
        }
        return null;
    }

    /// <summary>
    /// Subtracts the pending batch from the player's coin and skill points, then checks the next
    /// upgrade against what is left. Returns true when that upgrade is not possible.
    /// </summary>
    bool CheckSkill()
    {
        int tmpCoin = PlayerInfomation.Instance.Coin - m_TmpNeedUpgradeMoney;
        int tmpSkillpoint = PlayerInfomation.Instance.SkillPoint - m_TmpNeedUpgardePoint;
        bool flag = CardTool.CanCardSkillUpgrade(m_CardInfo, m_TmpSkillID, tmpCoin, tmpSkillpoint);
        return !flag;
    }
    private void UpgradeSkillDelegate(GameObject _Obj)
    {
        if (SkillID == 0 || m_CardInfo == null)
        {
            return;
        }

        if(CheckSkill())
        {
            // This click cannot be counted. It delays the button's next click by 0.7 s and, if no
            // batch is pending, sets up a one-upgrade batch and starts the timer.
            m_UpgradeSkillBtn.ResetNextClickTime(m_ClickInterval+0.1f);
            if(m_TmpUpgradeNum == 0 || m_TmpNeedUpgardePoint == 0)
            {
                m_TmpUpgradeNum = 1;
                m_TmpNeedUpgradeMoney = CardTool.SkillUpgradeCost(m_CardInfo, m_TmpSkillID);
                m_TmpNeedUpgardePoint = 1;
                m_ClickClick = Time.realtimeSinceStartup;
            }   
            return;
        }
        gameObject.GetComponent<PlayVfxItem>().StartVfx();

        m_ClickClick = Time.realtimeSinceStartup;


        // Example: two counted clicks costing 100 and 150 leave 250 money, 2 points and 2 upgrades
        // pending.
        m_TmpNeedUpgradeMoney += CardTool.SkillUpgradeCost(m_CardInfo, m_TmpSkillID);
        m_TmpUpgradeNum++;
        m_TmpNeedUpgardePoint++;
        m_TmpSkillID = CardTool.CardNextSkillID(m_CardInfo, m_TmpSkillID);
        ResetSkillInfo();
        MenuObject.Instance.On_LocCoinUpdate(PlayerInfomation.Instance.Coin - m_TmpNeedUpgradeMoney);
        MenuObject.Instance.On_LocSkillPointUpdate(PlayerInfomation.Instance.SkillPoint - m_TmpNeedUpgardePoint);
    }

    private void Request_LevelUpCardSkill()
    {
        if (m_TmpUpgradeNum != 0 && m_TmpNeedUpgardePoint != 0)
        {
            // The request is sent with the original m_SkillID and the number of levels gained, not
            // the pending skill id.
            RequestTool.LevelUpCardSkill(m_CardInfo, m_SkillID, m_TmpUpgradeNum);
        }
        else
        {
            Debug.LogError("Request SKill Upgrade Error");
            MenuObject.Instance.On_LocSkillPointReset();
            MenuObject.Instance.On_LocCoinReset();
        }

        m_TmpUpgradeNum = 0;
        m_TmpNeedUpgradeMoney = 0;
        m_TmpNeedUpgardePoint = 0;
        // Setting the time to zero stops Update from sending again until another click is counted.
        m_ClickClick = 0.0f;
    }
    /// <summary>
    /// Resets NeedStar to 0 (unlocked skill). The pending batch fields are not reset here.
    /// </summary>
    public void Set(CardInfo _info, int _ID)
    {
        NeedStar = 0;
        m_CardInfo = _info;
        m_SkillID = _ID;
        m_TmpSkillID = m_SkillID;
        InitInfo();
    }
    /// <summary>
    /// Index becomes NeedStar; a non-zero value shows the skill as locked.
    /// </summary>
    public void Set(CardInfo _info, int _ID, int Index)
    {
        m_CardInfo = _info;
        m_SkillID = _ID;
        m_TmpSkillID = m_SkillID;
        NeedStar = Index;
        InitInfo();
    }
    
}
