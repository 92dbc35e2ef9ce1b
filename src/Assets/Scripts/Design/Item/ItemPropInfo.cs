/*
 * Fills a description label and a second label from two strings, and toggles a background object.
 */
using UnityEngine;

public class ItemPropInfo : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_DesLabel;

    [SerializeField]
    GameObject m_BGObj;

    [SerializeField]
    NGUILabel m_NewLabel;

    void Start()
    {
    }

    public void Set(string _Des, string _New)
    {
        m_DesLabel.text = _Des;
        m_NewLabel.text = _New;
    }

    public void HideBG(bool _Flag)
    {
        // True shows the background; false hides it.
        m_BGObj.SetActive(_Flag);
    }
}
