/*
 * Drives the equipment evolve panel. Set stores the equipment and card, then fills the equipment
 * holder, the cost text, the material slots and the button state. Clicking the button sends an
 * evolve request with the slots of the filled materials. When the result arrives,
 * onEvolveEquipResult starts a coroutine that locks the camera and flies each filled material to
 * the hit effect in turn. It then clears the holder, reports to MenuObject, unlocks the camera and
 * opens the success dialog. Set must run before a click or a result, since both read
 * m_EquipmentInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeEquipmentEvolveItem : MonoBehaviour
{
	[SerializeField]
	private EquipmentHolder						m_EquipmentHolder;
	[SerializeField]
	private XUIButton							m_EvolveBtn;
	[SerializeField]
	private NGUILabel							m_CostMoney;
	[SerializeField]
	private List<BagItem_NeedNum>				m_Materilas;
	[SerializeField]
	private List<Transform>						m_FlyPath;
	[SerializeField]
	private List<GameObject>					m_MaxEvolveObjListShow;
	[SerializeField]
	private List<GameObject>					m_MaxEvolveObjListHide;

	private EquipmentInfo						m_EquipmentInfo;
	private CardInfo							m_CardInfo;

	[SerializeField]
	private PlayVFXHit							m_VFXHit;

	public float						flyTimeWait = 0.4f;

	public HomeEquipmentEvolveItem() : base()
	{
	}

	private void Start()
	{
		this.Init();
	}

	private void Init()
	{
		this.InitDelegate();
	}

	private void InitDelegate()
	{
		this.m_EvolveBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.EvolveDelegate));
	}

	private void InitInfo()
	{
		this.m_EquipmentHolder.Set(this.m_EquipmentInfo);
		// The button state is set last so that, at max evolve, its zero-money text replaces the
		// cost text built here.
		this.InitInfoCost();
		this.InitInfoMaterial();
		this.InitInfoBtnState();
	}

	private void InitInfoCost()
	{
		// Each part stays empty when its value is 0. Non-empty parts are joined by two spaces, so
		// a money part and a level part give "money  level".
		string text = string.Empty;
		if (this.m_EquipmentInfo.NeedMoneyEvolve != 0)
		{
			text = PlayerInfoDataTool.InittxtFormatMoney(this.m_EquipmentInfo.NeedMoneyEvolve, new SmallIconType(1));
		}
		string text2 = string.Empty;
		if (this.m_EquipmentInfo.EvolveLimitLevel != 0)
		{
			text2 = PlayerInfoDataTool.InittxtFormatEquipmentLevel(this.m_EquipmentInfo.EvolveLimitLevel, this.m_EquipmentInfo);
		}
		if (text.Length > 0 && text2.Length > 0)
		{
			this.m_CostMoney.text = string.Format("{0}  {1}", text, text2);
		}
		else if (text.Length > 0)
		{
			this.m_CostMoney.text = string.Format("{0}", text);
		}
		else if (text2.Length > 0)
		{
			this.m_CostMoney.text = string.Format("{0}", text2);
		}
		else
		{
			this.m_CostMoney.text = string.Empty;
		}
	}

	/// <summary>
	/// A true flag shows the max-evolve objects and hides the others; a false flag does the
	/// reverse.
	/// </summary>
	private void Hide(bool _Flag)
	{
		for (int i = 0; i < this.m_MaxEvolveObjListHide.Count; i++)
		{
			this.m_MaxEvolveObjListHide[i].SetActive(!_Flag);
		}
		for (int i = 0; i < this.m_MaxEvolveObjListShow.Count; i++)
		{
			this.m_MaxEvolveObjListShow[i].SetActive(_Flag);
		}
	}

	private void InitInfoMaterial()
	{
		// Every slot is cleared first, so slots beyond the current material set stay empty.
		for (int i = 0; i < this.m_Materilas.Count; i++)
		{
			this.m_Materilas[i].MakeEmpty();
		}
		// num advances for every entry, including skipped ones, so a slot index matches the
		// entry's position in EvolveMaterial. m_Materilas needs at least as many slots as there
		// are entries.
		int num = 0;
		foreach (KeyValuePair<int, int> keyValuePair in this.m_EquipmentInfo.EvolveMaterial)
		{
			int key = keyValuePair.Key;
			int value = keyValuePair.Value;
			if (key != 0 && value > 0)
			{
				this.m_Materilas[num].Set(key, value);
			}
			num++;
		}
	}

	private void InitInfoBtnState()
	{
		// At max evolve the button is disabled and the cost shows zero money.
		bool isMaxEvolove = this.m_EquipmentInfo.IsMaxEvolove;
		this.m_EvolveBtn.isEnabled = !isMaxEvolove;
		if (isMaxEvolove)
		{
			this.m_CostMoney.text = PlayerInfoDataTool.InittxtFormatMoney(0, new SmallIconType(1));
		}
		this.Hide(isMaxEvolove);
	}

	private void EvolveDelegate(GameObject _Obj)
	{
		EquipmentTool.Request_Equipment_EvolveEquip(this.m_EquipmentInfo, this.FindMaterials());
	}

	/// <summary>
	/// Collects m_Slot of each filled slot in list order, so the result is empty when no slot is
	/// filled.
	/// </summary>
	private vectorInt FindMaterials()
	{
		vectorInt vectorInt = new vectorInt();
		for (int i = 0; i < this.m_Materilas.Count; i++)
		{
			if (!this.m_Materilas[i].IsEmpty())
			{
				vectorInt.Add(this.m_Materilas[i].m_Slot);
			}
		}
		return vectorInt;
	}

	private IEnumerator AnimationCorEquipmentEvolve(byte srcbagID, uint srcslot, int equipslot)
	{
		CameraTool.Lock(true);
		yield return null;
		// Captured before the coroutine moves on, then passed to the success dialog together with
		// the field's value.
		EquipmentInfo oldEquipmentInfo = this.m_EquipmentInfo;
		for (int i = 0; i < this.m_Materilas.Count; i++)
		{
			BagItem_NeedNum item = this.m_Materilas[i];
			if (item.IsEmpty())
			{
				continue;
			}
			PlayVfxItem pitem = item.GetComponent<PlayVfxItem>();
			if (pitem != null)
			{
				pitem.StartVfx();
			}
			item.MakeEmpty();
			// The flight runs from the slot, to the fly-path point at the same index, to the hit
			// prefab. m_FlyPath therefore needs an entry for every slot index.
			Vector3[] path = new Vector3[]
			{
				item.gameObject.transform.position,
				this.m_FlyPath[i].position,
				this.m_VFXHit.m_PrefabHolderHit.transform.position
			};
			this.m_VFXHit.StartVFx(path, item.gameObject.transform.localPosition);
			yield return new WaitForSeconds(this.flyTimeWait);
		}
		// Each launch already waited flyTimeWait, so the end comes FlyTime + 0.25 after the last
		// launch. With FlyTime 1 and a wait of 0.4, the extra wait here is 0.85.
		yield return new WaitForSeconds(this.m_VFXHit.m_FlyTime + 0.25f - this.flyTimeWait);
		this.m_EquipmentHolder.MakeEmpty();
		MenuObject.Instance.On_EquipmentEvolveAnimEnd(srcbagID, srcslot, equipslot);
		CameraTool.Lock(false);
		PanelManagerCtrl.ShowDialog("EquipmentEvolveSuccess_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_EquipmentEvolveSuccess>("EquipmentEvolveSuccess_Dlg").Set(oldEquipmentInfo, this.m_EquipmentInfo);
		yield break;
	}

	public void Set(EquipmentInfo _Info, CardInfo _CardInfo)
	{
		this.m_EquipmentInfo = _Info;
		this.m_CardInfo = _CardInfo;
		this.InitInfo();
	}

	/// <summary>
	/// Passes the bag ID and slots through to MenuObject once the animation ends.
	/// </summary>
	public void onEvolveEquipResult(byte srcbagID, uint srcslot, int equipslot)
	{
		base.StartCoroutine(this.AnimationCorEquipmentEvolve(srcbagID, srcslot, equipslot));
	}
}
