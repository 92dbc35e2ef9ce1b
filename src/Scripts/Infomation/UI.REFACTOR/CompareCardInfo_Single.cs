/*
 * Holds one row comparing an old and a new value under a description, with a background object
 * that can be switched on or off.
 */
using UnityEngine;

public class CompareCardInfo_Single : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_DesLabel;

    [SerializeField]
    private GameObject m_BGObj;

    [SerializeField]
    private NGUILabel m_OldLabel;

    [SerializeField]
    private NGUILabel m_NewLabel;

	void Start () 
    {
        
	}

    public void Set(string _Des,string _Old, string _New)
    {
        m_DesLabel.text = _Des;
        m_OldLabel.text = _Old;
        m_NewLabel.text = _New;
    }

    public void HideBG(bool _Flag)
    {
        // Passing true activates the background object and false hides it.
        m_BGObj.SetActive(_Flag);
    }
}
