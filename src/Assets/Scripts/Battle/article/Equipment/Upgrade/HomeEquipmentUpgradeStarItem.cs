/*
 * Drives the equipment star-upgrade panel, following the same flow as the evolve panel. The number
 * of materials chooses which connector line is shown and sets the grid's cell width and x
 * position. The button request sends each filled slot together with its needed count.
 * onUpgradeEquipmentStar runs a coroutine that reads bag IDs from the owner card and locks the
 * camera. It flies each material through a random midpoint, then clears the holder, reports to
 * MenuObject and opens the success dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeEquipmentUpgradeStarItem : MonoBehaviour
{
	[SerializeField]
	private EquipmentHolder						m_EquipmentHolder;
	[SerializeField]
	private XUIButton							m_UpgradeStarBtn;
	[SerializeField]
	private NGUIGrid							m_Grid;
	[SerializeField]
	private List<BagItem_NeedNum>				m_Materilas;
	[SerializeField]
	private List<Transform>						m_FlyPath;
	[SerializeField]
	private Transform							m_FlPath01;
	[SerializeField]
	private List<GameObject>					m_LineList;
	/// <summary>
	/// m_GridPositionList and m_GridWidthList are read at the same index as m_LineList, so each
	/// needs as many entries as m_LineList.
	/// </summary>
	[SerializeField]
	private List<float>							m_GridPositionList;
	[SerializeField]
	private List<float>							m_GridWidthList;
	[SerializeField]
	private List<GameObject>					m_MaxUpgradeStarObjListShow;
	[SerializeField]
	private List<GameObject>					m_MaxUpgradeStarObjListHide;

	private EquipmentInfo						m_EquipmentInfo;
	private CardInfo							m_CardInfo;

	[SerializeField]
	private PlayVFXHit							m_VFXHit;

	public float		flyTimeWait = 0.25f;

	public HomeEquipmentUpgradeStarItem() : base()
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
		this.m_UpgradeStarBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.UpgradeStarDelegate));
	}

	private void InitInfo()
	{
		this.m_EquipmentHolder.Set(this.m_EquipmentInfo);
		this.InitInfoMaterial();
		this.InitInfoBtnState();
	}

	private void Hide(bool _Flag)
	{
		for (int i = 0; i < this.m_MaxUpgradeStarObjListHide.Count; i++)
		{
			this.m_MaxUpgradeStarObjListHide[i].SetActive(!_Flag);
		}
		for (int i = 0; i < this.m_MaxUpgradeStarObjListShow.Count; i++)
		{
			this.m_MaxUpgradeStarObjListShow[i].SetActive(_Flag);
		}
	}

	private void InitInfoMaterial()
	{
		for (int i = 0; i < this.m_Materilas.Count; i++)
		{
			this.m_Materilas[i].MakeEmpty();
			// Slots are also deactivated, so only those filled below take part in the grid layout.
			this.m_Materilas[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < this.m_LineList.Count; i++)
		{
			// With n materials, only line n-1 is shown and the grid takes width and x from index
			// n-1. For example, 3 materials use m_LineList[2], m_GridWidthList[2] and
			// m_GridPositionList[2]. With 0 materials, or more materials than lines, all lines are
			// hidden and the grid keeps its old width and position.
			if (this.m_EquipmentInfo.UpgradeStarMaterial.Count == i + 1)
			{
				this.m_LineList[i].SetActive(true);
				this.m_Grid.cellWidth = this.m_GridWidthList[i];
				this.m_Grid.transform.localPosition = new Vector3(this.m_GridPositionList[i], this.m_Grid.transform.localPosition.y, this.m_Grid.transform.localPosition.z);
			}
			else
			{
				this.m_LineList[i].SetActive(false);
			}
		}
		this.m_Grid.Reposition();
		// num counts every entry, including skipped ones, so slot positions follow the order of
		// UpgradeStarMaterial.
		int num = 0;
		foreach (KeyValuePair<int, int> keyValuePair in this.m_EquipmentInfo.UpgradeStarMaterial)
		{
			int key = keyValuePair.Key;
			int value = keyValuePair.Value;
			if (key != 0 && value > 0)
			{
				this.m_Materilas[num].gameObject.SetActive(true);
				this.m_Materilas[num].Set(key, value);
			}
			num++;
		}
		// Starts ResetReposition by name, which repeats the layout one frame later.
		base.StartCoroutine("ResetReposition");
	}

	private IEnumerator ResetReposition()
	{
		yield return null;
		this.m_Grid.Reposition();
		yield break;
	}

	private void InitInfoBtnState()
	{
		bool isMaxStar = this.m_EquipmentInfo.IsMaxStar;
		this.m_UpgradeStarBtn.isEnabled = !isMaxStar;
		this.Hide(isMaxStar);
	}

	private void UpgradeStarDelegate(GameObject _Obj)
	{
		Debug.LogError("UpgradeStarDelegate");
		RequestTool.Request_UpgradeEquipmentStarReq(this.m_EquipmentInfo, this.GetMaterialSlot());
	}

	/// <summary>
	/// Unlike FindMaterials, each entry also carries the slot's NeedCount.
	/// </summary>
	private VectorItemSlotCount GetMaterialSlot()
	{
		VectorItemSlotCount vectorItemSlotCount = new VectorItemSlotCount();
		for (int i = 0; i < this.m_Materilas.Count; i++)
		{
			if (!this.m_Materilas[i].IsEmpty())
			{
				SItemSlotCount item = new SItemSlotCount
				{
					count = this.m_Materilas[i].NeedCount,
					slot = this.m_Materilas[i].m_Slot
				};
				vectorItemSlotCount.Add(item);
			}
		}
		return vectorItemSlotCount;
	}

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

	private IEnumerator AnimationCorEquipmentUpgradeStar()
	{
		// The IDs are read from the owner card up front and cast to the types MenuObject expects.
		byte srcbagID = (byte)this.m_EquipmentInfo.OwnerCard.BagID;
		uint srcslot = (uint)this.m_EquipmentInfo.OwnerCard.BagSlot;
		int equipslot = this.m_EquipmentInfo.BagSlot;
		CameraTool.Lock(true);
		yield return null;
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
			// The single midpoint transform is moved to a random local point (x within ±500, y
			// within ±300) before each launch, so every flight curves differently.
			this.m_FlPath01.transform.localPosition = new Vector3(UnityEngine.Random.Range(-500f, 500f), UnityEngine.Random.Range(-300f, 300f), 0f);
			Vector3[] path = new Vector3[]
			{
				item.gameObject.transform.position,
				this.m_FlPath01.position,
				this.m_VFXHit.m_PrefabHolderHit.transform.position
			};
			// The grid's offset from the effect is added to the item's local position. For
			// example, a grid at x 100, an effect at x 20 and an item at x 50 give x 130.
			Vector3 v = this.m_Grid.transform.localPosition - this.m_VFXHit.transform.localPosition;
			this.m_VFXHit.StartVFx(path, item.gameObject.transform.localPosition + v);
			yield return new WaitForSeconds(this.flyTimeWait);
		}
		// With the default flyTimeWait of 0.25, this wait equals m_FlyTime exactly.
		yield return new WaitForSeconds(this.m_VFXHit.m_FlyTime + 0.25f - this.flyTimeWait);
		this.m_EquipmentHolder.MakeEmpty();
		MenuObject.Instance.On_EquipmentStarAnimEnd(srcbagID, srcslot, equipslot);
		CameraTool.Lock(false);
		// This panel reuses the evolve success dialog.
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
	/// Takes no arguments because the coroutine reads the bag IDs from m_EquipmentInfo itself.
	/// </summary>
	public void onUpgradeEquipmentStar()
	{
		base.StartCoroutine(this.AnimationCorEquipmentUpgradeStar());
	}
}
