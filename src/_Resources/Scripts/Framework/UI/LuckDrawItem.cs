/*
 * Shows one draw result: the holder gets the item id and count. The effect is turned off first,
 * then turned back on only when the id is in the card table and the card built from it is not a
 * fragment.
 */
using UnityEngine;
public class LuckDrawItem : MonoBehaviour{

    [SerializeField]
    private GameObject m_Effect;
    [SerializeField]
    private BaseBagHolder m_Item;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Set(int id,int count)
    {
        m_Item.Set(id, count);
        NGUITools.SetActive(m_Effect, false);
        if (DataManager.Instance.CardData.ContainsKey(id))
        {
            CardInfo info = new CardInfo(id);
            if (!info.IsFragment)
                NGUITools.SetActive(m_Effect, true);
        }
    }
}
