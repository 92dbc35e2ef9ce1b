/*
 * Hosts a single card view inside a draggable panel. The first Set creates one card from the
 * prefab under the anchor transform, and later calls reuse it and only pass the new card info
 * along.
 */
using UnityEngine;

public class DeckItem : MonoBehaviour
{ 
    [SerializeField]
    Transform m_CardTransform;

    [SerializeField]
    private NGUIDragPanelContents m_DragComp;

    protected CardItem m_Card;
    public CardItem Card
    {
        get
        {
            return m_Card;
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    public virtual void Set(CardInfo cardInfo)
    {
        // The card is created only once, so repeated Set calls refresh the same instance.
        if (m_Card == null)
        {
            GameObject newcard = Object.Instantiate(PrefabManager.Instance.CardPrefab) as GameObject;
            newcard.transform.parent = m_CardTransform;
            // The position and scale are reset after parenting so the card sits exactly on the
            // anchor at unit scale.
            newcard.transform.localPosition = Vector3.zero;
            newcard.transform.localScale = Vector3.one;

            m_Card = newcard.GetComponent<CardItem>();
        }
        m_Card.Set(cardInfo);
    }

    public void SetPanel(NGUIDraggablePanel panel)
    {
        m_DragComp.draggablePanel = panel;
    }

    public void ShowContent(bool val)
    {
        // This needs Set to have run first, since m_Card stays null until then.
        m_Card.HideInfo(val);
    }
}
