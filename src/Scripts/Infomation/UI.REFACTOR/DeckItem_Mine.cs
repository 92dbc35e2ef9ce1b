/*
 * Deck entry for mining. A card is selectable only when its CanMine is true; otherwise it shows
 * the exhaust mark and is desaturated.
 */
using UnityEngine;

public class DeckItem_Mine : DeckItem_Select
{
    [SerializeField]
    private GameObject m_ExhaustObj;

    public override bool CanSelect()
    {
        if (Card.Info.CanMine)
            return true;
        return false;
    }

    public virtual void ClickItemOutDelegate()
    { }

    public virtual void UpdateSelect()
    { }

    public override void SetChildInfo()
    {
        m_ExhaustObj.SetActive(!Card.Info.CanMine);
        if (!Card.Info.CanMine)
        {
            Card.MakeDesaturate();
        }
    }

}
