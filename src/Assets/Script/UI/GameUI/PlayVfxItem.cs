/*
 * Spawns a prefab as a child of m_PrefabHolder and keeps the newest instance in mObj.
 * StartVfxDestroy reuses or creates that instance and gives it a DestructAfterTime with the
 * requested time. MakeEmpty destroys it.
 */
using UnityEngine;

public class PlayVfxItem : MonoBehaviour
{
	[SerializeField]
    private GameObject m_Prefab;

	[SerializeField]
	private GameObject m_PrefabHolder;

    /// <summary>
    /// 获取特效的父节点
    /// </summary>
    public GameObject VFXHolder
    {
        get { return m_PrefabHolder; }
    }
    private GameObject mObj;

    void Start()
    {

    }

    public void StartVfx()
    {
        // Each call adds a new child and overwrites mObj, so only the newest one can be reached
        // later.
        mObj = NGUITools.AddChild(m_PrefabHolder, m_Prefab);
    }
    public void StartVfxDestroy(float pTime)
    {
        if (mObj == null)
        {
            mObj = NGUITools.AddChild(m_PrefabHolder, m_Prefab);

        }
        DestructAfterTime pObj = mObj.GetComponent<DestructAfterTime>();
        if (pObj == null)
        {
            pObj = mObj.AddComponent<DestructAfterTime>();
        }
        if (pObj != null)
        {
            pObj.time = pTime;
        }
    }
    /// <summary>
    /// 设置特效的父节点
    /// </summary>
    public void SetHolder(GameObject _Holder)
    {
        // Affects only effects spawned after this call.
        m_PrefabHolder = _Holder;
    }
    public void MakeEmpty()
    {
        if (mObj != null)
        {
            // mObj is not reset, but once Unity completes the destroy the object compares equal to
            // null, so StartVfxDestroy then spawns a fresh one.
            GameObject.Destroy(mObj);
        }
    }
}
