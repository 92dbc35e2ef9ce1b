/*
 * One row in a mine friend list. Set fills its text and background, stores an id and a type, and
 * shows the go button for invite rows or the details button for occupy rows. Either button reports
 * the stored id and type through onClickBtn.
 */
using UnityEngine;

public class MineFriendItem : MonoBehaviour {

    public enum MineFriendType
    {
        Invite=0,  //邀请
        Occupy,  //占领
    }
    public delegate void OnClickBtn(long id,MineFriendType type);
    public OnClickBtn onClickBtn;
    public long m_ID { get; private set; }
    [SerializeField]NGUILabel m_Content;
    [SerializeField]NGUISprite m_Bg;
    [SerializeField]XUIButton m_GoBtn;
    [SerializeField]XUIButton m_DetailsBtn;
    MineFriendType m_Type;

	// Use this for initialization
	void Start () {
        m_GoBtn.AddClickDelegate(OnClickDelegate);
        m_DetailsBtn.AddClickDelegate(OnClickDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Both buttons share this handler, so listeners tell them apart only by the type. Nothing
    /// fires when no listener is set.
    /// </summary>
    void OnClickDelegate(GameObject tObj)
    {
        if (onClickBtn != null)
        {
            onClickBtn(m_ID, m_Type);
        }
    }
    public void Set(long id,string content,MineFriendType type,bool isVisble)
    {
        NGUITools.SetActive(m_Bg.gameObject, isVisble);
        m_Content.text = content;
        m_Type = type;
        m_ID = id;
        if (type == MineFriendType.Invite)
        {
            NGUITools.SetActive(m_GoBtn.gameObject, true);
            NGUITools.SetActive(m_DetailsBtn.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(m_GoBtn.gameObject, false);
            NGUITools.SetActive(m_DetailsBtn.gameObject, true);
        }
    }
}
