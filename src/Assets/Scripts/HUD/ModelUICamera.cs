/*
 * Renders one UI model off-screen into a RenderTexture for an NGUITexture to display. Create gives
 * each instance its own object on the ModelUI layer, stacked 200 units apart above y=1000 by a
 * shared static counter. Awake runs inside AddComponent, so the model holder, the VFX holder and
 * an orthographic camera that culls to that layer all exist before SetModel is called. Update
 * keeps the texture created and bound as the camera target every frame. SetHolder sizes the
 * texture to the display widget, and OnInitModel applies per-model placement from DataManager once
 * the model finishes loading.
 */
using UnityEngine;

public class ModelUICamera : MonoBehaviour{

    private const string m_LayerMask = "ModelUI";
    private ModelUI m_Model;
    private GameObject m_VFXHolder;
    private Camera m_Camera;
    public RenderTexture m_Texture;
    private NGUITexture m_Holder;
    private int ModelID;
    private int m_TextureWidth = 250;
    private int m_TextureHeight = 400;
    private const int m_ClipFar = 18;
    private const int m_CameraSize = 3; 

    /// <summary>
    /// Shared across instances: Create assigns it as the next vertical slot, and OnDestroy
    /// decrements it only when the highest slot is destroyed, so destroying a lower slot leaves its
    /// space unused.
    /// </summary>
    private static int nCount = 0;
    private int m_Slot;

    void Awake()
    {
        if (m_Model == null)
        {
            GameObject tObj = new GameObject("Model_Holder");
            tObj.layer = gameObject.layer;
            tObj.transform.parent = transform;
            // With the constants, GetPosition(1f) is (0, -3, 9): halfway to the far clip plane and
            // 3 units below the camera.
            tObj.transform.localPosition = GetPosition(1f);
            tObj.transform.localRotation = Quaternion.identity;
            tObj.transform.localScale = Vector3.one;

            m_Model = tObj.AddComponent<ModelUI>();
            m_Model.OnInitDone += OnInitModel;
        }

        if (m_VFXHolder == null)
        {
            GameObject tObj = new GameObject("VFX_Holder");
            tObj.layer = gameObject.layer;
            tObj.transform.parent = transform;
            tObj.transform.localPosition = GetPosition(1f);
            tObj.transform.localRotation = Quaternion.identity;
            tObj.transform.localScale = Vector3.one;
            m_VFXHolder = tObj;
        }

        if (m_Camera == null)
        {
            m_Camera = gameObject.AddComponent<Camera>();
            m_Camera.clearFlags = CameraClearFlags.Color;
            // Alpha 0 keeps the background transparent when the texture is drawn with the
            // transparent shader set in SetHolder.
            m_Camera.backgroundColor = new Color(0.7f, 0.7f, 0.7f, 0f);
            m_Camera.cullingMask = LayerMask.GetMask(new string[] { m_LayerMask });
            m_Camera.orthographic = true;
            m_Camera.useOcclusionCulling = false;
            m_Camera.farClipPlane = m_ClipFar;
            m_Camera.depth = -100;
            m_Camera.orthographicSize = m_CameraSize;
        }

        if (m_Texture == null)
        {
            CreateTexture();
        }
    }

    void Update()
    {
        if (m_Camera != null)
        {
            // Per-frame call is a no-op unless the texture has been released, in which case it is
            // re-created.
            CreateTexture();
            if (m_Texture != null)
            {
                if (m_Camera.targetTexture != m_Texture)
                {
                    m_Camera.targetTexture = m_Texture;
                }
            }
        }
    }

    void OnDestroy()
    {
        if (m_Model != null)
        {
            m_Model.OnInitDone -= OnInitModel;
        }
        m_Holder = null;
        ModelID = 0;
        if (m_Texture != null && m_Texture.IsCreated())
        {
            m_Texture.Release();
        }

        if (nCount > 0 && m_Slot == nCount - 1)
            nCount--;
    }

    private void CreateTexture()
    {
        CreateTexture(m_TextureWidth, m_TextureHeight);
    }

