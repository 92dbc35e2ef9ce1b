/*
 * Fills a scrolling grid with one selectable item per card and keeps a list of the selected items.
 * Init clears the selection and starts the initCards coroutine. The coroutine reuses items already
 * in m_Items, creates any extra ones from m_DeckItemPrefab, and destroys those left over. An item
 * is visible only when its card's element is a key in CardAttackType and CardTool.IsCardType
 * accepts it for m_CardType. Clicks, AddSelectItem and HideSelect change m_SelectItems, and after
 * each change the new selection is passed to onSelectChange as a list of CardInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardSelectPanel : MonoBehaviour
{
    public delegate void OnSelectChange(List<CardInfo> itemList);

    public delegate void OnSelectBound(DeckItem_Select tDs, bool isSelect);

    public delegate void OnInitEnd();

    public delegate bool OnSelectType(List<DeckItem_Select> m_Items);
    public delegate bool OnPreSelectBound(DeckItem_Select tDs, bool isSelect);

    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private List<DeckItem_Select> m_Items;

    [SerializeField]
    private GameObject m_DeckItemPrefab;

    [SerializeField]
    private BoxCollider m_Box;

    /// <summary>
    /// Selection limit. A value of 1 switches clicks to replace mode, where a new pick replaces the
    /// old one, instead of refusing picks past the limit.
    /// </summary>
    [SerializeField]
    private int m_MaxSelectItem = 1;

    public OnSelectChange onSelectChange;

    public OnSelectBound onSelectBound;

    public OnPreSelectBound onPreSelectBound;

    public event OnInitEnd onInitEnd;

    public OnSelectType onSelectType;

    /// <summary>
    /// Element filter. Only its keys are checked; the values are never read here.
    /// </summary>
    private Dictionary<int, int> CardAttackType = new Dictionary<int, int>();

    /// <summary>
    /// Card type passed to CardTool.IsCardType when deciding which items to show. It starts at -1
    /// and is changed by OnRefresshCardTypeData.
    /// </summary>
    private int m_CardType = -1;

    private List<DeckItem_Select> m_SelectItems = new List<DeckItem_Select>();
    public List<DeckItem_Select> SelectItems
    {
        get
        {
            return m_SelectItems;
        }
    }

    public int MaxSelect
    {
        get
        {
            return m_MaxSelectItem;
        }
        set
        {
            m_MaxSelectItem = value;
        }
    }
    // Use this for initialization
    void Awake()
    {
        m_CardType = -1;
        // The default filter admits elements 0 and 1 until OnRefresshCardAttackTypeData replaces
        // the dictionary.
        CardAttackType.Add(0, 0);
        CardAttackType.Add(1, 1);
    }

    void Start()
    {
    }

    private void OnDestroy()
    {
        onSelectChange = null;
        onSelectBound = null;
        onInitEnd = null;
        this.onPreSelectBound = null;
    }

    private IEnumerator initCards(List<CardInfo> cardList)
    {
        int idx = 0;
        int i = 0;
        foreach (CardInfo info in cardList)
        {
            if (idx < m_Items.Count)
            {
                m_Items[idx].Set(info);
                m_Items[idx].gameObject.SetActive(CardAttackType.ContainsKey(info.Data.Element) && CardTool.IsCardType(info, m_CardType));
            }
            else
            {
                // The list is longer than the pool, so a new item is created under the grid and
                // its click handlers, drag panel and checkbox root are wired up.
                GameObject newitem = Object.Instantiate(m_DeckItemPrefab) as GameObject;
                DeckItem_Select ditem = newitem.GetComponent<DeckItem_Select>();

                newitem.transform.parent = m_Grid.transform;
                newitem.transform.localScale = new Vector3(1, 1, 1);
                newitem.transform.localPosition = new Vector3(0, 0, 0);
                // Each field is stored as 100 minus its value, so larger values give smaller text
                // (Pingzhi 5 gives "R95"), and the idx suffix keeps names distinct.
                newitem.name = string.Format("R{0:00}_E{1:00}_L{2:00}_I{3:00}", 100 - info.Pingzhi, 100 - info.Data.evolve, 100 - info.Level, idx);
                newitem.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
                newitem.GetComponent<XUIButton>().AddPreResponder(ItemClickPreResponderDelegate);

                newitem.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
                newitem.GetComponent<NGUICheckbox>().radioButtonRoot = m_Grid.transform;
                ditem.Set(info);
                m_Items.Add(ditem);
				if (!CardAttackType.ContainsKey(info.Data.Element) || !CardTool.IsCardType(info, m_CardType))
				{
					ditem.gameObject.SetActive(false);
				}
            }
            // Every item, reused or new, starts deselected because Init has already emptied
            // m_SelectItems.
            m_Items[idx].Select(false);
            Destroy(m_Items[idx].Card.GetComponent<NGUIPanel>());
            idx++;
            
            // Repositions the grid and yields one frame after every third card, which spreads the
            // work over frames; 7 cards yield after cards 3 and 6.
            if (++i > 2)
            {
                i = 0;
                m_Grid.Reposition();
                yield return null;
            }
        }


        // RemoveAt shifts the next leftover item into position idx, so idx stays fixed until the
        // pool matches the card count.
        while (idx < m_Items.Count)
        {
            Destroy(m_Items[idx].gameObject);
            m_Items.RemoveAt(idx);
        }
        yield return null;



        m_Grid.Reposition();
        // onInitEnd fires only after the loop, the cleanup and a final frame, so listeners see the
        // full, repositioned grid.
        if (onInitEnd != null)
        {
            onInitEnd();
        }


    }

    /// <summary>
    /// Builds a new list of the selected cards, in selection order, on every call; it does nothing
    /// when no listener is set.
    /// </summary>
    private void ObserverSelectChangeState()
    {
        if (onSelectChange != null)
        {
            List<CardInfo> list = new List<CardInfo>();
            foreach (DeckItem_Select ds in m_SelectItems)
            {
                list.Add(ds.Card.Info);
            }
            onSelectChange(list);
        }
    }

    /// <summary>
    /// Runs before the click handler. A true return from onPreSelectBound clears the button's
    /// PreClickValid flag.
    /// </summary>
    private void ItemClickPreResponderDelegate(GameObject obj)
    {
        DeckItem_Select item = obj.GetComponent<DeckItem_Select>();
        if (onPreSelectBound != null)
        {
            if (onPreSelectBound(item, item.isSelected))
            {
                obj.GetComponent<XUIButton>().PreClickValid = false;
                return;
            }
        }
    }


    private void ItemClickDelegate(GameObject obj)
    {
        DeckItem_Select item = obj.GetComponent<DeckItem_Select>();
        // A click on a selected item always deselects it. A click on an unselected item does
        // nothing unless CanSelect allows it.
        if (item.isSelected)
        {
            item.Select(false);
            if (onSelectBound != null)
            {
                onSelectBound(item, false);
            }
            m_SelectItems.Remove(item);
            ObserverSelectChangeState();
        }
        else
        {
            if (item.CanSelect())
            {
                if (m_MaxSelectItem == 1)
                {
                    // In single mode the previous pick is deselected without an onSelectBound
                    // call; only the new item is reported.
                    if (m_SelectItems.Count > 0)
                    {
                        m_SelectItems[0].Select(false);
                        m_SelectItems.Clear();
                    }
                    item.Select(true);
                    if (onSelectBound != null)
                    {
                        onSelectBound(item, true);
                    }
                    m_SelectItems.Add(item);
                    ObserverSelectChangeState();
                }
                else if (m_SelectItems.Count < m_MaxSelectItem)
                {
                    item.Select(true);
                    if (onSelectBound != null)
                    {
                        onSelectBound(item, true);
                    }
                    m_SelectItems.Add(item);
                    ObserverSelectChangeState();
                }
                else
                {
                    // The limit is full, so the count is placed into the localized message and
                    // shown as a popup, and the selection stays unchanged.
                    string message = string.Format(StringLoc.Loc("eCardSelectBaxMax"), m_MaxSelectItem);
                    PanelManagerCtrl.ShowPopup(message, null);
                }
            }
        }
    }

    public void Init(List<CardInfo> cardList)
    {
        // Stops a coroutine still running from an earlier Init, because both are started by name.
        // The selection is then emptied and listeners get an empty list before the rebuild starts.
        StopCoroutine("initCards");
        m_SelectItems.Clear();
        ObserverSelectChangeState();
        StartCoroutine("initCards", cardList);
    }

    /// <summary>
    /// Rebuilds the selection list only, by matching BagSlot and BagID. Select(true) is not called
    /// on the items, and the list follows grid order, not the order of _List.
    /// </summary>
    public void AddSelectItem(List<CardInfo> _List)
    {
        m_SelectItems.Clear();
        for (int i = 0; i < m_Items.Count; ++i)
        {
            DeckItem_Select item = m_Items[i];
            for (int j = 0; j < _List.Count; ++j)
            {
                if (item.Card.Info.BagSlot == _List[j].BagSlot && item.Card.Info.BagID == _List[j].BagID)
                {
                    m_SelectItems.Add(item);
                    break;
                }
            }
        }
        ObserverSelectChangeState();
    }

    public void HideSelect(CardInfo pCardInfo)
    {
        // Deselects and removes only the first selected card that IsEqual matches. Listeners are
        // notified even when nothing matched.
        for (int i = 0, cnt = m_SelectItems.Count; i < cnt; i++)
        {
            CardInfo tCardInfo = m_SelectItems[i].Card.Info;
            if (tCardInfo.IsEqual(pCardInfo))
            {
                m_SelectItems[i].Select(false);
                m_SelectItems.RemoveAt(i);
                break;
            }
        }
        ObserverSelectChangeState();
    }

    public void OnRefresshCardTypeData(int _Orientation)
    {
        this.m_CardType = _Orientation;
        OnRefresshData();
    }

    public void OnRefresshCardAttackTypeData(Dictionary<int, int> _AttackType)
    {
        CardAttackType = _AttackType;
        OnRefresshData();
    }

    /// <summary>
    /// Applies the current element and type filters to every item that has a card. It then
    /// repositions the grid and resets the scroll position. Hidden items stay in m_SelectItems.
    /// </summary>
    private void OnRefresshData()
    {
        for (int i = 0, cnt = m_Items.Count; i < cnt; i++)
        {
            DeckItem_Select tDeckItem = m_Items[i];
            if (tDeckItem != null && tDeckItem.Card != null)
            {
                if (CardAttackType.ContainsKey(tDeckItem.Card.Info.Data.Element) && CardTool.IsCardType(tDeckItem.Card.Info, m_CardType))
                {
                    tDeckItem.gameObject.SetActive(true);
                }
                else
                {
                    tDeckItem.gameObject.SetActive(false);
                }
            }
        }
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    public void SetPrefab(GameObject obj)
    {
        m_DeckItemPrefab = obj;
    }

    public void SetGridHight(float _Height)
    {
        m_Grid.cellHeight = _Height;
    }

    public List<DeckItem_Select> GetAllItem()
    {
        return m_Items;
    }

}
