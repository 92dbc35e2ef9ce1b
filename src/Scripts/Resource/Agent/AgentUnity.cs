/*
 * Mirrors a logic-side Agent in the Unity scene. Set subscribes to the agent's health, state,
 * position, action and skill events, chooses skill and bullet effects, and requests a model
 * through ResourceManager.LoadModel. SetModel takes a model transform, finds its mount points,
 * configures its animation clips and attaches accessory animators; it reads m_Agent and the group
 * names stored by Set, so Set must run first. After that, the event handlers turn logic events
 * into clips, facing changes, sounds and particle effects, while Update eases the transform toward
 * the agent's position and reconciles buff effects. OnDestroy undoes Set's subscriptions and
 * removes this object's entry from MainGameUnity.agentDict.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LogicModule;
using System;

public class AgentUnity : MonoBehaviour
{
    [SerializeField]
    public Transform m_ModelHolder;
    /// <summary>
    /// Overwritten by getModelMountPoints with the first weapon path found in the model, or with
    /// null when none match, replacing any Inspector value.
    /// </summary>
    public Transform weaponPoint;
    public AgentAnimation agentAnimation;
    public SoundSet VOSound;
    /// <summary>
    /// One entry per Animation on a model child, excluding the model root and objects named FX_*;
    /// every clip change below is repeated on each entry so they stay in step with the main
    /// Animation.
    /// </summary>
    public List<AccessoryAnimation> AccessoryAnims = new List<AccessoryAnimation>();
    /// <summary>
    /// Keyed by skill id divided by 1000, the same key PlaySkillSFX computes.
    /// </summary>
    public Dictionary<int, SoundSet> SkillSound = new Dictionary<int, SoundSet>();
    public Transform bulletObject;
    /// <summary>
    /// Set to true only for cardId 0; DoAttack then skips turning toward the target.
    /// </summary>
    bool IsBase = false;

    private Agent m_Agent;
    public Agent Agent { get { return m_Agent; } private set { m_Agent = value; } }
    public AnimationGroup AnimGroup { get; private set; }
    public AnimationGroup SubAnimGroup { get; private set; }

    private IngameHealthBar m_HealthBar;
    public IngameHealthBar HealthBar { get { return m_HealthBar; } }

    private Transform m_Model;
    private Transform m_ModelCenter;
    private Transform m_ModelHead;

    private float m_ModelHeight;
    public float ModelHeight { get { return m_ModelHeight; } set { m_ModelHeight = value; } }
    public Vector3 ModelCenter
    {
        get
        {
            // Without a center bone, uses half the model height above the root, e.g. root y 0 and
            // height 2.0 give y 1.0.
            return m_ModelCenter == null ? this.transform.position + Vector3.up * m_ModelHeight / 2 : m_ModelCenter.position;
        }
    }
    /// <summary>
    /// Offset of the health bar above the root; the Orig value is the first head-based height from
    /// SetModel and is the lower clamp bound in Update.
    /// </summary>
    float m_HealthBarHeightOrig = 0;
    Vector3 m_HealthBarHeight = Vector3.zero;

    private Animation m_Anim;
    /// <summary>
    /// Snapshot of the agent's health, refreshed only by UpdateInfo, so ShowHp can lag behind the
    /// live value.
    /// </summary>
    private long m_Hp = 0;
    public long ShowHp
    {
        get
        {
            return m_Hp;
        }
    }

    private long m_HpMax;
    /// <summary>
    /// Guards OnDeath so its effect cleanup and death coroutine run once.
    /// </summary>
    private bool m_Dead;

    /// <summary>
    /// Both checks dereference m_Agent and are valid only after Set.
    /// </summary>
    public bool IsBoss { get { return m_Agent.type == AgentType.Boss; } }
    public bool IsFake { get { return m_Agent.type == AgentType.BossWeakness; } }

    public Transform CenterPoint
    {
        get
        {
            return m_ModelCenter == null ? m_ModelHolder : m_ModelCenter;
        }
    }
    public Transform HeadPoint
    {
        get
        {
            return m_ModelHead == null ? m_ModelHolder : m_ModelHead;
        }
    }
    /// <summary>
    /// Only the y component of the offset is ever set; it stays zero when the model has no head
    /// bone.
    /// </summary>
    public Vector3 HealthBarPosition { get { return transform.position + m_HealthBarHeight; } }
    string m_GroupName = string.Empty;
    string m_SubGroupName = string.Empty;

    /// <summary>
    /// Keyed by the full skill id, including the base skill id. Values are picked in Set and read
    /// by onSkillAction and GetSkillVFX.
    /// </summary>
    Dictionary<int, VFXManager.SkillVFX> m_SkillVFXPrefab = new Dictionary<int, VFXManager.SkillVFX>();
    /// <summary>
    /// One live effect object per active buff type, kept in sync with the agent's buffs by
    /// UpdateVFX and cleared on death.
    /// </summary>
    Dictionary<GameBuff.BF_TYPE, GameObject> m_BuffVFX = new Dictionary<GameBuff.BF_TYPE, GameObject>();

    void Start()
    {
    }

    /// <summary>
    /// Mirrors every subscription made in Set, so the logic agent holds no delegates to a destroyed
    /// object, and removes the lookup entry other agents use to find this one.
    /// </summary>
    void OnDestroy()
    {
        if (null != m_Agent)
        {
            if (MainGameUnity.instance != null)
            {
                MainGameUnity.instance.agentDict.Remove(m_Agent.id);
            }
            m_Agent.onHpChange -= onHealthChange;
            m_Agent.onStateChange -= onStateChange;
            m_Agent.onPositionChange -= onPositionChange;
            m_Agent.onAction -= onAction;
            m_Agent.baseSkill.onAction -= onSkillAction;
            foreach (GameSkill skill in m_Agent.skill)
            {
                skill.onAction -= onSkillAction;
            }
        }
        m_Agent = null;
    }

    /// <summary>
    /// Copies health and max health into the fields behind ShowHp; callers decide when to refresh.
    /// </summary>
    public void UpdateInfo()
    {
        m_Hp = m_Agent.health;
        m_HpMax = m_Agent.maxHealth;
    }

    /// <summary>
    /// Subscribes before loading anything, so events raised during loading already reach the
    /// handlers.
    /// </summary>
    public void Set(Agent _ag)
    {
        m_Agent = _ag;
        m_Agent.onHpChange += onHealthChange;
        m_Agent.onStateChange += onStateChange;
        m_Agent.onPositionChange += onPositionChange;
        m_Agent.onAction += onAction;
        m_Agent.baseSkill.onAction += onSkillAction;
        foreach (GameSkill skill in _ag.skill)
        {
            skill.onAction += onSkillAction;
        }

        // Snaps to the agent's current position mapped into the scene; Update then eases toward
        // later positions.
        transform.position = MainGameUnity.instance.clientPosition(m_Agent.position);

        // cardId 0 gets model 0 only when a map is selected (MapID is not -1). It has no card data
        // and no skill effects, and IsBase is set.
        if (_ag.cardId == 0)
        {
            if (-1 != PlayerInfomation.Instance.MapID)
            {
                ResourceManager.LoadModel(0, this);
            }
            IsBase = true;
        }
        else
        {
            // Two-step lookup from card to model record; the model's group names are used later by
            // SetModel to find its AnimationGroup children.
            ModelData _modelData = DataManager.Instance.ModelData[DataManager.Instance.CardData[_ag.cardId].ModelID];
            ResourceManager.LoadModel(_modelData.Id, this);
            m_GroupName = _modelData.PublicGroup;
            m_SubGroupName = _modelData.PersonalGroup;

            // load unit effects
            ResourceManager.LoadSFX(this, ResourceManager.ResType.eSFX);

            foreach (GameSkill skill in _ag.skill)
            {
                // Effects are matched on the skill id divided by 1000, e.g. 12034 → 12. The first
                // skillVFX entry with that id wins.
                ResourceManager.LoadSFXSkill(skill.skillId / 1000, this);
                foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.skillVFX)
                {

                    if (vfx.skillID == skill.skillId / 1000)
                    {
                        m_SkillVFXPrefab.Add(skill.skillId, vfx);
                        break;
                    }
                }
                // Falls back to the first skillVFX entry. Dictionary.Add throws if the agent lists
                // the same skill id twice.
                if (!m_SkillVFXPrefab.ContainsKey(skill.skillId))
                {
                    m_SkillVFXPrefab.Add(skill.skillId, VFXManager.Instance.skillVFX[0]);
                }
            }
            // Bullet effects for the base skill are matched on cardId divided by 1000, e.g. card
            // 3005 → 3.
            foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.bulletVFX)
            {
                if (vfx.skillID == _ag.cardId / 1000)
                {
                    m_SkillVFXPrefab.Add(_ag.baseSkill.skillId, vfx);
                    // This return leaves Set entirely, so the lines after this loop (position
                    // reset and LinkType check) run only when the fallback bullet effect is used.
                    return;
                }
            }
            m_SkillVFXPrefab.Add(_ag.baseSkill.skillId, VFXManager.Instance.bulletVFX[0]);
            transform.position = MainGameUnity.instance.clientPosition(_ag.position);
            if (DataManager.Instance.CardData[_ag.cardId].LinkType == 0)
            {
                VFXManager.Instance.Play(VFXManager.Instance.commonVFX[3], this);
            }
        }
    }
    
    /// <summary>
    /// Requires Set to have run, because it reads m_Agent for scale, team and state, and reads
    /// m_GroupName for the animation group.
    /// </summary>
    public void SetModel(Transform _model)
    {
        m_Model = _model;
        getModelMountPoints(_model);
        if (null == m_ModelCenter)
        {
            LogManager.Log_Error("Model center not found: " + _model.name);
        }
        if (null == m_ModelHead)
        {
            LogManager.Log_Error("Model head not found: " + _model.name);
        }
        // Set mounting point
        _model.parent = m_ModelHolder;
        _model.localPosition = Vector3.zero;
        // Scale is agent size times 1.5, e.g. size 2 → uniform scale 3.
        _model.localScale = Vector3.one * m_Agent.size * 1.5f;
        _model.localRotation = Quaternion.identity;

        // Prefers a skinned renderer and falls back to a static mesh renderer for the height
        // measurement.
        Renderer r = _model.GetComponentInChildren<SkinnedMeshRenderer>();

        if (null == r)
            r = _model.GetComponentInChildren<MeshRenderer>();

        // size.y + center.y − extents.y equals the top of the bounds, so this is the top edge
        // above the root. Example: center 1.2, extents 0.8, root 0 → 1.6 + 0.4 = 2.0, then capped
        // at 3.
        m_ModelHeight = r.bounds.size.y + (r.bounds.center.y - transform.position.y - r.bounds.extents.y);
        if (m_ModelHeight > 3)
        {
            m_ModelHeight = 3;
        }
        // Guarantees a legacy Animation component exists, so m_Anim is non-null even for models
        // without one.
        if (null == _model.animation)
        {
            _model.gameObject.AddComponent<Animation>();
        }
        m_Anim = _model.animation;
        VFXManager.Instance.Play(VFXManager.Instance.commonVFX[2], this);
        if (m_Agent.cardId == 0)
        {
            // Hides the portal child belonging to the other team index: team 0 hides portal_1 and
            // team 1 hides portal_0.
            string portalName = string.Format("portal_{0}", 1-m_Agent.teamId);
            _model.FindChild(portalName).gameObject.SetActive(false);
        }
        else if (m_Agent.teamId == 0)
        {
            UISoundManager.instance.Play("UI_Spawn");
        }
        // bind healthbar
        if (m_ModelHead != null)
        {
            // Health bar starts 2 units above the head bone's world height.
            m_HealthBarHeight.y = m_ModelHead.position.y + 2;
            m_HealthBarHeightOrig = m_HealthBarHeight.y;
        }
        // init animation
        // get animation group
        if (null == m_Model.FindChild(m_GroupName) || m_GroupName == string.Empty)
        {
            return;
        }
        AnimGroup = m_Model.FindChild(m_GroupName).GetComponent<AnimationGroup>();
        // Looping clips go on layer -1 and one-shot clips on layer 1. Legacy Animation gives
        // higher layers priority, so attack, damage and death override idle or move; Play stops
        // only clips on the same layer.
        AnimationState _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Loop;
            _clip.layer = -1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Death1)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.ClampForever;
            _clip.layer = 1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Damage1)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Once;
            _clip.layer = 1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Out)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Default;
            _clip.layer = 0;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Once;
            _clip.layer = 1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack_Summon)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Once;
            _clip.layer = 1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Dash)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Loop;
            _clip.layer = -1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Move1)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Loop;
            _clip.layer = -1;
        }
        _clip = m_Anim[AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Walk)];
        if (_clip)
        {
            _clip.wrapMode = WrapMode.Loop;
            _clip.layer = -1;
        }
        // Keeps animating while off-screen, so clip timing used by coroutines does not stall when
        // the camera looks away.
        m_Anim.cullingType = AnimationCullingType.AlwaysAnimate;
        // The optional personal group supplies alternate attack, damage and dash clips that
        // DoSkill uses.
        Transform comp = m_Model.FindChild(m_SubGroupName);
        if (comp != null)
        {
            SubAnimGroup = comp.GetComponent<AnimationGroup>();
        }
        if (null != SubAnimGroup)
        {
            _clip = m_Anim[SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1)];
            if (_clip)
            {
                _clip.wrapMode = WrapMode.Once;
                _clip.layer = 1;
            }
            _clip = m_Anim[SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Damage1)];
            if (_clip)
            {
                _clip.wrapMode = WrapMode.Once;
                _clip.layer = 1;
            }
            _clip = m_Anim[SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Dash)];
            if (_clip)
            {
                _clip.wrapMode = WrapMode.Once;
                _clip.layer = 1;
            }
        }
        // AgentAnimation is added at runtime and linked back to this object.
        agentAnimation = m_Model.gameObject.AddComponent<AgentAnimation>();
        if (agentAnimation)
        {
            agentAnimation.SetAgent(this);
        }
        // Child Animations are wrapped so the Play calls throughout this class drive them by clip
        // type.
        Animation[] animArray = m_Model.GetComponentsInChildren<Animation>();
        foreach (var anim in animArray)
        {
            if (anim.gameObject == m_Model.gameObject || anim.gameObject.name.StartsWith("FX_"))
            {
                continue;
            }
            AccessoryAnimation accs = anim.gameObject.AddComponent<AccessoryAnimation>();
            accs.m_Anim = anim;
            AccessoryAnims.Add(accs);
        }
        // Plays the clip matching whatever state the agent reached while the model was loading.
        onStateChange(m_Agent.state);
    }

    public void SetHealthBar(IngameHealthBar bar)
    {
        m_HealthBar = bar;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for an id that Set did not register.
    /// </summary>
    public VFXManager.SkillVFX GetSkillVFX(int id)
    {
        return m_SkillVFXPrefab[id];
    }

    /// <summary>
    /// Sound sets are keyed by id / 1000; ids without a set play nothing.
    /// </summary>
    public void PlaySkillSFX(string type, int id)
    {
        if (SkillSound.ContainsKey(id / 1000))
        {
            SkillSound[id / 1000].Play(type, gameObject);
        }
    }

    /// <summary>
    /// Each list is tried in order and the first path found wins. If none match, the field ends as
    /// null, which the property fallbacks and SetModel's error logs handle.
    /// </summary>
    void getModelMountPoints(Transform tModel)
    {
        string[] BodyPoints = {
					"ROOT/Bone001/Bone002"
                    , "Root/Bone_Head"
                    , "Root/Bip001/Bip001 Pelvis"
                    , "Root/Bip001/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck"
                    , "Root/CATRigHub001"
                    , "Root/CATRigHub003/CATRigSpineCATRigSpine1/CATRigSpine2/CATRigSpine3/CATRigSpine4/CATRigSpine5"
                    , "Root/Dummy001/Bone_Head_01"
                    , "Root/wHub"
                    , "portal_0"
                    , "portal_1"
                    };

        string[] HeadPoints = {
                        "ROOT/Bone001/Bone002/Bone003/Bone004/Bone012"
                        , "Root/Bone_Head/Bone_HeadLight1/Bone_HeadLight2"
                        , "Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Head"
                        , "Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 Head"
                        , "Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 Neck1/Bip001 Head"
                        , "Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Head"
                        , "Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head"
                        , "Root/Bip001/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head"
                        , "Root/CATRigHub001/CATRigHub001Bone001"
                        , "Root/CATRigHub003/CATRigSpineCATRigSpine1/CATRigSpine2/CATRigSpine3/CATRigSpine4/CATRigSpine5/CATRigHub004/CATRigHub004Bone001"
                        , "Root/Dummy001/Bone_Head_01"
                        , "Root/wHub"
                        , "portal_head"
                    };

        string[] WeaponPoints = {
                                    "Point_Weapon",
                                    "Bip001 Prop1"
                                };

        foreach (var path in BodyPoints)
        {
            m_ModelCenter = FindTransform.FindInChild(tModel, path);
            if (null != m_ModelCenter)
                break;
        }

        foreach (var path in HeadPoints)
        {
            m_ModelHead = FindTransform.FindInChild(tModel, path);
            if (null != m_ModelHead)
                break;
        }
        foreach (var path in WeaponPoints)
        {
            weaponPoint = FindTransform.FindInChild(tModel, path);
            if (null != weaponPoint)
                break;
        }
    }

    /// <summary>
    /// The delta is ignored; the bar refreshes from its own source right away.
    /// </summary>
    void onHealthChange(long delta)
    {
        if (m_HealthBar)
        {
            // update immediately
            m_HealthBar.UpdateValue();
        }
    }
    /// <summary>
    /// Born, Idle, Action and Casting all show idle; Dizzy reuses the damage reaction; Move shows
    /// the dash loop.
    /// </summary>
    void onStateChange(AgentState _state)
    {
        switch (_state)
        {
            case AgentState.Born:
                OnMove(false);
                break;
            case AgentState.Idle:
                OnMove(false);
                break;
            case AgentState.Action:
                OnMove(false);
                break;
            case AgentState.Casting:
                OnMove(false);
                break;
            case AgentState.Dizzy:
                OnDamage();
                break;
            case AgentState.Dead:
                OnDeath();

                break;
            // The 1.2 s fade finishes before the object is destroyed 1.5 s later.
            case AgentState.AfterDead:
                Destroy(this.gameObject, 1.5f);

                RendererFadeOut rfo = this.gameObject.AddComponent<RendererFadeOut>();
                rfo.timeToFadeOut = 1.2f;
                break;
            case AgentState.Move:
                OnMove(true);
                break;
        }
    }
    /// <summary>
    /// Type 0 only turns to face the point; any other type teleports there. Update then eases
    /// toward the agent's stored position either way.
    /// </summary>
    void onPositionChange(b2Vec2 _pos, int _type)
    {
        Vector3 v3Pos = MainGameUnity.instance.clientPosition(_pos);
        if (_type == 0)
        {
            transform.LookAt(v3Pos);
        }
        else
        {
            transform.position = v3Pos;
        }
    }
    /// <summary>
    /// Types 0 and 1 are plain attacks; any other value is passed to DoSkill as a skill id.
    /// </summary>
    void onAction(int _type)
    {
        if (_type == 0 || _type == 1)
            DoAttack();
        else
        {
            DoSkill(_type);
        }
    }
    /// <summary>
    /// Only skills registered in Set produce effects. frameIdx selects which impact and attack
    /// effect to play, and is skipped when beyond the array length.
    /// </summary>
    void onSkillAction(Agent[] target, int skillID, int frameIdx)
    {
        bool look = true;
        if (m_SkillVFXPrefab.ContainsKey(skillID))
        {
            VFXManager.SkillVFX v = m_SkillVFXPrefab[skillID];
            if (target != null)
            {
                foreach (Agent a in target)
                {
                    // Targets without a scene object, for example already destroyed ones, are
                    // skipped.
                    if (!MainGameUnity.instance.agentDict.ContainsKey(a.id))
                    {
                        continue;
                    }
                    AgentUnity au = MainGameUnity.instance.agentDict[a.id];
                    if (frameIdx < v.impactVFX.Length)
						VFXManager.Instance.Play(v.impactVFX[frameIdx], au);
                	// Faces only the first target that is still present.
                	if (look)
                	{                    
						transform.LookAt(au.transform);
						look = false;
					}
                }
            }
            if (frameIdx < v.attackVFX.Length)
			VFXManager.Instance.Play(v.attackVFX[frameIdx], this);
        }
    }


    /// <summary>
    /// Position follows the logic side every frame except during wave setup, when only living team
    /// 0 agents walk in.
    /// </summary>
    void Update()
    {
        if (m_Agent != null)
        {
            Vector3 v3Pos = MainGameUnity.instance.clientPosition(m_Agent.position);
            if (!MainGameUnity.instance.WaveIniting)
            {
                // Slerp with t = deltaTime covers that fraction of the remaining distance each
                // frame, e.g. about 1/60 at 60 fps, giving an easing-in approach instead of exact
                // tracking.
                transform.position = Vector3.Slerp(transform.position, v3Pos, Time.deltaTime);
                UpdateVFX();
            }
            else if (m_Agent.IsAlive && m_Agent.teamId == 0)
            {
                // Walks along the world direction toward the target at 10 units/s while still
                // behind it on z, then switches to idle.
                if (transform.position.z < v3Pos.z)
                {
                    transform.localRotation = Quaternion.identity;
                    OnMove(true);
                    Vector3 v = v3Pos - transform.position;
                    v.Normalize();
                    transform.Translate(v * Time.deltaTime * 10, Space.World);
                }
                else
                {
                    OnMove(false);
                }
            }
            // The bar height never drops. It rises with the head bone and is clamped to [orig,
            // orig + 2·size], e.g. orig 4, size 1, head at 7 → 9 clamped to 6.
            if (m_ModelHead != null)
            {
                float height = m_ModelHead.position.y + 2;
                if (height < m_HealthBarHeight.y)
                {
                    height = m_HealthBarHeight.y;
                }
                m_HealthBarHeight.y = Mathf.Clamp(height, m_HealthBarHeightOrig, m_HealthBarHeightOrig + 2 * m_Agent.size);
            }
        }
    }

    /// <summary>
    /// Movement uses the Dash clip rather than Move1; both are looped on layer -1 in SetModel.
    /// </summary>
    protected void OnMove(bool move)
    {
        if (null == AnimGroup)
        {
            return;
        }
        if (move)
        {
            string t2 = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Dash);
            m_Anim.Play(t2);

            foreach (AccessoryAnimation _accessory in AccessoryAnims)
            {
                _accessory.Play(AnimationGroup.ClipType.Clip_Dash);
            }
        }
        else
        {
            m_Anim.Play(AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1));

            foreach (AccessoryAnimation _accessory in AccessoryAnims)
            {
                _accessory.Play(AnimationGroup.ClipType.Clip_Idle1);
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so it can be called before the model exists.
    /// </summary>
    public void OnBorn(bool _born)
    {
        StartCoroutine(bornCoroutine(_born));
    }

    public void OnDeath()
    {
        if (m_Dead)
        {
            return;
        }
        m_Dead = true;
        foreach (KeyValuePair<GameBuff.BF_TYPE, GameObject> temp in m_BuffVFX)
        {
            Destroy(temp.Value);
        }
        m_BuffVFX.Clear();
        StartCoroutine(deathCoroutine());

        // Energy feedback is shown only for agents outside the local player's team.
        if (m_Agent.teamId != MainGameUnity.instance.game.myTeamID)
        {
            GameUI.instance.ShowEnergyGet(this);
        }
    }
    /// <summary>
    /// Same cleanup as OnDeath without the m_Dead check or energy display, so a repeat call starts
    /// the death coroutine again.
    /// </summary>
    public void OnDethForce()
    {
        m_Dead = true;
        foreach (KeyValuePair<GameBuff.BF_TYPE, GameObject> temp in m_BuffVFX)
        {
            Destroy(temp.Value);
        }
        m_BuffVFX.Clear();
        StartCoroutine(deathCoroutine());
    }
    /// <summary>
    /// BossWeakness agents show no damage reaction.
    /// </summary>
    public void OnDamage()
    {
        if (IsFake)
        {
            return;
        }
        if (null != AnimGroup)
        {
            StartCoroutine(damageCoroutine());
        }
    }

    /// <summary>
    /// Requires SetModel to have found an animation group, since AnimGroup and m_Anim are used
    /// without checks.
    /// </summary>
    public void Reset()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;

        m_Anim.Play(AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1));

        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Idle1);
        }
    }

    /// <summary>
    /// Facing happens even without an animation group; the base never turns.
    /// </summary>
    public void DoAttack()
    {
        if (m_Agent.target != null)
        {
            if (MainGameUnity.instance.agentDict.ContainsKey(m_Agent.target.id) && !IsBase)
                transform.LookAt(MainGameUnity.instance.agentDict[m_Agent.target.id].transform);
        }
        if (null == AnimGroup)
        {
            return;
        }
        string _clip = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
        m_Anim.Play(_clip);
        if (VOSound != null)
        {
            VOSound.Play("Attack", gameObject);
        }
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Attack1);
        }
    }

    /// <summary>
    /// Starts a one-second dash toward a point in front of the target; BossWeakness agents do not
    /// move.
    /// </summary>
    public void RushTo(Transform _target)
    {
        if (IsFake)
        {
            return;
        }
        StartCoroutine(rushCoroutine(_target));
    }

    IEnumerator damageCoroutine()
    {
        string ctype = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Damage1);
        m_Anim.Play(ctype);
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Damage1);
        }
        if (VOSound != null)
        {
            VOSound.Play("Impact", gameObject);
        }

        // Returns to idle after one length of the damage clip; the layer-1 clip has already ended
        // by then, since it uses WrapMode.Once.
        yield return new WaitForSeconds(m_Anim.GetClip(ctype).length);
        m_Anim.Play(AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1));
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Idle1);
        }
    }

    IEnumerator rushCoroutine(Transform _target)
    {
        string t1 = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Dash);
        m_Anim.Play(t1);
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Dash);
        }
        if (VOSound != null)
        {
            VOSound.Play("Move", gameObject);
        }
        transform.LookAt(_target);

        // Destination is 6 units along the target's own forward axis, so the rusher stops in front
        // of the target, not on it.
        Vector3 v3TargetPos = _target.TransformPoint(Vector3.forward * 6);
        Vector3 v3Speed = v3TargetPos - transform.position;
        float fStartTime = Time.time;
        Vector3 v3StartPos = transform.position;
        // Lerp's t is elapsed seconds, so the move spans 1 s; the last frame can stop just short
        // of the destination.
        while (Time.time < fStartTime + 1.0f)
        {
            transform.position = Vector3.Lerp(v3StartPos, v3TargetPos, Time.time - fStartTime);
            yield return null;
        }
    }

    public void GoBack()
    {
    }

    /// <summary>
    /// Returns the played clip's length in seconds so callers can time the skill, or 0 when there
    /// is no animation group.
    /// </summary>
    public float DoSkill(int type)
    {
        PlaySkillSFX("Attack", type);
        if (null == AnimGroup)
        {
            return 0;
        }
        if (type == 1)
        {
            string _clip = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
            m_Anim.Play(_clip);

            foreach (AccessoryAnimation _accessory in AccessoryAnims)
            {
                _accessory.Play(AnimationGroup.ClipType.Clip_Attack1);
            }
            return m_Anim.GetClip(_clip).length;
        }
        // The thousands digit picks the personal clip: 12034 → 12 % 10 = 2 → Damage1; digit 1 →
        // Attack1; any other digit → Dash.
        int _type = (type / 1000) % 10;
        string ctype = string.Empty;
        if (null != SubAnimGroup)
        {
            switch (_type)
            {
                case 1:
                    ctype = SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
                    break;
                case 2:
                    ctype = SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Damage1);
                    break;
                case 3:
                default:
                    ctype = SubAnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Dash);
                    break;
            }
        }
        // Without a personal group, or when it has no name for the clip, the summon attack clip is
        // used.
        if (ctype == string.Empty)
        {
            ctype = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack_Summon);
        }
        m_Anim.Play(ctype);
        return m_Anim.GetClip(ctype).length;
    }

    public void DoWin()
    {
        if (null == AnimGroup)
        {
            return;
        }
        // Fixed world yaw of 90° for the victory pose, regardless of prior facing.
        transform.rotation = Quaternion.Euler(0, 90f, 0);
        string clip = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Cheer);
        m_Anim.Play(clip);

        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Cheer);
        }
    }

    IEnumerator bornCoroutine(bool _born)
    {
        // Polls each frame until SetModel has set both the Animation and the group.
        while (null == m_Anim || null == AnimGroup)
        {
            yield return null;
        }
        if (null != AnimGroup)
        {
            m_Anim.Play(AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1));

            foreach (AccessoryAnimation _accessory in AccessoryAnims)
            {
                _accessory.Play(AnimationGroup.ClipType.Clip_Idle1);
            }
            if (_born)
            {
                string clip1 = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Out);
                m_Anim.Play(clip1);

                foreach (AccessoryAnimation _accessory in AccessoryAnims)
                {
                    _accessory.Play(AnimationGroup.ClipType.Clip_Out);
                }
                if (VOSound != null)
                {
                    VOSound.Play("Intro", gameObject);
                }

                // Waits out the spawn clip, then plays the summon clip, then resyncs to the
                // agent's current state so the spawn sequence cannot leave a stale clip playing.
                yield return new WaitForSeconds(m_Anim[clip1].length);
                string clip2 = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack_Summon);
                m_Anim.Play(clip2);
                foreach (AccessoryAnimation _accessory in AccessoryAnims)
                {
                    _accessory.Play(AnimationGroup.ClipType.Clip_Attack_Summon);
                }
                yield return new WaitForSeconds(m_Anim[clip2].length);
                this.onStateChange(m_Agent.state);
            }
            // Attaches effects for any buffs applied during the spawn sequence.
            UpdateVFX();
        }
    }

    /// <summary>
    /// Without an animation group, nothing plays and the health bar is left in place.
    /// </summary>
    IEnumerator deathCoroutine()
    {
        if (null == AnimGroup)
        {
            yield break;
        }
        string _clip = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Death1);
        m_Anim.Play(_clip);
        if (VOSound != null)
        {
            VOSound.Play("Death", gameObject);
        }
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Death1);
        }

        // Uses the first deathVFX entry listing this card's model id, otherwise the common
        // fallback.
        bool find = false;
        for (int i = 0; i < VFXManager.Instance.deathVFX.Length; i++)
        {
            for (int j = 0; j < VFXManager.Instance.deathVFX[i].ModelID.Length; j++)
            {
                if (VFXManager.Instance.deathVFX[i].ModelID[j] == DataManager.Instance.CardData[m_Agent.cardId].ModelID)
                {
                    Transform tran = VFXManager.Instance.Play(VFXManager.Instance.deathVFX[i].VFX, this);
                    // Unparenting keeps the effect alive after this object is faded and destroyed.
                    tran.parent = null;
                    find = true;
                    break;
                }
            }
            if (find)
            {
                break;
            }
        }
        if (!find)
        {
            Transform tran = VFXManager.Instance.Play(VFXManager.Instance.commonVFX[1], this);
            tran.parent = null;
        }
        // After the death clip ends, empties the health bar and drops the reference, so
        // onHealthChange no longer updates it.
        yield return new WaitForSeconds(m_Anim.GetClip(_clip).length);
        if (m_HealthBar != null)
        {
            m_HealthBar.MakeEmpty();
            m_HealthBar = null;
        }
    }

    IEnumerator attackCoroutine()
    {
        string _run = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Move1);
        m_Anim.Play(_run);

        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Move1);
        }

        // Runs to the shared attack position over 0.5 s (t normalised by 0.5), then resets local
        // rotation and attacks.
        Vector3 v3TargetPos = MainGameUnity.instance.attackPosition.position;
        transform.LookAt(v3TargetPos);

        Vector3 v3Speed = v3TargetPos - transform.position;
        float fStartTime = Time.time;
        Vector3 v3StartPos = transform.position;
        while (Time.time < fStartTime + 0.5f)
        {
            transform.position = Vector3.Lerp(v3StartPos, v3TargetPos, (Time.time - fStartTime) / 0.5f);
            yield return null;
        }
        transform.localRotation = Quaternion.identity;
        string _attack = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
        m_Anim.Play(_attack);
        if (VOSound != null)
        {
            VOSound.Play("Attack", gameObject);
        }
        foreach (AccessoryAnimation _accessory in AccessoryAnims)
        {
            _accessory.Play(AnimationGroup.ClipType.Clip_Attack1);
        }
    }

    /// <summary>
    /// Rebuilds the buff-to-effect map. Effects for buffs still active are kept as-is, new buffs
    /// get a new effect, and effects left over for expired buffs are faded out.
    /// </summary>
    public void UpdateVFX()
    {
        Dictionary<GameBuff.BF_TYPE, GameObject> _buffVFX = new Dictionary<GameBuff.BF_TYPE, GameObject>();
        foreach (KeyValuePair<GameBuff.BF_TYPE, GameBuff> temp in m_Agent.buff)
        {
            // Moving the entry out of m_BuffVFX ensures only expired buffs remain there for the
            // fade loop.
            if (m_BuffVFX.ContainsKey(temp.Key))
            {
                _buffVFX.Add(temp.Key, m_BuffVFX[temp.Key]);
                m_BuffVFX.Remove(temp.Key);
            }
            else
            {
                // The first buffVFX entry whose type list contains the buff is used; buffs with no
                // listed effect get no entry and are looked up again on the next call.
                foreach (VFXManager.BuffVFX vfx in VFXManager.Instance.buffVFX)
                {
                    bool findType = false;
                    foreach (GameBuff.BF_TYPE type in vfx.buffType)
                    {
                        if (type == temp.Key)
                        {
                            GameObject v = VFXManager.Instance.Play(vfx.VFX,this).gameObject;
                            _buffVFX.Add(temp.Key, v);
                            findType = true;
                            break;
                        }
                    }
                    if (findType)
                    {
                        break;
                    }
                }
                
            }
        }
        foreach (KeyValuePair<GameBuff.BF_TYPE, GameObject> temp in m_BuffVFX)
        {
            FadeVFX(temp.Value);
        }
        m_BuffVFX.Clear();
        m_BuffVFX = _buffVFX;

    }

    /// <summary>
    /// Stops new particles on both particle APIs and destroys after 1 s, so particles already
    /// emitted can finish instead of vanishing.
    /// </summary>
    void FadeVFX(GameObject vfx)
    {
        ParticleEmitter[] emitter = vfx.GetComponentsInChildren<ParticleEmitter>();
        ParticleSystem[] system = vfx.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleEmitter temp in emitter)
        {
            temp.emit = false;
        }
        foreach (ParticleSystem temp in system)
        {
            temp.enableEmission = false;
        }
        Destroy(vfx, 1f);

    }

    /// <summary>
    /// Sets the layer only on objects that carry a Renderer, including this object if it has one;
    /// objects without renderers keep their layer.
    /// </summary>
    public void SetLayer(int layer)
    {
        Renderer[] r = GetComponentsInChildren<Renderer>();
        foreach (Renderer temp in r)
        {
            temp.gameObject.layer = layer;
        }
    }
}
