/*
 * Fills one chat-row prefab from a ChatMessage, sizes its background frame to the text, and
 * returns that height so a list can stack rows. Clicking the row reports its player name through
 * onSelectName. Set must run before clicks matter, since OnClick reads the name that Set stored.
 */
using UnityEngine;

public class ChatItem : MonoBehaviour 
{
	public delegate void OnSelectName(string tName);
	public OnSelectName onSelectName;
	[SerializeField]
	private PlayerIconItem m_PlayerIcon;

    [SerializeField]
    private NGUILabel m_PlayerName;

    [SerializeField]
    private NGUILabel m_Time;
	
    [SerializeField]
    private NGUILabel m_Content;

	[SerializeField]
	private NGUISprite m_Frame;

	private string mName{ get; set; }

	void Start()
	{		
	}

	void Update()
	{
	}

	void OnDestroy()
	{
		// Drops subscribers so the destroyed row keeps no references to them.
		this.onSelectName = null;
	}

	public float Set(ChatMessage msg)
	{
		m_PlayerIcon.Set(msg.portrait);
		m_Content.text = msg.msg;		
		// Read after the text is assigned, so it reflects the new content.
		float relativeSize = m_Content.relativeSize.y;	
		float hMaxRow = 54;
		float frameX = m_Frame.transform.localScale.x;
		float frameY = 80f;
		// A relative height of exactly 1 gets a fixed 150; any other value is scaled, e.g. 2 gives
		// 2*54+80 = 188.
		if(relativeSize == 1)
		{
			frameY += 70f;
		}
		else
		{
			frameY = relativeSize * hMaxRow + 80f;		
		}
		m_Frame.transform.localScale = new Vector3(frameX,frameY,1);
		
		if(msg.type == (int)PCHAT_TYPE.PCHAT_2PLAYER)
		{
			if(msg.source == 0)
			{
				m_PlayerName.text = string.Format(StringLoc.Loc("eChatType_To"), msg.sender);
				// SetColor runs first, and then the content color is overridden with orange for
				// this outgoing private message, so the order of these two lines matters.
				SetColor(string.Empty);
				m_Content.color = new Color(240f/255f, 129f/255f, 7f/255f);
				mName = msg.sender;
			}
			else
			{
				m_PlayerName.text = string.Format("[a40406]" + StringLoc.Loc("eChatType_Form"), "[201203]" + msg.Receiver);
				SetColor(PlayerInfomation.Instance.NickName);
				mName = msg.Receiver;
			}	
		}
		else
		{
			m_PlayerName.text = msg.sender ;
			SetColor(msg.sender);
			mName = msg.sender;
		}
		m_Time.text = msg.timeStr;
		return frameY;
	}
	
	void SetColor(string name)
	{
		if(name == PlayerInfomation.Instance.NickName)
		{
			m_Frame.color = new Color(176f/255f, 159f/255f , 129f/255f);
			m_Time.color = new Color(32f/255f, 18f/255f , 3f/255f );
			m_PlayerName.color = new Color(32f/255f, 18f/255f , 3f/255f);
			m_Content.color =new Color(164f/255f, 4f/255f , 6f/255f);
		}
		else
		{
			m_Frame.color = new Color(73f/255f,57f/255f,41f/255f);
			m_Time.color = new Color(250f/255f, 228f/255f , 157f/255f);
			m_PlayerName.color = new Color(250f/255f, 228f/255f , 157f/255f);
			m_Content.color = new Color(203f/255f,201f/255f,191f/255f);
		}
	}

	void OnClick()
	{
		// Fires only when there is a subscriber and the stored name is neither empty nor the local
		// player's own nickname.
		if(onSelectName != null &&  mName != string.Empty && mName != PlayerInfomation.Instance.NickName) 
			onSelectName(mName);
	}
}
