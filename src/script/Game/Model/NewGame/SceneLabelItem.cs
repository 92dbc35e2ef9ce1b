/*
 * Sets a label to the localized system title for an index; for example, 3 looks up SystemTitle_3.
 * The other methods are empty.
 */
using UnityEngine;

public class SceneLabelItem : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_TitleLab;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void SetPosition()
    {
        
    }
    public void SetTitle(int _Index)
    {
        string str = "SystemTitle_" + _Index;
        m_TitleLab.text = StringLoc.Loc(str);
    }
}
