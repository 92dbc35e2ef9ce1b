/*
 * Shows the remaining boss attacks as "left/max" and refreshes that text on the boss-count event.
 * Its add button opens the VIP check for the boss purchase limit.
 */
using UnityEngine;

public class BossAttackNumItem : MonoBehaviour
{
    [SerializeField]private NGUILabel m_AttackLab;
    [SerializeField]private GameObject m_AttBtnObject;
    [SerializeField]private XUIButton m_AddBtn;
    
    // Use this for initialization
    private void Start()
    {
        // Subscribed in Start and removed in OnDestroy, so the label keeps updating even while the
        // object is inactive.
        MenuObject.Instance.onUpdateBossLeftNum += onUpdateBossLeftNum;
        
        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onUpdateBossLeftNum -= onUpdateBossLeftNum;
    }

    void Init()
    {
        m_AddBtn.AddClickDelegate(AddDelegate);
        InitInfo();
    }

    void CheckAddBtn()
    {
        if (PlayerInfomation.Instance.BossLeftNum >= GameEnum.BossLeftNumMax)
        {
        }
    }
    
    void onUpdateBossLeftNum()
    {
        InitInfo();
    }
    
    void InitInfo()
    {
        // With 2 attacks left and a maximum of 5, the label reads "2/5".
        m_AttackLab.text = string.Format("{0}/{1}", PlayerInfomation.Instance.BossLeftNum, GameEnum.BossLeftNumMax);
        CheckAddBtn();
    }

    private void AddDelegate(GameObject _Obj)
    {
        OnPopAddBossAttackDelegate();
    }

    void OnPopAddBossAttackDelegate()
    {
        // Passes the BossBuyLimit VIP type with an empty dictionary.
        PlayerInfoDataTool.VIP_Check(new CVIPType(CVIPType.VIPInfoType.BossBuyLimit), new System.Collections.Generic.Dictionary<string, int>());
    }
}
