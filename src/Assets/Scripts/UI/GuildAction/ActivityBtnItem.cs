/*
 * A tab button for one activity type: Set stores the type, fits the title label and loads the
 * icon. A click, or a call to Select, passes the stored type to onClickBtn if a handler is
 * assigned. ShowNotify toggles the notification marker.
 */
using UnityEngine;

public class ActivityBtnItem : MonoBehaviour {

	public delegate void OnClickBtn(EActivityRecType type);
	public OnClickBtn onClickBtn;

	public EActivityRecType m_Type{get;set;}

	[SerializeField] NGUILabel m_Title;
	[SerializeField] GameObject m_Notify;

	[SerializeField] NGUITexture m_Icon;

	void Start(){
		this.gameObject.GetComponent<XUIButton> ().AddClickDelegate (OnClickDelegate);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Set(EActivityRecType type, string icon, string title){
		m_Type = type;
		m_Title.text = title;

		m_Title.FitLabel ();

		ResourceManager.LoadTexture (m_Icon, icon);
	}

	public void Select(){
		OnClickDelegate (null);
	}

	public void ShowNotify(bool isVisble){
		m_Notify.SetActive (isVisble);
	}

	private void OnClickDelegate(GameObject tobj){
		if (onClickBtn != null) {
			onClickBtn(m_Type);
		}
	}
}
