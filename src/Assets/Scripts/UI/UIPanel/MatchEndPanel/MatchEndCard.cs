/*
 * Shows one card on the match end panel and animates its experience bar from the card's pre-match
 * values to its updated entry in the player's card data. The bar runs through each level gained,
 * then the card is refreshed and a text object can appear.
 */
using UnityEngine;
using System.Collections;

public class MatchEndCard : MonoBehaviour {

    [SerializeField]
    private Cardholder m_Holder;

    [SerializeField]
    private NGUISlider m_ExpBar;

    [SerializeField]
    private GameObject m_Text;

    [SerializeField]
    private GameObject m_VFXPrefab;

	void Start () 
    {
	    
	}

    /// <summary>
    /// Null hides an unused slot. Otherwise the holder gets the pre-match info before the coroutine
    /// reads it back.
    /// </summary>
    public void Set(CardInfo info)
    {
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true); 
        }

        m_Holder.Set(info);
        // Casting to float keeps the fraction: 30 of 100 EXP gives 0.3 rather than integer 0.
        m_ExpBar.sliderValue = (float)info.EXP / (float)info.CurMaxExp;
        StartCoroutine(expCoroutine());
    }

    IEnumerator expCoroutine()
    {
        float curPer = (float)m_Holder.Card.Info.EXP / (float)m_Holder.Card.Info.CurMaxExp;
        int lvPer = m_Holder.Card.Info.Level;
        // The updated card is found by the bag slot of the card the holder currently shows.
        CardInfo newInfo = PlayerInfomation.Instance.CardData[m_Holder.Card.Info.BagSlot];
        float tarPer = (float)newInfo.EXP / (float)newInfo.CurMaxExp;
        int lvTar = newInfo.Level;
    
        m_ExpBar.sliderValue = curPer;

        while(true)
        {
            curPer += Time.deltaTime;

            // The bar grows one full length per second. Each level still to gain fills to 1, plays
            // the effect, waits 0.1 s and restarts at 0. For example, 0.3 at level 2 going to 0.4
            // at level 3 fills once, resets, then stops at 0.4.
            if (lvPer < lvTar)
            {
                if (curPer >= 1f)
                {
                    curPer = 1;
                    m_ExpBar.sliderValue = curPer;
                    m_VFXPrefab.SetActive(true);
                    yield return new WaitForSeconds(0.1f);
                    curPer = 0;
                    ++lvPer;
                }
            }
            else
            {
                if (curPer >= tarPer)
                {
                    curPer = tarPer;
                    m_ExpBar.sliderValue = curPer;
                    break;
                }
            }

            m_ExpBar.sliderValue = curPer;
            yield return null;
        }
        print(string.Format("{0}/{1}", newInfo.EXP, newInfo.CurMaxExp));
        m_Holder.Set(newInfo);
        // The text shows only when the bar is full and the card's level equals the player's level.
        if (newInfo.EXP == newInfo.CurMaxExp && newInfo.Level == PlayerInfomation.Instance.Level)
        {
            m_Text.SetActive(true);
        }
    }
}