    private void CreateTexture(int _width, int _height)
    {
        if (m_Texture == null)
        {
            m_TextureWidth = _width;
            m_TextureHeight = _height;
            // 16-bit depth buffer; mipmaps are turned off before Create because they cannot change
            // afterwards.
            m_Texture = new RenderTexture(m_TextureWidth, m_TextureHeight, 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            m_Texture.generateMips = false;
            m_Texture.Create();
            // Rebinds an existing holder to the new texture; because m_Holder equals itself, this
            // does not resize again.
            SetHolder(m_Holder);
        }
        else
        {
            if (m_TextureWidth != _width || m_TextureHeight != _height)
            {
                // A created RenderTexture must be released before its size changes.
                m_Texture.Release();
                m_TextureWidth = _width;
                m_TextureHeight = _height;                
                m_Texture.width = _width;
                m_Texture.height = _height;
                m_Texture.Create();
            }
            else
                if (!m_Texture.IsCreated())
                    m_Texture.Create();
        }
    }

    public void SetModel(int _model_id)
    {
        if (m_Model != null)
        {
            ModelID = _model_id;
            m_Model.Set(_model_id);
            // For ids -1 and -2 the view widens to 3.6 and the model drops to (0, -2.1, 9).
            if (_model_id == -1 || _model_id == -2)
            {
                if (m_Camera != null)
                {
                    m_Camera.orthographicSize = m_CameraSize + 0.6f;
                }
                m_Model.transform.localPosition = GetPosition(0.7f);
            }

        }
    }

    private Vector3 GetPosition(float _yBias)
    {
        // m_ClipFar / 2 is integer division: 18 / 2 = 9.
        return Vector3.forward * (m_ClipFar / 2) + Vector3.down * (m_CameraSize * _yBias);
    }

    private void OnInitModel()
    {
        // Without client data for the id, the model keeps the holder's default transform and no
        // idle animation starts.
        if (m_Model != null && DataManager.Instance.ModelClientData.ContainsKey(m_Model.m_ModelID))
        {
            DoAnimation(AnimationGroup.ClipType.Clip_Idle1);
            ModelClientData tModelClientData = DataManager.Instance.ModelClientData[m_Model.m_ModelID];

            Vector3 tOffset = m_Model.transform.localPosition;
            // Only y is replaced, so the model stays at depth 9.
            tOffset.y = tModelClientData.YOffset;
            Vector3 tScale = Vector3.one * tModelClientData.Scale;
            Quaternion tAngle = Quaternion.Euler(Vector3.up * tModelClientData.YRotation);

            m_Model.transform.localPosition = tOffset;
            m_Model.transform.localRotation = tAngle;
            m_Model.transform.localScale = tScale;
        }
    }

    public void SetHolder(NGUITexture _holder)
    {
        if (_holder != null)
        {
            // Assigned on every call, so repeating the call with the same holder still picks up a
            // re-created texture.
            _holder.mainTexture = m_Texture;
            if (m_Holder != _holder)
            {
                m_Holder = _holder;
                m_Holder.shader = Shader.Find("Unlit/Transparent Colored");
                // The holder's local scale is taken as pixel size, truncated: a scale of (300.7,
                // 500) gives a 300x500 texture.
                int tWidth = (int)_holder.transform.localScale.x;
                int tHeight = (int)_holder.transform.localScale.y;
                CreateTexture(tWidth, tHeight);
            }
        }
    }

    public float DoAnimation(AnimationGroup.ClipType _type)
    {
        // Returns 0 when there is no model to animate.
        float tClipLength = 0f;
        if (m_Model != null)
        {
            tClipLength = m_Model.DoAnimation(_type);
        }
        return tClipLength;
    }

    public float DoAnimation(AnimationGroup.ClipType _type, WrapMode _Mode)
    {
        float tClipLength = 0f;
        if (m_Model != null)
        {
            tClipLength = m_Model.DoAnimation(_type, _Mode);
        }
        return tClipLength;
    }

    public int GetModeID()
    {
        return ModelID;
    }

    public GameObject GetVFXHolder()
    {
        return m_VFXHolder;
    }

    public static ModelUICamera Create(int _model_id)
    {
        GameObject tObj = new GameObject("ModelUICamera");
        tObj.layer = LayerMask.NameToLayer(m_LayerMask);
        // For example, with nCount at 2 the object sits at y = 1400.
        tObj.transform.localPosition = Vector3.up * 1000 + Vector3.up * 200 * nCount;
        ModelUICamera _obj = tObj.AddComponent<ModelUICamera>();
        _obj.SetModel(_model_id);
        // The slot is stored before the counter increments, so it equals this instance's index.
        _obj.m_Slot = nCount;
        nCount++;
        return _obj;
    }

}
