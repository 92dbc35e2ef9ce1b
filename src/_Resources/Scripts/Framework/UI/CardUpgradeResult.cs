/*
 * Shows a card's stats before and after an upgrade. Set opens the panel, puts the new card in the
 * holder and fills the comparison rows. The close button empties the holder and hides the panel
 * again. UIFlag always matches whether the content object was last set active.
 */
using UnityEngine;

using System.Collections.Generic;
public class LobbyCardUpgradeSuccess : MonoBehaviour {

    [SerializeField]
    List<CompareCardInfo_Single> m_CardInfoSingleList;
    [SerializeField]
    Cardholder m_CardHolder;
    [SerializeField]
    GameObject m_Content;
    [SerializeField]
    XUIButton m_CloseBtn;
    public bool UIFlag = false;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    /// <summary>
    /// Stat indices run from 0 up to the row count, so only that many stats are checked. Each stat
    /// above about zero takes the next free row. For example, if stats 0 and 2 are positive, they
    /// fill rows 0 and 1.
    /// </summary>
    void InitInfo(CardInfo _OldInfo, CardInfo _NewInfo)
    {
        int index = 0;
        for (int i = 0, max=m_CardInfoSingleList.Count; i < max; i++)
        {
            if (_NewInfo.GetPropInfo(i) > 0.000001f)
            {
                m_CardInfoSingleList[index].gameObject.SetActive(true);
                m_CardInfoSingleList[index].Set(CardTool.PropDesInfo(i), _OldInfo.GetPropInfoFormat(i), _NewInfo.GetPropInfoFormat(i));
                // The background alternates by row: row 0 gives (0+1)%2==1 and passes true, row 1
                // passes false.
                m_CardInfoSingleList[index].HideBG((index + 1) % 2 == 1 ? true : false);
                index++;
            }
        }

        // Rows left unused by the loop above are hidden, so no stale values from an earlier
        // upgrade stay visible.
        for (int i = index, max = m_CardInfoSingleList.Count; i < max; i++)
        {
            m_CardInfoSingleList[i].gameObject.SetActive(false);
        }
    }
    void CloseDelegate(GameObject _Obj)
    {
        m_CardHolder.MakeEmpty();
        Hide(false);
    }

    public void Set(CardInfo _OldInfo, CardInfo _NewInfo)
    {
        Hide(true);
        m_CardHolder.Set(_NewInfo);
        InitInfo(_OldInfo, _NewInfo);
    }
    public void Hide(bool _Flag)
    {
        m_Content.SetActive(_Flag);
        UIFlag = _Flag;
    }
    
}
