/*
 * Hosts one CardItem, instantiated from PrefabManager's card prefab under m_Holder or under this
 * object when none is set. Each Set destroys the previous card first and fills the optional name
 * label. MakeEmpty destroys the card and clears the label.
 */
using UnityEngine;

public class Cardholder : MonoBehaviour
{
    [SerializeField]
    private Transform m_Holder;
    [SerializeField]
    private NGUILabel m_CardNameLab;

    private CardItem m_Card;

    public CardItem Card
    {
        get { return m_Card; }
    }

    private void Start()
    {
    }

    public void Set(int _ID)
    {
        Set(new CardInfo(_ID));
    }

    public void Set(int _ID, int _Level)
    {
        Set(new CardInfo(_ID, _Level));
    }

    public void Set(CardInfo info)
    {
        if (m_Card != null)
            Object.Destroy(m_Card.gameObject);

        GameObject cardObj = Object.Instantiate(PrefabManager.Instance.CardPrefab) as GameObject;
        if (m_Holder == null)
            cardObj.transform.parent = gameObject.transform;
        else
            cardObj.transform.parent = m_Holder;
        // Setting transform.parent keeps the world pose, so the local position, scale and rotation
        // are reset to sit the card exactly at the holder.
        cardObj.transform.localPosition = Vector3.zero;
        cardObj.transform.localScale = Vector3.one;
        cardObj.transform.localRotation = Quaternion.identity;

        m_Card = cardObj.GetComponent<CardItem>();
        m_Card.Set(info);
        if (m_CardNameLab != null)
            m_CardNameLab.text = info.CardName;
    }

    public void MakeEmpty()
    {
        if (m_Card != null)
            Object.Destroy(m_Card.gameObject);
        if (m_CardNameLab != null)
            m_CardNameLab.text = string.Empty;
    }
}
