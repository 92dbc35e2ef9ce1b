/*
 * Lists the current guild applicants as draggable rows in a grid, and rebuilds that list whenever
 * the menu layer raises its applicant event. Start builds the list once and then subscribes Init
 * and On_ClanQuit to MenuObject events. OnDestroy removes the same two handlers. Init destroys
 * every row it spawned before, then spawns one row per entry in the clan's ApplicantList, so
 * calling it again does not stack duplicate rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildApplicant : MonoBehaviour
{
    [SerializeField]
    private TweenScale m_TweenPanel;
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private XUIButton m_BackBtn;

    private List<GuildApplicantItem> m_Items = new List<GuildApplicantItem>();

    void Start()
    {
        Init();

        MenuObject.Instance.onClanApplicant += Init;
        MenuObject.Instance.onClanQuit += On_ClanQuit;

        m_BackBtn.AddClickDelegate(BackBtnDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanApplicant -= Init;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
    }

    public void Init()
    {
       foreach(GuildApplicantItem item in m_Items)
        {
            // The row is detached before Destroy because Unity only removes destroyed objects at
            // the end of the frame. Without this, the old rows would still be grid children when
            // Reposition runs below.
            item.transform.parent = null;
            Destroy(item.gameObject);
        }

        m_Items.Clear();

        int index = 0;
        foreach (PlayerInfo info in PlayerInfomation.Instance.Clan.ApplicantList.Values)
        {
            GameObject obj = Instantiate(m_ItemPrefab) as GameObject;
            GuildApplicantItem item  = obj.GetComponent<GuildApplicantItem>();
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", index);
            obj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
            item.Set(info);
            m_Items.Add(item);
            // index always equals the position of the item just added, because m_Items was cleared
            // before the loop.
            Destroy(m_Items[index].GetComponent<NGUIPanel>());
            index++;
        }


        m_Grid.Reposition();
    }

    void BackBtnDelegate(GameObject Obj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }

    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();
        // The wait indicator is hidden in every case. The empty guild home is brought in only when
        // the player no longer has a clan.
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }
}
