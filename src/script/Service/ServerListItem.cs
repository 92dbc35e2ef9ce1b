/*
 * One entry in the server list, built from a JSON server record. Set shows the name and the role
 * nickname, tints both labels green when selected, and keeps the record. A click passes that
 * record to onSelectChange when a listener is set.
 */
using UnityEngine;

public class ServerListItem : MonoBehaviour
{
	public OnSelectChange onSelectChange;
	public JSONObject serverInfo;

	[SerializeField]
	private NGUILabel m_NameText;
	[SerializeField]
	private NGUILabel m_StatusText;

	// Use this for initialization
	void Start () 
	{

	}

	private void InitInfo()
	{
		int stateKey = int.Parse(serverInfo["state"].ToString());
	}

	public void Set(JSONObject json, bool isSelect)
	{
		serverInfo = json;
	
		m_NameText.text = json["name"].ToString();
		m_StatusText.text = json["state"].ToString();
		m_StatusText.text = GetRoleNickName(json);
		m_StatusText.FitLabel();

		// Nothing here resets the color, so an unselected item keeps whatever color its labels
		// already have.
		if (isSelect)
		{
			m_NameText.color = Color.green;
			m_StatusText.color = Color.green;
		}

		InitInfo();
	}

	/// <summary>
	/// Returns an empty string when there is no role key or the role has no nickname. The role
	/// value is reparsed from its string form before the nickname is read.
	/// </summary>
	public static string GetRoleNickName(JSONObject json)
	{
		string nickName = string.Empty;
		if (json.ContainsKey("role"))
		{
			JSONObject role = JSONConvert.DeserializeObject(json["role"].ToString());
			if (role.ContainsKey("nickname"))
			{
				nickName = role["nickname"].ToString();
			}
		}

		return nickName;
	}

	void OnClick()
	{
		if (onSelectChange != null)
		{
			onSelectChange(serverInfo);
		}
	}

	
	public delegate void OnSelectChange(JSONObject serverInfo);
}
