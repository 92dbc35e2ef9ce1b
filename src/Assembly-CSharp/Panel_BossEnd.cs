/*
 * Shows the screen after a boss fight. The score label is the boss's start health minus its end
 * health, and Set fills the reward slots from a list. The OK button and the back input both run
 * one handler, which loads the main menu scene and picks its start panel from the current map's
 * level data.
 */
using UnityEngine;

public class Panel_BossEnd : MonoBehaviour {

    [SerializeField]
    private XUIButton m_OkButton;
    [SerializeField]
    private NGUILabel m_PointText; 

    [SerializeField]
    private GameObject m_RewardObj; 
    [SerializeField]
    private System.Collections.Generic.List<BaseBagItem> m_BagShowItemList; 

    [SerializeField]
    private XUIButton m_DataButton; 

    void Start () 
    {
        m_OkButton.AddClickDelegate(okDelegate);
        m_DataButton.AddClickDelegate(DataDelegate);

        // Example: a start health of 10000 and an end health of 6500 show 3500.
        m_PointText.text = (MainGameUnity.instance.game.bossStartHealth - MainGameUnity.instance.game.bossEndHealth).ToString();

        // The handler is registered for both tutorial and normal input, and OnDestroy removes both
        // registrations.
        InputManager.Instance.RegisterForTutorial(IbackDeledate);

        InputManager.Instance.Register(IbackDeledate);
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(IbackDeledate);

        InputManager.Instance.UnRegister(IbackDeledate);
    }
    private void IbackDeledate()
    {
        // When the map has level data, a scene load happens only for raid maps, and without a clan
        // the start panel is set to the empty guild home. When the map has no level data, only map
        // ID 0 goes back, to the home panel.
        if (DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.MapID))
        {
            if (DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID].MapTypeSub == (int)EMapSubType.Raid)
            {
                if (PlayerInfomation.Instance.Clan != null)
                {
                    UIManager.LoadScene("Menu_Main");
                }
                else
                {
                    UIManager.LoadScene("Menu_Main");
                    Scene_Main.StartPanelName = "GuildHomeEmpty_Panel";
                }
            }
        }
        else
        {
            if (PlayerInfomation.Instance.MapID == 0)
            {
                UIManager.LoadScene("Menu_Main");
                Scene_Main.StartPanelName = "Home_Panel";
            }
        }
    }

    
    private void InitReward()
    {
    }

    
    private void okDelegate(UnityEngine.GameObject obj)
    {
        IbackDeledate();
    }

    
    private void DataDelegate(UnityEngine.GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("SettlementData_Dlg");
    }

    /// <summary>
    /// A null or empty list hides the whole reward area. Otherwise slot i shows reward i while i is
    /// below the list count and the remaining slots are hidden, so rewards beyond the slot count
    /// are not shown. Example: with 5 slots and 2 rewards, slots 0 and 1 are shown and slots 2 to 4
    /// are hidden.
    /// </summary>
    public void Set(vectorRewardItems RewardItemIDList)
    {
        if (RewardItemIDList == null)
        {
            NGUITools.SetActive(m_RewardObj, false);
            return;
        }

        if (RewardItemIDList.Count == 0)
        {
            NGUITools.SetActive(m_RewardObj, false);
            return;
        }

        NGUITools.SetActive(m_RewardObj, true);
        for (int i = 0; i < m_BagShowItemList.Count; i++)
        {
            if (i < RewardItemIDList.Count)
            {
                m_BagShowItemList[i].gameObject.SetActive(true);
                SRewardItem _SRewardItem = RewardItemIDList[i];

                m_BagShowItemList[i].Set(_SRewardItem.itemID, _SRewardItem.count);
            }
            else
            {
                m_BagShowItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
