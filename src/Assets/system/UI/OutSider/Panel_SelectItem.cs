/*
 * Builds one SelectItem per id under the grid and tags each with its list position. m_Index holds
 * the chosen position: a click on an item moves it and re-marks every item, and OK stores and
 * sends it before the dialog closes. Close discards the choice and sends nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// SelectItem_Dlg: pick one of a list of items (the raid boss's drops), one SelectItem each, the current choice marked.
/// OK tells the server the reward chosen (SetBossRewardIndex) and keeps it in PlayerInfomation.RaidBossDropIdIndex.
/// </summary>
public class Panel_SelectItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Title;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private SelectItem m_SelectItem;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private List<SelectItem> m_Items = new List<SelectItem>();
    /// <summary>
    /// Position in idList of the current choice. It starts as the index passed to Set; if that
    /// matches no position, no item is marked until one is clicked.
    /// </summary>
    private int m_Index;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    public void Set(List<int> idList, string title, int index)
    {
        m_Title.text = title;
        m_Index = index;
        for (int i = 0; i < idList.Count; i++)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_SelectItem.gameObject);
            // Children are named by their two-digit position, e.g. the fourth item is named 03.
            tObj.name = string.Format("{0:00}", i);
            SelectItem tItem = tObj.GetComponent<SelectItem>();
            tItem.Set(PlayerInfoDataTool.GetInfo(idList[i]), i);
            // Only the item at the given index starts marked.
            tItem.Select(i == index);
            tObj.GetComponent<XUIButton>().AddClickDelegate(ItemDelegate);
            m_Items.Add(tItem);
        }
        m_Grid.Reposition();
    }

    void ItemDelegate(GameObject tObj)
    {
        // Position is the i given to SelectItem.Set, so m_Index always counts in the same order as
        // idList.
        m_Index = tObj.GetComponent<SelectItem>().Position;
        foreach (SelectItem item in m_Items)
        {
            item.Select(item.Position == m_Index);
        }
    }

    void OkDelegate(GameObject tObj)
    {
        // The index is kept locally and sent to the server in the same step, so both hold the same
        // choice when the dialog closes.
        PlayerInfomation.Instance.RaidBossDropIdIndex = m_Index;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetBossRewardIndex(m_Index));
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
