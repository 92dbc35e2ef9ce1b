/*
 * Fires a projectile effect and then a hit effect. StartVFx spawns m_Prefab under m_PrefabHolder
 * at the start point and moves it along the path with iTween over m_FlyTime. The projectile is
 * destroyed 0.1 s after that time. When the move completes, iTween calls AnimationEnd on this
 * object, which spawns the hit prefab under m_PrefabHolderHit.
 */
using UnityEngine;
using System.Collections;

public class PlayVFXHit : MonoBehaviour
{
	[SerializeField]
	private GameObject m_Prefab;

	[SerializeField]
	private GameObject m_PrefabHolder;

	[SerializeField]
	private GameObject m_PrefabHit;
	public GameObject m_PrefabHolderHit;


    public float m_FlyTime = 0.0f;
    public iTween.EaseType m_FlyType = iTween.EaseType.linear;
    private GameObject m_Obj = null;
    private GameObject m_ObjHit = null;

	public void StartVFx(Vector3[] _Path,Vector3 _StartVec)
    {
		GameObject vfxObj = NGUITools.AddChild(m_PrefabHolder,m_Prefab);
        vfxObj.transform.localPosition = _StartVec;
		// The extra 0.1 s keeps the object alive until the tween has finished and fired its
		// completion callback.
		vfxObj.AddComponent<DestoryAfterTime>().time = m_FlyTime + 0.1f;

        Hashtable hash = new Hashtable();
		hash.Add("path",_Path);
		hash.Add("time",m_FlyTime);
        hash.Add("easetype", m_FlyType);
		hash.Add("oncomplete","AnimationEnd");
		hash.Add("oncompleteparams","end");
		// The completion method is looked up on this component's object, not on the moving vfxObj.
		hash.Add("oncompletetarget",gameObject);
		iTween.MoveTo(vfxObj,hash);
    }

    public void AnimationEnd(string _s)
    {
		NGUITools.AddChild(m_PrefabHolderHit,m_PrefabHit);
    }
}
