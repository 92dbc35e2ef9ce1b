/*
 * Shows shard progress for one card id and then closes by itself. Set resets the slider and label,
 * empties the holder, and continues only when both ItemData and CardMergeData contain the id. It
 * takes the player's owned card with that ID, or a fresh CardInfo if none is owned, and shows its
 * count against MergeMaxNum as text and as slider fill. Set then starts ShowLoad. ShowLoad fades
 * the content in and polls every frame until DurationTime seconds of real time pass. HideLoad then
 * fades it out and destroys the dialog. The MenuObject close event destroys it at once.
 */
using UnityEngine;
using System.Collections;

public class Panel_NewShard : MonoBehaviour {

    [SerializeField]
    private Cardholder m_Holder;
	
	[SerializeField]
    private NGUISprite m_Element;

    [SerializeField]
    private NGUISlider m_Slider;

    [SerializeField]
    private NGUILabel m_Progress;
	
	[SerializeField]
	private GameObject m_Content;

    /// <summary>
    /// Guards HideLoad so the fade-out and destroy are started once per ShowLoad.
    /// </summary>
    private bool isLoading = false;

    /// <summary>
    /// Measured with Time.realtimeSinceStartup, so the display time ignores Time.timeScale.
    /// </summary>
    private float RealShowTime = 0f;
    public float DurationTime = 3.2f;
	
	private void Start()
	{
		// Subscribed here and removed in OnDestroy, so a destroyed panel no longer receives the
		// close event.
		MenuObject.Instance.onCloseNewShardDlg += OnCloseNewShardDlg;
	}
	
	private void OnDestroy()
	{
		MenuObject.Instance.onCloseNewShardDlg -= OnCloseNewShardDlg;
	}

    public void Set(int Id)
    {
		m_Slider.sliderValue = 0.0f;
		m_Progress.text = string.Empty;
		
        m_Holder.MakeEmpty();
				
		// The expression returns when CardMergeData lacks Id, or when it has Id but ItemData does
		// not; only ids present in both go on.
		if((!DataManager.Instance.ItemData.ContainsKey(Id) && DataManager.Instance.CardMergeData.ContainsKey(Id)) || !DataManager.Instance.CardMergeData.ContainsKey(Id))
		{
			return;
		}
		
        MergeData mData = DataManager.Instance.CardMergeData[Id];
		
        CardInfo tCard = null;
        // Stops at the first owned card whose ID matches.
        foreach (System.Collections.Generic.KeyValuePair<int, CardInfo> cInfo in PlayerInfomation.Instance.CardData)
        {
            CardInfo mCard = cInfo.Value;
            if (mCard.ID == Id)
            {
                tCard = mCard;
                break;
            }
        }

        if (tCard == null)
        {
            tCard = new CardInfo(Id);
        }

        m_Holder.Set(tCard);
        m_Holder.Card.HideLevel();
		
		// Green count markup once the count reaches the merge total, e.g. 12/10; otherwise the
		// other colour, e.g. 7/10.
		if(tCard.Count >= mData.MergeMaxNum)
		{
			m_Progress.text = string.Format("[00ff00]{0}[-]/{1}", tCard.Count, mData.MergeMaxNum);
		}
		else
		{
			m_Progress.text = string.Format("[ffD000]{0}[-]/{1}", tCard.Count, mData.MergeMaxNum);
		}
		
        // Fill fraction, e.g. 7 of 10 gives 0.7.
        m_Slider.sliderValue = (float)tCard.Count / (float)mData.MergeMaxNum;
		
		m_Element.spriteName = CardTool.GetCardAttackSpriteType(tCard.DataID);
		
        StartCoroutine(ShowLoad());
    }
	
	/// <summary>
	/// Called with true, it fades from 0.1 to full alpha over 0.6 s. Called with false, it fades
	/// from full to 0 over 0.6 s, deactivates the content and destroys the dialog.
	/// </summary>
	IEnumerator ShowCoroutine(bool flag)
	{
		if(flag)
		{
			SetAlpha(m_Content, 0.1f);
			TweenAlpha.Begin(m_Content, 0.6f, 1.0f);
			
			yield return new WaitForSeconds(0.6f);
		}
		else
		{
			SetAlpha(m_Content, 1.0f);
			TweenAlpha.Begin(m_Content, 0.6f, 0.0f);
			
			yield return new WaitForSeconds(0.6f);
			
			NGUITools.SetActive(m_Content, false);
			PanelManagerCtrl.DestroyDialog(this.gameObject.name);
		}
		
		yield return null;
	}

    IEnumerator ShowLoad()
    {
        // Waits one frame before starting the timer and fade-in.
        yield return null;

        RealShowTime = Time.realtimeSinceStartup;
		StartCoroutine(ShowCoroutine(true));
        isLoading = true;

        // Polled each frame; the panel is on screen about DurationTime plus the 0.6 s fade-out.
        while (!CanHideLoad())
        {
            yield return null;
        }

        HideLoad();
    }

    bool CanHideLoad()
    {
        if (Time.realtimeSinceStartup - RealShowTime> DurationTime)
        {
            return true;
        }
        return false;
    }

    void HideLoad()
    {
        if (isLoading)
        {
			StartCoroutine(ShowCoroutine(false));
			
            RealShowTime = 0.0f;
            isLoading = false;
        }
    }
	
	
	public void SetAlpha(GameObject gObj, float iAlpha)
	{		
        // A panel on gObj itself takes priority; otherwise the first widget among its children
        // gets the alpha; with neither, nothing changes.
        NGUIPanel noPanel = gObj.GetComponent<NGUIPanel>();
        NGUIWidget nowid = null;
        if (noPanel == null)
        {
            nowid = gObj.GetComponentInChildren<NGUIWidget>();
        }

        if (nowid != null)
        {
            nowid.alpha = iAlpha;
        }
        else if (noPanel != null)
        {
            noPanel.alpha = iAlpha;
        }
	}
	
	void OnCloseNewShardDlg()
	{
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
}
