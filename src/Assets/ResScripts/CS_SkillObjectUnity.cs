/*
 * Mirrors a logic SkillObject in the scene. Set binds it, hooks its action and destroy callbacks
 * and parents the bullet VFX here; Update then follows the logic position while easing the height
 * toward the target. A hit plays impact effects and sounds before this GameObject is destroyed,
 * and OnDestroy unhooks the callbacks.
 */
using LogicModule;
using UnityEngine;

public class SkillObjectUnity : MonoBehaviour
{
    protected VFXManager.BulletVFX vfx;
    protected float yspeed;
    protected float yMax;
    protected float spTime;
    protected float spTimeCurrent;
    protected Vector3 spTarget = Vector3.zero;
    protected Vector3 spAnchor = Vector3.zero;
    protected Vector3 posLast = Vector3.zero;
    public SkillObject Obj { get; private set; }

    private void OnDestroy()
    {
        if (Obj != null)
        {
            Obj.onAction = null;
            Obj.onDestroy = null;
        }
    }

    private void Update()
    {
        if (Obj != null)
        {
            Vector3 _pos = MainGameUnity.instance.clientPosition(Obj.position);
            // Height ignores the logic position and moves by yspeed at twice the frame time, so
            // the gap set in initVFX closes in about half a second; a gap of 2 moves 4 units per
            // second.
            _pos.y = transform.position.y + yspeed * Time.deltaTime * 2;
            // Clamping at yMax in the direction of travel keeps the bullet at the target height
            // instead of overshooting.
            if ((yspeed >= 0 && _pos.y > yMax) || (yspeed < 0 && _pos.y < yMax))
            {
                _pos.y = yMax;
            }

            transform.position = _pos;
        }
    }

    public void Set(SkillObject obj, VFXManager.BulletVFX _vfx)
    {
        Obj = obj;
        vfx = _vfx;
        obj.onAction += new SkillObject.StartActionDelegate(onAction);
        obj.onDestroy += new SkillObject.DestroyDelegate(onDestroy);
        // Places the object from the logic position at once; initVFX may then move it onto the
        // spawned VFX.
        Update();
        initVFX();
    }

    protected virtual void initVFX()
    {
        if (vfx.bullet != null)
        {
            // The bullet effect is spawned at the owner's agent, found by owner id in agentDict.
            Transform obj = VFXManager.Instance.Play(vfx.bullet, MainGameUnity.instance.agentDict[Obj.owner.id]);
            if (obj != null)
            {
                transform.position = obj.position;
                obj.parent = transform;
                obj.localPosition = Vector3.zero;
                obj.localScale = Vector3.one;
                obj.localRotation = Quaternion.identity;
                if (Obj.type == SkillObject.ObjectType.SOT_BULLET && Obj.target != null &&
                    MainGameUnity.instance.agentDict.ContainsKey(Obj.target.id))
                {
                    Vector3 target = MainGameUnity.instance.agentDict[Obj.target.id].ModelCenter;
                    yspeed = target.y - obj.transform.position.y;
                    yMax = target.y;
                    spTarget = target - transform.position;
                    if (obj.GetComponentInChildren<MeshRenderer>() != null)
                    {
                        // Bullets with a mesh get an anchor raised 1.5 times the height offset
                        // above the midpoint; others use the plain midpoint.
                        spAnchor = spTarget*0.5f + Vector3.up*spTarget.y*1.5f;
                    }
                    else
                    {
                        spAnchor = spTarget*0.5f;
                    }
                    posLast = Vector3.zero;
                    spTimeCurrent = 0;
                    // A target 3 units away gives spTime 10.
                    spTime = spTarget.magnitude/0.3f;
                    obj.transform.LookAt(target);
                }
            }
        }
    }

    private void onAction(int param)
    {
    }


    private void onDestroy(int type)
    {
        // Impact effects play only when the object is destroyed by a hit and the target agent is
        // still in agentDict; any other destroy type just removes this object.
        if (type == (int) SkillObject.DestroyType.SODT_HIT &&
            MainGameUnity.instance.agentDict.ContainsKey(Obj.target.id))
        {
            AgentUnity targetAgent = MainGameUnity.instance.agentDict[Obj.target.id];
            foreach (VFXManager.sVFX impact in vfx.impactVFX)
            {
                VFXManager.Instance.Play(impact, targetAgent);
            }
            if (targetAgent.VOSound != null)
            {
                targetAgent.VOSound.Play("Impact", targetAgent.gameObject);
            }
            if (Obj.owner != null && MainGameUnity.instance.agentDict.ContainsKey(Obj.owner.id))
            {
                if (Obj.skill != null)
                {
                    MainGameUnity.instance.agentDict[Obj.owner.id].PlaySkillSFX("Impact", Obj.skill.skillId);
                }
            }
            if (Obj.skill.needAp > 0)
            {
               MainGameUnity.instance.MainCamera.Shake(0);
            }
        }
        Destroy(gameObject);
    }
}
