/*
 * Shows one inventory item by storing a UseItemInfo, loading the icon from the item table's bundle
 * name and writing the item name to the label. The desaturate pair swaps shaders on every child
 * texture to grey the slot out or restore it.
 */
using UnityEngine;

public class BagItem : MonoBehaviour
{
	[SerializeField]
	protected NGUITexture m_Icon;
	[SerializeField]
	protected NGUILabel m_NameText;
	public int ItemID;

	private UseItemInfo m_UsetItem;
	
	public UseItemInfo Info {get{return m_UsetItem;}}

	protected virtual void Start ()
	{
		
	}

	public virtual void Set(int id, int val)
	{
		m_UsetItem = new UseItemInfo(id, val);

		ItemID = id;
		ResourceManager.LoadTexture(m_Icon, GetItemAddres(id));
		if(m_UsetItem != null)
		{
			InitName();
		}
	}

	/// <summary>
	/// Calls the id-based overload first, which builds its own UseItemInfo for the icon and name,
	/// then replaces it with the passed instance so Info returns the caller's object.
	/// </summary>
	public virtual void Set(UseItemInfo _Item)
	{
		ItemID = _Item.ID;
		Set(_Item.ID, _Item.Count);
		m_UsetItem = _Item;
	}

	/// <summary>
	/// Returns an empty string, after logging an error, when the ID has no row in the item table.
	/// </summary>
	string GetItemAddres(int pID)
	{
		string tIconName = string.Empty;
		if(DataManager.Instance.ItemData.ContainsKey(pID))
		{
			tIconName = DataManager.Instance.ItemData[pID].BundleName;
		}
		else
		{
			LogManager.Log_Error("BagItem Class ID is Error (" + pID + ")");
		}
		return tIconName;
	}

	void InitName()
	{
		if(m_NameText != null && m_UsetItem != null)
		{
			m_NameText.text = m_UsetItem.ItemName;
		}
	}

	/// <summary>
	/// Counts of 1,000,000 or more are shown in thousands using integer division, so 1,234,567
	/// becomes 1234K.
	/// </summary>
	string NumFormat(int _Num)
	{
		if(_Num > (int)1e6 - 1)
		{
			return (_Num/1000) + "K";
		}
		return _Num.ToString();
	}

	public int ItemType()
	{
		if(m_UsetItem == null || !DataManager.Instance.ItemData.ContainsKey(m_UsetItem.ID))
			return 0;
		return DataManager.Instance.ItemData[m_UsetItem.ID].ItemType;
	}

	public void MakeDesaturate()
	{
		NGUITexture[] m_NGUITexture = this.transform.GetComponentsInChildren<NGUITexture>();
		foreach(NGUITexture v in m_NGUITexture)
		{
			v.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
			v.color = new Color(0.5f, 0.5f, 0.5f);
		}
	}

	public void DisDesaturate()
	{
		NGUITexture[] m_NGUITexture = this.transform.GetComponentsInChildren<NGUITexture>();
		
		foreach(NGUITexture v in m_NGUITexture)
		{
			v.shader = Shader.Find("Unlit/Transparent Colored");
			v.color = Color.white;
		}
	}
}
