/*
 * Wraps a CardSelectPanel for team building. It feeds the panel the battle-ready cards, sorted and
 * capped at GameEnum.TeamMaxNum selections, and relays the panel's selection events to its own
 * public events. The row and attack-type buttons re-filter the panel. Most actions, and the end of
 * init, also call MenuObject.Instance.On_AddTeamCard. The initial selection comes from whoever
 * handles on_EndInit.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamCardSelect_AllItem : MonoBehaviour
{
    public delegate void On_SelectCard(bool IsSelect, CardInfo tInfo);
    public event On_SelectCard on_SelectCard;
    /// <summary>
    /// The handler's bool answer is passed back to the panel before a card is selected.
    /// </summary>
    public delegate bool On_PreSelectCard(CardInfo tInfo);
    public event On_PreSelectCard on_PreSelectCard;
    public delegate void On_SelectChange(List<DeckItem_Select> tList);
    public event On_SelectChange on_SelectChange;
    /// <summary>
    /// The handler returns the cards to pre-select once the panel finishes building.
    /// </summary>
    public delegate List<CardInfo> On_EndInit();
    public event On_EndInit on_EndInit;

    [SerializeField]
    private XUIButton m_AllBtn;

    [SerializeField]
    private XUIButton m_FrowBtn;

    [SerializeField]
    private XUIButton m_MrowBtn;

    [SerializeField]
    private XUIButton m_BRowBtn;

    [SerializeField]
    private CardSelectPanel m_CardSelectPanel;

    [SerializeField]
    private XUIButton m_BtnPhysices;

    [SerializeField]
    private XUIButton m_BtnMagic;

    public void Start()
    {
        Init();
    }

    void OnDestroy()
    {
    }

    void Init()
    {
        m_AllBtn.AddClickDelegate(AllDelegate);
        m_FrowBtn.AddClickDelegate(FRowDelegate);
        m_MrowBtn.AddClickDelegate(MRowDelegate);
        m_BRowBtn.AddClickDelegate(BRowDelegate);
        m_BtnPhysices.AddClickDelegate(TypePhysicesDelegate);
        m_BtnMagic.AddClickDelegate(TypeMagicDelegate);
        // Button delegates are registered first, then the panel is initialised with its cards.
        InitCardSelect();
    }

    private void InitCardSelect()
    {
        m_CardSelectPanel.onSelectBound += OnSelectBound;
        m_CardSelectPanel.onSelectChange += OnSelectChange;
        m_CardSelectPanel.onPreSelectBound += onPreSelectBound;

        List<CardInfo> tList = CardTool.CanBattleCards();
        tList.Sort(CardTool.CardSort);
        // OnInitEnd is subscribed before Init, so it is in place if the panel raises it during
        // Init.
        m_CardSelectPanel.onInitEnd += OnInitEnd;
        m_CardSelectPanel.MaxSelect = GameEnum.TeamMaxNum;
        m_CardSelectPanel.Init(tList);
    }

    private void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (on_SelectCard != null)
        {
            on_SelectCard.Invoke(isSelect, tDs.Card.Info);
        }
    }

    /// <summary>
    /// Only asks the outside handler when the card is not yet selected. In every other case it
    /// returns false.
    /// </summary>
    private bool onPreSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (!isSelect && on_PreSelectCard != null)
        {
            return on_PreSelectCard.Invoke(tDs.Card.Info);
        }
        return false;
    }

    /// <summary>
    /// The panel's list argument is ignored; subscribers get every panel item, as returned by
    /// GetAllItem.
    /// </summary>
    private void OnSelectChange(List<CardInfo> itemList)
    {
        List<DeckItem_Select> allList = m_CardSelectPanel.GetAllItem();
        if (on_SelectChange != null)
        {
           on_SelectChange.Invoke(allList);
        }
    }

    private void OnInitEnd()
    {
       // Starts as an empty list, so with no on_EndInit handler nothing is pre-selected.
       List<CardInfo> InitList = new List<CardInfo>();
       if (on_EndInit != null)
       {
          InitList = on_EndInit.Invoke();
       }

        // Listeners are notified and the menu refreshed before the initial cards are added to the
        // panel.
        OnSelectChange(InitList);
        MenuObject.Instance.On_AddTeamCard();
        m_CardSelectPanel.AddSelectItem(InitList);
    }

    //全部
    void AllDelegate(GameObject _Obj)
    {
        // -1 is passed for "all" and 0, 1, 2 for the front, middle and back rows, as the button
        // comments label them.
        OnRefresshCardTypeData(-1);
        MenuObject.Instance.On_AddTeamCard();
    }

    //前排
    void FRowDelegate(GameObject _Obj)
    {
        OnRefresshCardTypeData(0);
        MenuObject.Instance.On_AddTeamCard();
    }

    //中排
    void MRowDelegate(GameObject _Obj)
    {
        OnRefresshCardTypeData(1);
        MenuObject.Instance.On_AddTeamCard();
    }

    //后排
    void BRowDelegate(GameObject _Obj)
    {
        OnRefresshCardTypeData(2);
        MenuObject.Instance.On_AddTeamCard();
    }

    //物理
    void TypePhysicesDelegate(GameObject _Obj)
    {
        // The clicked button's own checkbox is read negated, while the other checkbox is read as
        // is. Key 0 stands for the physics button and 1 for the magic button. Example: physics
        // checked and magic unchecked gives an empty filter when physics is clicked.
        Dictionary<int, int> _AttackType = new Dictionary<int, int>();
        if (!m_BtnPhysices.GetComponent<NGUICheckbox>().isChecked)
        {
            _AttackType.Add(0, 0);
        }

        if (m_BtnMagic.GetComponent<NGUICheckbox>().isChecked)
        {
            _AttackType.Add(1, 1);
        }

        OnReFresshCardAttackTypeData(_AttackType);
        MenuObject.Instance.On_AddTeamCard();
    }

    //魔法
    void TypeMagicDelegate(GameObject _Obj)
    {
        // Mirror of the physics handler: here the magic checkbox is negated and the physics one is
        // read as is.
        Dictionary<int, int> _AttackType = new Dictionary<int, int>();
        if (m_BtnPhysices.GetComponent<NGUICheckbox>().isChecked)
        {
            _AttackType.Add(0, 0);
        }

        if (!m_BtnMagic.GetComponent<NGUICheckbox>().isChecked)
        {
            _AttackType.Add(1, 1);
        }

        OnReFresshCardAttackTypeData(_AttackType);
        MenuObject.Instance.On_AddTeamCard();
    }

    void OnRefresshCardTypeData(int _Orientation)
    {
        m_CardSelectPanel.OnRefresshCardTypeData(_Orientation);
    }

    void OnReFresshCardAttackTypeData(Dictionary<int, int> _AttackType)
    {
        m_CardSelectPanel.OnRefresshCardAttackTypeData(_AttackType);
    }

    public void onHideSelect(CardInfo pCardInfo)
    {
        m_CardSelectPanel.HideSelect(pCardInfo);
    }

    public void SetPrefab(GameObject _Obj)
    {
        m_CardSelectPanel.SetPrefab(_Obj);
    }

    public void SetGridHight(float _Height)
    {
        m_CardSelectPanel.SetGridHight(_Height);
    }

    public List<DeckItem_Select> GetAllItem()
    {
       return m_CardSelectPanel.GetAllItem();
    }
    
    /// <summary>
    /// Adds the deck's cards to the panel's selection in the slot dictionary's enumeration order.
    /// </summary>
    public void AddTeamCardList(DeckInfo _DeckInfo)
    {
       List<CardInfo> SelectList = new List<CardInfo>();
       foreach (var item in _DeckInfo.CardSlot)
       {
           SelectList.Add(item.Value);
       }
       m_CardSelectPanel.AddSelectItem(SelectList);
    }
}
