using UnityEngine;

/// <summary>
/// HomePve_Panel (PVEHome_Panel too): the campaign, one PveLevelDetailInfo for each chapter (big map) of the normal
/// maps; a stage opens its details there. Back calls onBackDelegate when someone set it, else returns to the panel before.
/// </summary>
public class Panel_HomePve : MonoBehaviour
{
    public delegate void OnBackDelegate();
    public event OnBackDelegate onBackDelegate;

    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private PveLevelDetailInfo m_ChapterPrefab;
    [SerializeField]
    private XUIButton m_BackBtn;

    void Start()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);

        foreach (int mapID in MapTool.BigMapList(eMapTypeSub.Normal))
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_ChapterPrefab.gameObject);
            tObj.name = string.Format("{0:00000000}", mapID);
            tObj.GetComponent<PveLevelDetailInfo>().Set(mapID);
        }
        m_Grid.Reposition();
        MenuObject.Instance.onGetMapStarRewardResult += OnGetMapStarRewardResult;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetMapStarRewardResult -= OnGetMapStarRewardResult;
    }

    // a star chest claimed: its chapter shows it taken
    void OnGetMapStarRewardResult(int mapID, int rewardID)
    {
        foreach (PveLevelDetailInfo chapter in m_Grid.GetComponentsInChildren<PveLevelDetailInfo>())
        {
            if (chapter.IsEquipMap(mapID)) chapter.OnGetMapStarRewardResult(rewardID);
        }
    }

    void BackDelegate(GameObject tObj)
    {
        if (onBackDelegate != null)
        {
            onBackDelegate();
        }
        else
        {
            PanelManagerCtrl.MoveBack();
        }
    }
}
