/*
 * Builds and maintains a grid of hire-card slots: one receive item per card in the player's
 * hire-card map, then send items to fill up to the VIP level's maximum. Start subscribes to the
 * menu's set/unset results and runs Init, which wires the two tab buttons, creates the items,
 * updates the count label and shows the "my" view. On a set result, one send item is swapped for
 * receive items for any new cards; on an unset result, the dialog shows the money values and a
 * vacated receive item is swapped back for a send item. Hide and Show move the whole panel by
 * changing its local position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class Panel_HomeEmployCard : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_EmployNumLab;

    [SerializeField]
    XUIButton m_MyEmployBtn;

    [SerializeField]
    XUIButton m_AllEmployBtn;

    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    GameObject m_PreEmploySend;

    [SerializeField]
    GameObject m_PreEmployReceive;

    [SerializeField]
    GameObject m_MyEmployObj;

    [SerializeField]
    GameObject m_AllEmployObj;

    [SerializeField]
    NGUIDraggablePanel m_AllEmployDragPanel;



    /// <summary>
    /// Spawned item components, kept so later results can find and destroy the matching grid
    /// children.
    /// </summary>
    List<Employ_SendItem> m_SendList = new List<Employ_SendItem>();

    List<Employ_ReceiveItem> m_ReceiveList = new List<Employ_ReceiveItem>();

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy.
    /// </summary>
    public static Panel_HomeEmployCard Instance = null;

    private bool m_IsHide;

    #region Awake
    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        // Needs MenuObject.Instance to exist by Start; OnDestroy removes the same handlers.
        MenuObject.Instance.onSetHireCardResult += On_SetHireCardResult;
        MenuObject.Instance.onUnsetHireCardResult += On_UnsetHireCardResult;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onSetHireCardResult -= On_SetHireCardResult;
        MenuObject.Instance.onUnsetHireCardResult -= On_UnsetHireCardResult;

        Instance = null;
    }

    #endregion

    #region Init
    void Init()
    {
        InitDelegate();
        InitInfo();
        SwitchState(0);
    }

    void InitInfo()
    {
        InitCreateItem();
        InitEmployNum();
      
    }

    void InitCreateItem()
    {
        // Example: a max of 5 with 3 cards in the map gives 3 receive items and then 2 send items.
        int maxNum = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].EmployeMaxNum;

        int index = 0;
        foreach (var data in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo info = data.Value;

            AddReceiveItem(info, index);
            index++;
        }
        for (int i = index; i < maxNum; i++)
        {
            AddSendItem(index);
        }

        m_Grid.Reposition();
    }

    void AddReceiveItem(SHireCardInfo _SHireCardInfo, int _Index)
    {
        GameObject Obj = NGUITools.AddChild(m_Grid.gameObject, m_PreEmployReceive);
        Employ_ReceiveItem receiveItem = Obj.GetComponent<Employ_ReceiveItem>();
        receiveItem.Set(_SHireCardInfo);
        // Receive items get prefix 0 and send items prefix 1, each with a two-digit index, so
        // index 3 becomes "0_03".
        Obj.name = String.Format("{0}_{1:00}", 0, _Index);

        m_ReceiveList.Add(receiveItem);
    }

    void AddSendItem(int _Index)
    {
        GameObject Obj = NGUITools.AddChild(m_Grid.gameObject, m_PreEmploySend);
        Employ_SendItem sendItem = Obj.GetComponent<Employ_SendItem>();
        sendItem.Set();
        Obj.name = String.Format("{0}_{1:00}", 1, _Index);

        m_SendList.Add(sendItem);
    }

    void RemoveReceiveItem(SHireCardInfo _SHireCardInfo)
    {
        for (int i = 0; i < m_ReceiveList.Count; i++)
        {
            Employ_ReceiveItem receiveItem = m_ReceiveList[i];
            // Matches on the card's slot, and the break means only the first matching item is
            // removed.
            if (receiveItem.IsEquals(_SHireCardInfo.cardInfo.slot))
            {
                m_ReceiveList.Remove(receiveItem);
                // Destroy takes effect at the end of the frame, so the item is detached first to
                // keep it out of the grid's children when Reposition runs in the same frame.
                receiveItem.gameObject.transform.parent = null;
                GameObject.Destroy(receiveItem.gameObject);

                break;
            }
        }
    }

    void RemoveSendItem()
    {
        if (m_SendList.Count > 0)
        {
            // Takes the last send item, and does nothing when the list is empty.
            Employ_SendItem sendItem = m_SendList[m_SendList.Count - 1];
            m_SendList.Remove(sendItem);
            sendItem.gameObject.transform.parent = null;
            GameObject.Destroy(sendItem.gameObject);
        }
    }

    void InitDelegate()
    {
        m_MyEmployBtn.AddClickDelegate(MyEmployDelegate);
        m_AllEmployBtn.AddClickDelegate(AllEmployDelegate);
    }

    void InitEmployNum()
    {
        int maxNum = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].EmployeMaxNum;
        int curNum = PlayerInfomation.Instance.MyHireCardMap.Count;

        // The localized format receives the current card count first and the maximum second.
        m_EmployNumLab.text = String.Format(StringLoc.Loc( "UI_Employ_CalNum"), curNum, maxNum);
    }

    void SwitchState(int _Type)
    {
        // Type 0 shows the "my" view and type 1 the "all" view by moving the other to (-9000,
        // -9000); any other value moves both there.
        float myFlag = _Type == 0 ? 0 : -9000f;
        float allFlag = _Type == 1 ? 0 : -9000f; 

        m_MyEmployObj.transform.localPosition = new Vector3(myFlag, myFlag, 0);
        m_AllEmployObj.transform.localPosition = new Vector3(allFlag, allFlag, 0);
    }

    void MyEmployDelegate(GameObject _Obj)
    {
        SwitchState(0);
    }

    void AllEmployDelegate(GameObject _Obj)
    {
        SwitchState(1);

        // Resets the draggable panel's scroll each time the "all" view is opened.
        m_AllEmployDragPanel.ResetPosition();
    }
    #endregion
    

    void On_SetHireCardResult()
    {
        RemoveSendItem();

        // Any map entry whose key matches no existing receive item gets a new one, indexed by the
        // current list count.
        foreach (var data in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo info = data.Value;
            int index = data.Key;
            bool flag = false;
            for (int i = 0; i < m_ReceiveList.Count; i++)
            {
                Employ_ReceiveItem receiveItem = m_ReceiveList[i];
                // The map key is compared as the slot, the same key the unset handler checks with
                // ContainsKey.
                if (receiveItem.IsEquals(index))
                {
                    flag = true;
                    break;
                }
            }

            if (!flag)
            {
                AddReceiveItem(info, m_ReceiveList.Count);
            }
        }

        InitEmployNum();
        m_Grid.Reposition();
    }

    void On_UnsetHireCardResult(int sellMoney, int timeMoney)
    {
        PanelManagerCtrl.ShowDialog("EmployAccumMoney_Dlg");
        Panel_EmployAccumMoney panel = PanelManagerCtrl.GetDialogComponent<Panel_EmployAccumMoney>("EmployAccumMoney_Dlg");
        panel.Set(sellMoney, timeMoney);

        // Scans from the end and removes only the first receive item whose slot is no longer in
        // the map, then one send item is added back.
        for (int i = m_ReceiveList.Count - 1; i >= 0; i--)
        {
            Employ_ReceiveItem receiveItem = m_ReceiveList[i];
            if (!PlayerInfomation.Instance.MyHireCardMap.ContainsKey(receiveItem.Info.cardInfo.slot))
            {
                RemoveReceiveItem(receiveItem.Info);
                break;
            }
        }

        AddSendItem(0);
        InitEmployNum();
        m_Grid.Reposition();
    }

    public void Hide(float delay)
    {
        // A zero delay hides at once; any other delay waits in a coroutine first.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0, -4000f, 0);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0, -4000f, 0);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        // Always runs through the coroutine, so even a zero delay applies the move on a later
        // frame.
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0, 0, 0);
    }
}
