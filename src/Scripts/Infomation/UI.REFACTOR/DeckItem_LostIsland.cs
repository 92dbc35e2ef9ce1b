/*
 * Deck entry for Lost Island. A card whose remaining battle count is zero cannot be selected, gets
 * an exhaust mark and is desaturated. The label shows the count.
 */
using UnityEngine;

public class DeckItem_LostIsland : DeckItem_Select
{
    [SerializeField]
    private NGUILabel m_Label;

    [SerializeField]
    private GameObject m_ExhaustObj;

    public override bool CanSelect()
    {
        if (Card.Info.LostIslandBattleNum == 0)
            return false;
        return true;
    }

    public virtual void ClickItemOutDelegate()
    { }

    public virtual void UpdateSelect()
    { }

    public override void SetChildInfo()
    {
        int LostIslandNum = Card.Info.LostIslandBattleNum;
        m_ExhaustObj.SetActive(LostIslandNum == 0);
        if (LostIslandNum == 0)
        {
            Card.MakeDesaturate();
        }
        // A count of 3 is shown as "× 3".
        m_Label.text = string.Format("{0} {1}", '×', LostIslandNum);
    }

}
