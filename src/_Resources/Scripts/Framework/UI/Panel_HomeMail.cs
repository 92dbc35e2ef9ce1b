/*
 * Shows the player's mail table as a grid with one MailItem copy per mail, and rebuilds the grid
 * whenever the menu reports a mail update or a deleted mail. Start subscribes the handlers and
 * OnDestroy removes the same ones. The close button and the input manager's close callback both
 * destroy the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// HomeMail_Dlg: the mailbox (PlayerInfomation.Mails), one MailItem each, built again when the mail changes;
/// a MailItem opens its mail in MailDetail_Dlg.
/// </summary>
public class Panel_HomeMail : MonoBehaviour
{
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private MailItem m_MailItem;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        MenuObject.Instance.onMailUpdate += InitList;
        MenuObject.Instance.onDeleteMailOK += OnDeleteMailOK;
        InputManager.Instance.Register(ICloseDelegate);
        InitList();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onMailUpdate -= InitList;
        MenuObject.Instance.onDeleteMailOK -= OnDeleteMailOK;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void InitList()
    {
        // The children are collected first and destroyed afterwards, so the grid's transform is
        // not enumerated while its children are being removed.
        List<GameObject> old = new List<GameObject>();
        foreach (Transform child in m_Grid.transform)
        {
            old.Add(child.gameObject);
        }
        foreach (GameObject obj in old)
        {
            NGUITools.Destroy(obj);
        }

        int idx = 0;
        foreach (SMailInfo mail in PlayerInfomation.Instance.Mails.Values)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_MailItem.gameObject);
            // Each name is a zero-padded index: the thirteenth mail is named "012". Names gain a
            // fourth digit after 999.
            tObj.name = string.Format("{0:000}", idx++);
            tObj.GetComponent<MailItem>().Set(mail);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// The deleted ID is not used; the whole list is rebuilt from the current mail table.
    /// </summary>
    void OnDeleteMailOK(long mailID)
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
