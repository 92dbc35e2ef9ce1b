using System;
using System.Collections.Generic;
using UnityEngine;
using LogicModule;

/// <summary>
/// The battle's effect lists (set in the first scene) and Play, which puts an effect on an agent.
/// An effect with no prefab (the art is not there) plays as an empty object in its place, so the callers'
/// handling of the played effect (re-parenting, removing it) goes on the same.
/// </summary>
public class VFXManager : MonoBehaviour
{
    [Serializable]
    public class sVFX
    {
        public Transform vfxPrefab;
    }

    // a bullet and what it does where it hits
    [Serializable]
    public class BulletVFX
    {
        public sVFX bullet;
        public sVFX[] impactVFX = new sVFX[0];
    }

    // a skill's effects by action frame: on the caster (attackVFX) and on each target (impactVFX)
    [Serializable]
    public class SkillVFX
    {
        public int skillID;
        public sVFX[] attackVFX = new sVFX[0];
        public sVFX[] impactVFX = new sVFX[0];
        public BulletVFX bulletVFX = new BulletVFX();
    }

    [Serializable]
    public class BuffVFX
    {
        public GameBuff.BF_TYPE[] buffType = new GameBuff.BF_TYPE[0];
        public sVFX VFX;
    }

    // the death effect of the listed models
    [Serializable]
    public class DeathVFX
    {
        public int[] ModelID = new int[0];
        public sVFX VFX;
    }

    public static VFXManager Instance = null;

    // [0] skill flash, [1] death, [2] spawn, [3] linked spawn
    public sVFX[] commonVFX = new sVFX[4];
    // [0] is the default for skills without their own
    public SkillVFX[] skillVFX = new SkillVFX[] { new SkillVFX() };
    // by card (id / 1000); [0] is the default normal attack
    public SkillVFX[] bulletVFX = new SkillVFX[] { new SkillVFX() };
    public BuffVFX[] buffVFX = new BuffVFX[0];
    public DeathVFX[] deathVFX = new DeathVFX[0];
    // by gesture type
    public sVFX[] specialAttackVFX = new sVFX[0];
    public Transform linePrefab;

    void Awake()
    {
        Instance = this;
        if (linePrefab != null && linePrefab.GetComponent<LineRenderer>() == null)
        {
            linePrefab.gameObject.AddComponent<LineRenderer>();
        }
    }

    /// <summary>
    /// An instance of the effect at the target (an agent), as its child.
    /// </summary>
    public Transform Play(sVFX vfx, Component target)
    {
        Transform fx;
        if (vfx != null && vfx.vfxPrefab != null)
        {
            fx = Instantiate(vfx.vfxPrefab) as Transform;
        }
        else
        {
            fx = new GameObject("VFX").transform;
        }
        fx.parent = target.transform;
        fx.localPosition = Vector3.zero;
        fx.localRotation = Quaternion.identity;
        return fx;
    }

    // every effect prefab of the lists, once
    internal List<Transform> Prefabs()
    {
        List<sVFX> all = new List<sVFX>(commonVFX);
        all.AddRange(specialAttackVFX);
        foreach (SkillVFX skill in skillVFX)
        {
            all.AddRange(skill.attackVFX);
            all.AddRange(skill.impactVFX);
        }
        foreach (SkillVFX bullet in bulletVFX)
        {
            all.Add(bullet.bulletVFX.bullet);
            all.AddRange(bullet.bulletVFX.impactVFX);
        }
        foreach (BuffVFX buff in buffVFX)
        {
            all.Add(buff.VFX);
        }
        foreach (DeathVFX death in deathVFX)
        {
            all.Add(death.VFX);
        }
        List<Transform> prefabs = new List<Transform>();
        foreach (sVFX vfx in all)
        {
            if (vfx != null && vfx.vfxPrefab != null && !prefabs.Contains(vfx.vfxPrefab))
            {
                prefabs.Add(vfx.vfxPrefab);
            }
        }
        return prefabs;
    }
}
