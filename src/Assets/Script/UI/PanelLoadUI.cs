/*
 * Shows and hides a loading panel. Show(true) activates the object and fades the content in from
 * 0.1 to full alpha, then turns on the effects and a loading label whose dots cycle each second.
 * Show(false) fades the content out, disables those parts and then deactivates the object.
 * ShowText puts a random tip from the first tip list on the tip label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_LoadUI : MonoBehaviour 
{
	#region Member 
	[SerializeField]
	private GameObject 		m_LoadConent;
	[SerializeField]
	private GameObject 		m_FX;
	[SerializeField]
	private NGUILabel		m_RandomText;
	[SerializeField]
	private NGUILabel 		m_LoadingText;
	[SerializeField]
	private GameObject		m_LabelBgObj;
	#endregion //Member


	#region unity function
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	#endregion //unity function

	#region public functions
	private void Init()
	{

	}
	
	/// <summary>
	/// 显示界面与关闭界面
	/// </summary>
	/// <param name="flag">是否需要加载界面</param>
	public void Show(bool flag)
	{
        Debug.LogError("Show:11111__" + flag);
		// Each call cancels any unfinished fade and the endless dot loop started by an earlier
		// Show(true).
		StopAllCoroutines();
		if(flag)
		{
			NGUITools.SetActive(gameObject,true);
			SetAlpha(m_LoadConent,0.1f);
			
			StartCoroutine(WaitCoroutine(true));
			StartCoroutine(loadCoroutine(true));
		}else
		{
			// Alpha is forced to 1 first so the fade-out starts from full visibility even if a
			// fade-in was cut short.
			SetAlpha(m_LoadConent,1f);
			
			StartCoroutine(WaitCoroutine(false));
			StartCoroutine(loadCoroutine(false));
		}
	}
	
	IEnumerator loadCoroutine(bool flag)
	{
		yield return null;
		if(flag)
		{
			TweenAlpha.Begin(m_LoadConent,0.3f,1f);
			yield return new WaitForSeconds(0.1f);
			NGUITools.SetActive(m_FX,true);
			NGUITools.SetActive(m_LoadingText.gameObject,true);
		}else
		{
			TweenAlpha.Begin(m_LoadConent,0.3f,0f);
			yield return new WaitForSeconds(0.2f);
			NGUITools.SetActive(m_FX,false);
			NGUITools.SetActive(m_LoadingText.gameObject,false);
			
			yield return new WaitForSeconds(0.3f);
			// Deactivation comes about 0.5 seconds after the 0.3 second fade began, so the fade
			// has finished.
			NGUITools.SetActive(gameObject,false);
		}
		yield return null;
	}
	
	/// <summary>
	/// GameObjects, set their transform alpha
	/// </summary>
	public void SetAlpha(GameObject gObj, float iAlpha)
	{
		NGUIPanel Panel = gObj.GetComponent< NGUIPanel >();
		
		// Transform interface to guide the real type of component
		NGUIWidget current = null;
		
		// If the node items on the component interface isn't Panel, find a way to get the Panel Widget components
		if( Panel == null )
			current = gObj.GetComponentInChildren<NGUIWidget>();
		
		// If component interface isn't empty, modify Alpha
		if( current != null )
		{
			// Modify the transform transparency
			current.alpha = iAlpha;
		}
		else if( Panel != null )
		{
			Panel.alpha = iAlpha;
		}
	}

	public void ShowText(int type)
	{
		Debug.LogError("ShowText:" + type);
		if(type <= 0)
		{
			m_RandomText.enabled = false;
			return;
		}
		m_LabelBgObj.gameObject.SetActive(true);
		List<string> list = new List<string>();
		list.AddRange(DataManager.Instance.LoadingTips[0]);
		// The int overload excludes the upper bound, so the index runs from 0 to Count-1.
		int random = Random.Range(0,list.Count );
		m_RandomText.text = list[random];
		
		Debug.LogError("m_RandomText:" + m_RandomText.text);
	}
	
	IEnumerator WaitCoroutine(bool flag)
	{
		int countdown = 9999;
		while(flag)
		{
			// 9999 % 3 is 0, so the text starts at "..." and then shows "..", ".", repeating; flag
			// never changes, so only a coroutine stop or deactivation ends the loop.
			switch(countdown % 3){
			case 0:
				m_LoadingText.text = StringLoc.Loc("tLoading") + "...";
				break;
			case 1:
				m_LoadingText.text = StringLoc.Loc("tLoading") + "..";
				break;
			case 2:
				m_LoadingText.text = StringLoc.Loc("tLoading") + ".";
				break;
			}
			countdown--;
			yield return new WaitForSeconds(1f);
		}
	}
	#endregion //public functions
}
