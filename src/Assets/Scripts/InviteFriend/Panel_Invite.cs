/*
 * Lists only the achievements of criteria types 34 and 35 that are marked to show, one InviteItem
 * each. Any change of criteria progress, completion or completion update rebuilds the whole list
 * from DataManager's AchivementData. Start subscribes to the three MenuObject events and the input
 * manager's close, and OnDestroy removes the same four.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Invite_Dlg: the invite-a-friend rewards, the achievements of criteria 34 and 35 that Achievement_Dlg leaves out,
/// one InviteItem each (its button claims the reward), built again as their progress and rewards change.
/// </summary>
public class Panel_Invite : MonoBehaviour
{
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private InviteItem m_InviteItem;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        MenuObject.Instance.onUpdateCriteriaProgress += OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement += OnAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement += OnAchievement;
        InputManager.Instance.Register(ICloseDelegate);
        InitList();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateCriteriaProgress -= OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement -= OnAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnAchievement;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void InitList()
    {
        List<GameObject> old = new List<GameObject>();
        foreach (Transform child in m_Grid.transform)
        {
            old.Add(child.gameObject);
        }
        foreach (GameObject obj in old)
        {
            NGUITools.Destroy(obj);
        }

        foreach (AchievementData data in DataManager.Instance.AchivementData.Values)
        {
            // An achievement gets an item only with IsShow not 0 and criteria type 34 or 35:
            // IsShow 1 with type 34 is listed, while IsShow 1 with type 12, or IsShow 0 with type
            // 35, is skipped.
            if (data.IsShow == 0 || (data.CriteriaType != 34 && data.CriteriaType != 35))
                continue;
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_InviteItem.gameObject);
            // The Id is padded to eight digits so names sort by Id, e.g. Id 1203 becomes
            // "00001203".
            tObj.name = string.Format("{0:00000000}", data.Id);
            tObj.GetComponent<InviteItem>().Set(data);
        }
        m_Grid.Reposition();
    }

    void OnUpdateCriteriaProgress(CriteriaProgress progress)
    {
        InitList();
    }

    /// <summary>
    /// Both completion events come here; the achievement and reward ids are ignored and the list is
    /// rebuilt whole.
    /// </summary>
    void OnAchievement(int achievementID, int rewardID)
    {
        InitList();
    }

    void CloseDelegate(GameObject tObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
