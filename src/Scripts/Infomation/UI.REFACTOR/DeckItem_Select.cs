/*
 * Adds selection to a deck entry. Set fills the card and then runs the SetChildInfo hook that
 * subclasses override. Select toggles the highlight sprites and calls ClickItemOutDelegate only
 * when selecting.
 */
using UnityEngine;

public class DeckItem_Select : DeckItem
{
    [SerializeField]
    private NGUISprite[] m_SelectSprite;

    public bool isSelected;

    public bool isShow = true;
    protected override void Start()
    {
        base.Start();
    }

    public override void Set(CardInfo cardInfo)
    {
        base.Set(cardInfo);
        SetChildInfo();

        // isShow must be set before Set for the contents to be hidden. This path only hides
        // content and never shows it again.
        if (!isShow)
        {
            ShowContent(isShow);
        }
    }

    public void Select(bool val)
    {
        OnSelectState(val);
        // The highlight sprites change before isSelected does, and deselecting skips
        // ClickItemOutDelegate.
        isSelected = val;
        if (val)
        { 
            ClickItemOutDelegate();
        }
    }

    private void OnSelectState(bool _Flag)
    {
        foreach (NGUISprite sprite in m_SelectSprite)
        {
            NGUITools.SetActive(sprite.gameObject, _Flag);
        }
    }
    
    public virtual bool CanSelect()
    {
        return true;
    }

    public virtual void ClickItemOutDelegate()
    { }
    
    public virtual void UpdateSelect()
    { }

    public virtual void SetChildInfo()
    { }
}
