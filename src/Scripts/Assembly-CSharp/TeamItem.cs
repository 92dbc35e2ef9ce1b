/*
 * Shows one team as a row of card holders backed by m_DeckInfo, whose CardSlot keys are holder
 * indexes. Set and Reset copy a deck in and redraw it. AddCard keeps the cards ordered by
 * AttackRangeReal, and RemoveCard compacts the slots; both then refresh only the holders that
 * changed. Clicking a filled holder removes its card and raises onHideSelect so the selection list
 * can react.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamItem : MonoBehaviour
{
    public delegate void HideSelect(CardInfo pCardInfo);
    public event HideSelect onHideSelect;

    [SerializeField]
    private List<Cardholder> m_CardList = new List<Cardholder>();
    /// <summary>
    /// CardSlot keys are meant to run from 0 with no gaps once AddCard or RemoveCard has rebuilt
    /// them.
    /// </summary>
    public DeckInfo m_DeckInfo = new DeckInfo();

    void Start()
    {
        InitCardDelegate();
    }

    /// <summary>
    /// Rebuilds this item's own CardSlot entries instead of taking pDeckInfo's dictionary, so later
    /// edits here leave that dictionary unchanged.
    /// </summary>
    private void CopyInfo(DeckInfo pDeckInfo)
    {
       m_DeckInfo.ID = pDeckInfo.ID;
       m_DeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;
       m_DeckInfo.CardSlot.Clear();
       foreach (var item in pDeckInfo.CardSlot)
       {
           int Key = item.Key;
           CardInfo tInfo = item.Value;
           m_DeckInfo.CardSlot.Add(Key, tInfo);
       }
    }

    void Init()
    {
       InitTeamInfo();
       MenuObject.Instance.On_AddTeamCard();
    }

    /// <summary>
    /// Holders without an XUIButton are skipped and never respond to clicks.
    /// </summary>
    private void InitCardDelegate()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            XUIButton tBtn = m_CardList[i].GetComponent<XUIButton>();
            if (tBtn == null)
            {
                continue;
            }
            tBtn.AddClickDelegate(UnEquipmentDelegate);
        }
    }
    void InitTeamInfo()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                m_CardList[i].Set(m_DeckInfo.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
    }

    /// <summary>
    /// Unlike InitTeamInfo, this skips a holder whose card has the same BagSlot and BagID as the
    /// slot's card, so unchanged holders are not set again.
    /// </summary>
    private void UpdateTeamInfo()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                if (m_CardList[i].Card != null && m_DeckInfo.GetCard(i).BagSlot == m_CardList[i].Card.Info.BagSlot && m_DeckInfo.GetCard(i).BagID == m_CardList[i].Card.Info.BagID)
                {
                    continue;   
                }
                
                m_CardList[i].Set(m_DeckInfo.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
    }

    private void UnEquipmentDelegate(GameObject gObj)
    {
        Cardholder tHold = gObj.GetComponent<Cardholder>();
        if (tHold == null)
        {
           return;
        }

        // Empty holders ignore clicks.
        if (tHold.Card == null || tHold.Card.Info == null)
        {
           return;   
        }

        // The info is kept before removal so the event still gets the card that left the team.
        CardInfo tInfo = tHold.Card.Info;
        RemoveCard(tHold.Card.Info);

        if (onHideSelect != null)
        {
            onHideSelect.Invoke(tInfo);
        }
    }

    private bool IsTeamFull()
    {
        // Full once the slots reach the holder count, e.g. 5 slots for 5 holders.
        if (m_DeckInfo.CardSlot.Count >= m_CardList.Count)
        {
            return true;
        }
        return false;
    }

    public void Reset(DeckInfo pDeckInfo)
    {
       CopyInfo(pDeckInfo);
       InitTeamInfo();
       MenuObject.Instance.On_AddTeamCard();
    }
    #region
    public void AddCard(CardInfo _CardInfo)
    {
        if (IsTeamFull())
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCardTeamFull"),null);
            return;   
        }

        // Only keys below the holder count are gathered, so any slot outside the holder range is
        // dropped by the rebuild below.
        List<CardInfo> tList = new List<CardInfo>();
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.CardSlot.ContainsKey(i))
            {
               tList.Add(m_DeckInfo.CardSlot[i]);
            }
        }

        SortAttackRange(tList);

        bool bInsert = false;
        for (int i = 0, n= tList.Count; i < n; i++)
        {
            int tRange = tList[i].AttackRangeReal;
            // Strict less-than puts the new card after existing cards with an equal range.
            // Example: ranges [1,3,5] plus a new card of range 3 gives [1,3,3,5].
            if (_CardInfo.AttackRangeReal < tRange)
            {
                tList.Insert(i,_CardInfo);
                bInsert = true;
                break;
            }
        }

        if (!bInsert)
        {
            tList.Add(_CardInfo);
        }

        // Slots are renumbered 0..n-1 in sorted order, so a card's slot can shift when another
        // card is inserted.
        m_DeckInfo.CardSlot.Clear();

        for (int i = 0; i < tList.Count; i++)
        {
            m_DeckInfo.CardSlot.Add(i, tList[i]);
        }

        UpdateTeamInfo();
        MenuObject.Instance.On_AddTeamCard();
    }

    public void RemoveCard(CardInfo _CardInfo)
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            
            // Cards are matched by BagSlot and BagID, and only the first match is removed.
            if (m_DeckInfo.GetCard(i) != null && m_DeckInfo.GetCard(i).BagSlot == _CardInfo.BagSlot && m_DeckInfo.GetCard(i).BagID == _CardInfo.BagID)
            {
                m_DeckInfo.CardSlot.Remove(i);
                break;
            }
        }

        // Compacts the remaining cards, e.g. keys {0,1,2} with key 1 removed become {0,1}. Order
        // is kept, so the range sort stays.
        List<CardInfo> tList = new List<CardInfo>();
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.CardSlot.ContainsKey(i))
            {
                tList.Add(m_DeckInfo.CardSlot[i]);
            }
        }

        m_DeckInfo.CardSlot.Clear();

        for (int i = 0; i < tList.Count; i++)
        {
            m_DeckInfo.CardSlot.Add(i, tList[i]);
        }

        // Unlike AddCard, this does not call On_AddTeamCard.
        UpdateTeamInfo();
    }
    #endregion

    public void Set(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        Init();
    }

    public bool IsAddCard()
    {
        // Returns false only when the counts are exactly equal.
        return m_DeckInfo.CardSlot.Count == m_CardList.Count ? false : true;      
    }
    #region
    /// <summary>
    /// Bubble sort by AttackRangeReal, ascending. It swaps only on strict less-than, so cards with
    /// equal ranges keep their order.
    /// </summary>
    private void SortAttackRange(List<CardInfo> _CardList)
    {
        CardInfo TempInfo = null;
        for (int i = _CardList.Count - 1; i > 0; i--)
        {
            for (int j = 0; j < i; j++)
            {
                if (_CardList[j + 1].AttackRangeReal < _CardList[j].AttackRangeReal)
                {
                    TempInfo = _CardList[j];
                    _CardList[j] = _CardList[j + 1];
                    _CardList[j + 1] = TempInfo;
                }
            }
        }
    }
    public bool CheckSomeCardID(CardInfo _Info)
    {
       return false;
    }

    public bool Check_EmployCardHave()
    {
       return false;
    }

    /// <summary>
    /// Checks the holders' displayed cards, not m_DeckInfo.
    /// </summary>
    public bool IsFullCard()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            Cardholder tHolder = m_CardList[i];
            if (tHolder.Card == null)
            {
               return false;
            }
        }
        return true;
    }
    #endregion
    #region
    /// <summary>
    /// Built from the holders' displayed cards in holder order, so empty holders are skipped.
    /// </summary>
    public List<CardInfo>GetCardInfo()
    {
        List<CardInfo> tList = new List<CardInfo>();
        for (int i = 0; i < m_CardList.Count; i++)
        {
            Cardholder tHolder = m_CardList[i];
            if (tHolder.Card != null)
            {
                tList.Add(tHolder.Card.Info);
            }
        }
        return tList;
    }
    #endregion
}
