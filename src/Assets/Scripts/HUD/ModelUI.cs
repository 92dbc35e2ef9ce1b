/*
 * Puts a 3D model under this UI object and drives its animation. Set stores the model id and
 * passes the load to ResourceManager. InitModel takes a model transform and parents it here. It
 * finds the model's AnimationGroup through the ModelData entry, starts the looping move clip,
 * copies this object's layer onto the model and fires OnInitDone. Update then falls back to idle,
 * and IntersectRay hit-tests the renderer bounds.
 */
using UnityEngine;

public class ModelUI : MonoBehaviour
{
    /// <summary>
    /// Null until InitModel gets a non-null transform; Update, SyncLayer and IntersectRay do
    /// nothing before then.
    /// </summary>
    private Transform model;
    private AnimationGroup animGroup;
    public string curIdleAnim = string.Empty;
    public string curMoveAnim = string.Empty;
    public int m_ModelID;

    private SkinnedMeshRenderer m_ModelRenderer;

    public System.Action OnInitDone;

    void Start()
    {
    }

    void Update()
    {
        if (model != null && model.animation && animGroup != null)
        {
            // Idle starts once no clip is playing. When idle is already playing, the two-argument
            // DoAnimation returns without restarting it.
            if (!model.animation.isPlaying || model.animation.IsPlaying(animGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1)))
            {
                DoAnimation(AnimationGroup.ClipType.Clip_Idle1, WrapMode.Loop);
            }
        }
    }

    public void Set(int modelID)
    {
        m_ModelID = modelID;
        ResourceManager.LoadModelInMain(modelID, this);
    }

    public void InitModel(Transform _Transform)
    {
        if (_Transform != null)
        {
            model = _Transform;
            model.parent = transform;
            model.position = transform.position;
            model.localRotation = Quaternion.identity;

            if (DataManager.Instance.ModelData.ContainsKey(m_ModelID))
            {
                animGroup = model.FindChild(DataManager.Instance.ModelData[m_ModelID].PublicGroup).GetComponent<AnimationGroup>();
                if (animGroup != null)
                {
                    // Sets looping on the move clip's own state before it is played.
                    model.animation[animGroup.GetClipName(AnimationGroup.ClipType.Clip_Move1)].wrapMode = WrapMode.Loop;
                    DoAnimation(AnimationGroup.ClipType.Clip_Move1);
                }
            }

            m_ModelRenderer = model.GetComponentInChildren<SkinnedMeshRenderer>();

            SyncLayer();

            if (OnInitDone != null)
                OnInitDone();
        }
    }

    public void SyncLayer()
    {
        if (model != null)
        {
            // Covers this object and every descendant, the new model included.
            Transform[] m_Childs = base.GetComponentsInChildren<Transform>();
            for (int i = 0; i < m_Childs.Length; i++)
            {
                m_Childs[i].gameObject.layer = gameObject.layer;
            }
            Light[] m_yLight = base.GetComponentsInChildren<Light>();

            for (int i = 0; i < m_yLight.Length; i++)
            {
                // Each light affects only this layer; on layer 5 the mask is 1 << 5 = 32.
                m_yLight[i].cullingMask = (1 << gameObject.layer);
            }
        }
    }

    public bool IntersectRay(Ray _ray)
    {
        bool tResult = false;
        if (m_ModelRenderer != null)
        {
            // Uses the axis-aligned world box of the first SkinnedMeshRenderer. Returns false
            // before InitModel or when the model has no such renderer.
            tResult = m_ModelRenderer.bounds.IntersectRay(_ray);
        }
        return tResult;
    }

    /// <summary>
    /// Returns the clip length in seconds, or 0 when no AnimationGroup was found; the
    /// component-wide wrapMode is forced to Loop.
    /// </summary>
    public float DoAnimation(AnimationGroup.ClipType _type)
    {
        if (animGroup == null)
            return 0f;
        string tAnimName = animGroup.GetClipName(_type);
        model.animation.Play(tAnimName);
        model.animation.wrapMode = WrapMode.Loop;
        return (model.animation[tAnimName].length);
    }

    /// <summary>
    /// Returns 0 both when no group exists and when the clip was already running, in which case it
    /// is left untouched.
    /// </summary>
    public float DoAnimation(AnimationGroup.ClipType _type, WrapMode _Mode)
    {
        if (animGroup == null)
            return 0f;
        string tAnimName = animGroup.GetClipName(_type);
        if (!model.animation.IsPlaying(tAnimName))
        {
            model.animation.Play(tAnimName);
            model.animation.wrapMode = _Mode;
            return (model.animation[tAnimName].length);
        }
        return 0f;
    }

}
