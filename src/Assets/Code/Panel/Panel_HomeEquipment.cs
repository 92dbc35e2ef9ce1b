/*
 * Drives the equipment panel for one card. A row of EquipmentHolder slots shows the card's
 * equipment, and the selected piece goes to three sub-views (upgrade, star upgrade and evolve),
 * only one of which is shown at a time. Set picks the card and equipment and refreshes everything,
 * while clicking a filled slot changes only the selection. Result and animation-end events from
 * MenuObject look up the changed equipment by bag and slot and call Set again. On destroy, the
 * card and equipment are kept in static fields, and the next instance's Start restores them unless
 * Set has already cleared them. Closing returns to HomeCardInfo_Panel with the card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_HomeEquipment : MonoBehaviour
{
    [SerializeField]
    TweenScale m_Tween;

    [SerializeField]
    List<EquipmentHolder> m_AllEquipmentList;

    [SerializeField]
    XUIButton m_UpgradeStarBtn;

    [SerializeField]
    XUIButton m_UPgradeBtn;

    [SerializeField]
    XUIButton m_EvolveBtn;

    [SerializeField]
    XUIButton m_CloseBtn;

    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    HomeEquipmentUpgradeItem m_HomeEquipmentUpgradeItem;

    [SerializeField]
    HomeEquipmentEvolveItem m_HomeEquipmentEvolveItem;

    [SerializeField]
    HomeEquipmentUpgradeStarItem m_HomeEquipmentUpgradeStarItem;

    [SerializeField]
    List<EquipmentRedIcon> m_RedIcon;

    /// <summary>
    /// Current selection, written by Set or a slot click and read by every refresh.
    /// </summary>
    EquipmentInfo m_EquipmentInfo;
    CardInfo m_CardInfo;

    /// <summary>
    /// Which sub-view is shown: 0 is upgrade, 1 is star upgrade, 2 is evolve (see InitObj).
    /// </summary>
    int m_ShowObjType;

    #region Awake

    void Awake()
    {
        OpenScalePanel();
    }

    /// <summary>
    /// Written by OnDestroy and read by the next instance's Start. Set clears both, so a Set call
    /// made before Start takes priority over the restore.
    /// </summary>
    static CardInfo m_ResetCardInfo = null;
    static EquipmentInfo m_ResetEquipment;

    void Start()
    {
        if (m_ResetCardInfo != null && m_ResetEquipment != null)
        {
            // Restores using the objects CardTool returns for the saved card and equipment, not
            // the saved references themselves.
            Set(CardTool.GetNewCardEquipmentInfo(m_ResetEquipment, m_ResetCardInfo), CardTool.GetNewCardInfo(m_ResetCardInfo));
        }
        // Every subscription made here is undone in OnDestroy through RemoveMenuObject, so each +=
        // needs a matching -=.
        AddMenuObject();

        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
        m_ResetCardInfo = m_CardInfo;
        m_ResetEquipment = m_EquipmentInfo;
    }
    #endregion

    #region Add Menu Object

    void AddMenuObject()
    {
        MenuObject.Instance.onLevelupEquipResult += onLevelupEquipResult;
        MenuObject.Instance.onEvolveEquipResult += onEvolveEquipResult;

        MenuObject.Instance.onUpgradeEquipmentStar += onUpgradeEquipmentStar;
        MenuObject.Instance.onEquipmentStarAnimEnd += onEquipmentStarAnimEnd;

        MenuObject.Instance.onEquipmentEvolveAnimEnd += onEquipmentEvolveAnimEnd;

        // Registers the same handler the close button reaches, so this input also leaves the
        // panel.
        InputManager.Instance.Register(OnPopDestroyPanelDelegate);

        MenuObject.Instance.onResetIcon += onResetIcon;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onLevelupEquipResult -= onLevelupEquipResult;
        MenuObject.Instance.onEvolveEquipResult -= onEvolveEquipResult;

        MenuObject.Instance.onUpgradeEquipmentStar -= onUpgradeEquipmentStar;
        MenuObject.Instance.onEquipmentStarAnimEnd -= onEquipmentStarAnimEnd;

        MenuObject.Instance.onEquipmentEvolveAnimEnd -= onEquipmentEvolveAnimEnd;

        InputManager.Instance.UnRegister(OnPopDestroyPanelDelegate);

        MenuObject.Instance.onResetIcon -= onResetIcon;
    }
    #endregion

    void OpenScalePanel()
    {
        m_Tween.enabled = true;
        m_Tween.onFinished += onFinished;
    }

    void onFinished(NGUITweener _Tween)
    {
        _Tween.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    void Init()
    {
        InitDelegate();

        // Opens on the upgrade sub-view (type 0).
        InitSelectObj(0);
    }

    void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(DestroyPanelDelegate);
        m_UpgradeStarBtn.AddClickDelegate(UpgradeStarDelegate);
        m_UPgradeBtn.AddClickDelegate(UpgradeDelegate);
        m_EvolveBtn.AddClickDelegate(EvolveDelegate);

        for (int i = 0; i < m_AllEquipmentList.Count; i++)
        {
            m_AllEquipmentList[i].GetComponent<XUIButton>().AddClickDelegate(EquipmentDelegate);
        }
    }

    void InitInfo()
    {
        InitInfoSelectEquipment();
        InitInfoEquipment();
        InitInfoCheckState();
    }

    public void Set(EquipmentInfo _Info, CardInfo _CardInfo)
    {
        m_CardInfo = _CardInfo;
        m_ResetCardInfo = null;
        m_ResetEquipment = null;

        if (_Info == null)
        {
            // A null equipment falls back to the card's Equipments entry with key 5.
            m_EquipmentInfo = m_CardInfo.Equipments[5];
        }
        else
        {
            m_EquipmentInfo = _Info;
        }

        InitInfo();
    }

    /// <summary>
    /// Slot-click path: changes the selection and refreshes the sub-views, red icons and checkbox,
    /// but leaves the holder row as it is.
    /// </summary>
    void InitInfoSelectEquipment(EquipmentInfo _Info)
    {
        m_EquipmentInfo = _Info;

        InitInfoSelectEquipment();
        InitInfoCheckState();
    }

    void InitInfoEquipment()
    {
        if (m_CardInfo == null) { return; }

        int index = 0;
        // Fills holders in the dictionary's enumeration order; the loop below empties holders past
        // the last piece so nothing stale stays from an earlier card.
        foreach (var data in m_CardInfo.Equipments)
        {
            m_AllEquipmentList[index].Set(data.Value);
            index++;
        }

        for (int i = index; i < m_AllEquipmentList.Count; i++)
        {
            m_AllEquipmentList[i].MakeEmpty();
        }
    }

    void InitInfoCheckState()
    {
        // Checks the box of the first holder whose equipment ID matches the selection and stops
        // there; if none match, no checkbox changes.
        for (int i = 0; i < m_AllEquipmentList.Count; i++)
        {
            if ( m_AllEquipmentList[i].Equipment != null && m_AllEquipmentList[i].Equipment.m_ID == m_EquipmentInfo.ID)
            {
                m_AllEquipmentList[i].GetComponent<NGUICheckbox>().isChecked = true;
                break;
            }
        }
    }

    void InitInfoSelectEquipment()
    {
        m_HomeEquipmentEvolveItem.Set(m_EquipmentInfo, m_CardInfo);
        m_HomeEquipmentUpgradeItem.Set(m_EquipmentInfo, m_CardInfo);
        m_HomeEquipmentUpgradeStarItem.Set(m_EquipmentInfo, m_CardInfo);
        InitInfoResetRedIcon();
    }

    void InitInfoResetRedIcon()
    {
        for (int i = 0; i < m_RedIcon.Count; i++)
        {
            m_RedIcon[i].Set(m_EquipmentInfo);
        }
    }



    void InitSelectObj(int _Type)
    {
        m_ShowObjType = _Type;
        InitObj();
    }

    void InitObj()
    {
        // Shows one sub-view at (0,0) and moves the other two to (-3000,-3000), e.g. type 1 shows
        // only the star-upgrade item.
        bool flag = (m_ShowObjType == 0);
        float x = flag ? 0 : -3000f;
        m_HomeEquipmentUpgradeItem.gameObject.transform.localPosition = new Vector3(x, x, 0);

        flag = (m_ShowObjType == 2);
        x = flag ? 0 : -3000f;
        m_HomeEquipmentEvolveItem.gameObject.transform.localPosition = new Vector3(x, x, 0);

        flag = (m_ShowObjType == 1);
        x = flag ? 0 : -3000f;
        m_HomeEquipmentUpgradeStarItem.gameObject.transform.localPosition = new Vector3(x, x, 0);
    }

    void EquipmentDelegate(GameObject _Obj)
    {
        EquipmentHolder holder = _Obj.GetComponent<EquipmentHolder>();
        // Empty slots are ignored, so clicking one keeps the current selection.
        if (holder.Equipment != null)
        {
            InitInfoSelectEquipment(holder.Equipment.Info);
        }
    }

    void DestroyPanelDelegate(GameObject _Obj)
    {
        OnPopDestroyPanelDelegate();
    }

    void UpgradeStarDelegate(GameObject _Obj)
    {
        InitSelectObj(1);
    }

    void UpgradeDelegate(GameObject _Obj)
    {
        InitSelectObj(0);
    }

    void EvolveDelegate(GameObject _Obj)
    {
        InitSelectObj(2);
    }

    void OnPopDestroyPanelDelegate()
    {
        // BringIn runs first, so the card-info panel is brought in before its component is fetched
        // and handed the card.
        PanelManagerCtrl.BringIn("HomeCardInfo_Panel", SwitchType.None);

        CardInfo info = CardTool.GetNewCardInfo(m_CardInfo);

        PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("HomeCardInfo_Panel").Set(info);
    }
    #region Event

    void onLevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        UISoundManager.instance.Play("UI_Success");

        // The bag ID and slots from the event locate the changed equipment and its card, and Set
        // then redraws the whole panel with them; if either lookup fails, only an error is logged.
        EquipmentInfo info = EquipmentTool.FindEquipmentInfo(srcbagID, (int)srcslot, equipslot);
        CardInfo cardInfo = EquipmentTool.FindCardEquipmentInfo(srcbagID, (int)srcslot, equipslot);

        if (info != null && cardInfo != null)
        {
            Set(info, cardInfo);
        }
        else
        {
            Debug.LogError(" Equipment onLevelupEquipResult Error");
        }
    }

    void onEvolveEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        // Evolve and star results are only passed to their sub-views; the panel refresh waits for
        // the matching animation-end event.
        m_HomeEquipmentEvolveItem.onEvolveEquipResult(srcbagID, srcslot, equipslot);
    }

    void onUpgradeEquipmentStar()
    {
        m_HomeEquipmentUpgradeStarItem.onUpgradeEquipmentStar();
    }

    void onEquipmentEvolveAnimEnd(byte srcbagID, uint srcslot, int equipslot)
    {
        UISoundManager.instance.Play("UI_Success");

        EquipmentInfo info = EquipmentTool.FindEquipmentInfo(srcbagID, (int)srcslot, equipslot);
        CardInfo cardInfo = EquipmentTool.FindCardEquipmentInfo(srcbagID, (int)srcslot, equipslot);

        if (info != null && cardInfo != null)
        {
            Set(info, cardInfo);
        }
        else
        {
            Debug.LogError(" Equipment onEvolveEquipResult Error");
        }
    }

    void onEquipmentStarAnimEnd(byte srcbagID, uint srcslot, int equipslot)
    {
        UISoundManager.instance.Play("UI_Success");
        // Plays its success sound, then reuses the evolve-end lookup and Set.
        onEquipmentEvolveAnimEnd(srcbagID, srcslot, equipslot);
    }

    void onResetIcon()
    {
        for (int i = 0; i < m_AllEquipmentList.Count; i++)
        {
            // Lets each holder redraw its icon when the shared reset-icon event fires.
            m_AllEquipmentList[i].OnResetIcon();
        }
    }
    #endregion

}
