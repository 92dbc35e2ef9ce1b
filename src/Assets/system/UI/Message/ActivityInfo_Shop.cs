/*
 * Shows the event shop as a grid of ActShopItem clones. Start requests shop data from the server
 * and shows a wait indicator. Each shop data event, handled while the object is enabled, hides the
 * indicator and rebuilds the whole grid from the received map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityInfo_Shop : ActivityInfoBase
{
    [SerializeField]private NGUIDraggablePanel m_Panel;
    [SerializeField]private NGUIGrid m_Grid;
    [SerializeField]private ActShopItem m_ActShopItem;
    
    private List<ActShopItem> m_Items = new List<ActShopItem>();
    
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_request());
        PanelManagerCtrl.ShowWait();
    }
    
    void OnEnable()
    {
        MenuObject.Instance.onGetActivityShopData += onGetShopData;
    }
    
    void OnDisable()
    {
        MenuObject.Instance.onGetActivityShopData -= onGetShopData;
    }
    
    void onGetShopData(MapEventShop EventShopItems)
    {
        PanelManagerCtrl.HideWait();
        UnityEngine.MonoBehaviour.print(EventShopItems.Count);
        foreach (var item in m_Items)
        {
            // Unparented before Destroy so the pending object no longer counts as a grid child
            // when Reposition runs below.
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        m_Items.Clear();
        
        foreach(var data in EventShopItems)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ActShopItem.gameObject);
            ActShopItem item = obj.GetComponent<ActShopItem>();
            item.Set(data.Value);
            m_Items.Add(item);
        }
        // Lays out the new children once they have all been added.
        m_Grid.Reposition();
    }
}
