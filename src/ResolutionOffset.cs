/*
 * Two components cooperate to place UI elements when the screen size differs from a 2560x1440
 * reference. ResolutionOffsetRatio measures the current UI width and height from two corner marker
 * transforms. It publishes that size, and half its difference from the reference, through static
 * fields. ResolutionOffset reads those statics to push its own starting local position toward a
 * chosen edge and to add an offset scaled by the measured size. The statics stay at zero until
 * CalculateResolution runs, which ResolutionOffsetRatio's own Update does only when AwalyUpdate is
 * true. ResolutionRatio computes a ratio, scale factors and offsets from the same kind of markers
 * into its own statics.
 */
using UnityEngine;

#region class 分辨率相关Anchor -------------
/// <summary>
/// UI Position Offset
/// </summary>
public class ResolutionOffset : MonoBehaviour
{
    /// <summary>
    /// When false, the position is computed once and then frozen through NeedUpdate; when true, it
    /// is recomputed every frame so that later changes to the shared statics are followed.
    /// </summary>
    public bool AlwaysUpdate = false;

    /// <summary>
    /// Corner values shift both x and y, Left and Right shift only x, Top and Bottom shift only y,
    /// and Center gets no edge shift, only relativeOffset.
    /// </summary>
    public enum OffsetSide
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public OffsetSide side = OffsetSide.Center;
    public Vector2 relativeOffset = Vector2.zero;

    public bool halfPixelOffset = true;

    Transform mTrans;
    /// <summary>
    /// Captured in Awake and used as the baseline on every Update, so repeated updates never stack
    /// their offsets.
    /// </summary>
    Vector3 InitPos = new Vector3();
    bool NeedUpdate = true;
    bool useCamera = false;

    void Awake()
    {
        mTrans = transform;
        InitPos = new Vector3(mTrans.localPosition.x, mTrans.localPosition.y, mTrans.localPosition.z);
    }

    // Use this for initialization
    void Start()
    {
        // Applies the position as soon as the object starts; with AlwaysUpdate false this is the
        // only run that does anything, because it clears NeedUpdate.
        Update();
    }

    void Update()
    {
        if (!NeedUpdate) return;
        Vector3 newPosition = new Vector3(InitPos.x, InitPos.y, InitPos.z);
        if (side != OffsetSide.Center)
        {
            // Example: a measured width of 2880 gives OffsetX 160, so a TopRight element moves
            // right by 160 and keeps its distance from the right edge it had at 2560.
            if (side == OffsetSide.TopRight || side == OffsetSide.Right || side == OffsetSide.BottomRight)
            {
                //对象在右边  向右偏移
                newPosition.x += ResolutionOffsetRatio.OffsetX;
            }
            else if (side == OffsetSide.TopLeft || side == OffsetSide.Left || side == OffsetSide.BottomLeft)
            {
                //对象在左边  向左偏移
                newPosition.x -= ResolutionOffsetRatio.OffsetX;
            }
            if (side == OffsetSide.TopLeft || side == OffsetSide.Top || side == OffsetSide.TopRight)
            {
                newPosition.y += ResolutionOffsetRatio.OffsetY;
            }
            else if (side == OffsetSide.BottomLeft || side == OffsetSide.Bottom || side == OffsetSide.BottomRight)
            {
                newPosition.y -= ResolutionOffsetRatio.OffsetY;
            }
        }
        // relativeOffset is a fraction of the measured UI size: with RealX 2880, a
        // relativeOffset.x of 0.1 adds 288.
        float rel_x = ResolutionOffsetRatio.RealX;
        float rel_y = ResolutionOffsetRatio.RealY;
        newPosition.x += relativeOffset.x * rel_x;
        newPosition.y += relativeOffset.y * rel_y;
        if (useCamera)
        {
            // Snaps to whole units, then optionally moves half a unit left and up.
            newPosition.x = Mathf.Round(newPosition.x);
            newPosition.y = Mathf.Round(newPosition.y);
            if (halfPixelOffset)
            {
                newPosition.x -= 0.5f;
                newPosition.y += 0.5f;
            }
        }
        // Writes the transform only when the value changed, so an AlwaysUpdate element in a steady
        // layout does no transform write each frame.
        if (mTrans.localPosition != newPosition)
        {
            mTrans.localPosition = newPosition;
        }
        if (!AlwaysUpdate)
        {
            NeedUpdate = false;
        }
    }
}
#endregion

#region [class 分辨率获取宽高比例 - OK]
/// <summary>
/// 分辨率获取宽高比例
/// </summary>
public class ResolutionOffsetRatio : MonoBehaviour
{
    #region [ 获取屏幕宽高 ]
    /// <summary>
    /// Width and height are the sums of the markers' absolute local coordinates, which equal the
    /// span only when the two markers lie on opposite sides of their parent's origin.
    /// </summary>
    [SerializeField] private Transform m_uiTopLeft;
    [SerializeField] private Transform m_uiBottomRight;

    public bool AwalyUpdate = false;
    /// <summary>
    /// Shared with every ResolutionOffset; each reads them on its own update, so values set after
    /// that update reach only AlwaysUpdate elements.
    /// </summary>
    public static float OffsetX;
    public static float OffsetY;
    public static float RealX;
    public static float RealY;

    #endregion

    #region [单例]
    /// <summary>
    /// Set in Awake, so when several instances exist the last one to wake is returned.
    /// </summary>
    private static ResolutionOffsetRatio m_instance;
    /// <summary>
    /// 静态
    /// </summary>
    public static ResolutionOffsetRatio Instance { get { return m_instance; } }
    #endregion

    #region [UNITY 回调]
    #endregion

    [SerializeField]
    private float m_fManualWidth = 2560f;//默认分辨率
    [SerializeField]
    private float m_fManualHeight = 1440f;//默认分辨率

    #region [相机检查参数]
    public Camera uiCamera;

    private Rect mRect;
    #endregion

    void Awake()
    {
        m_instance = this;
        if (uiCamera == null)
        {
            // Looks for a camera that renders this object's layer, then falls back to a lookup by
            // scene path.
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        if (uiCamera == null)
        {
            uiCamera = GameObject.Find("UI/GUI Camera").GetComponent<Camera>();
        }
    }

    public void CalculateResolution()
    {
        if (uiCamera == null)
        {//相机缺失
            // Without a camera the reference size is published with zero offsets, so
            // ResolutionOffset applies only relativeOffset, scaled by 2560x1440.
            RealX = m_fManualWidth;
            RealY = m_fManualHeight;
            OffsetX = 0;
            OffsetY = 0;
            Debug.LogError("Camera Null" + OffsetX + ":OffsetY_" + OffsetY);
            return;
        }
        mRect = uiCamera.pixelRect;
        // Example: TopLeft at (-1440, 810) and BottomRight at (1440, -810) give 2880x1620, so
        // OffsetX is 160 and OffsetY is 90.
        float width = Mathf.Abs(m_uiBottomRight.localPosition.x) + Mathf.Abs(m_uiTopLeft.localPosition.x);
        float height = Mathf.Abs(m_uiBottomRight.localPosition.y) + Mathf.Abs(m_uiTopLeft.localPosition.y);
        RealX = width;
        RealY = height;

        OffsetX = (RealX - m_fManualWidth) * 0.5f;
        OffsetY = (RealY - m_fManualHeight) * 0.5f;
        Debug.LogError("_" + m_uiBottomRight.localPosition.x + "_" + m_uiTopLeft.localPosition.x);
        Debug.LogError("DisplayHeight_" + width + ":DisplayHeight_" + height + ":OffsetX_" + OffsetX + ":OffsetY_" + OffsetY);
    }

	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update () {
        // CalculateResolution runs every frame only when this flag is on.
        if (!AwalyUpdate)
        {
            return;
        }
        CalculateResolution();
	}
}
#endregion

#region [Class OBSLETE - 分辨率获取百分比-需要CorpCamera 方案-OBSLETE]
/// <summary>
/// 分辨率获取百分比-需要CorpCamera 方案
/// </summary>
public class ResolutionRatio : MonoBehaviour
{
    #region [正常 手动降分辨率  无红边 显示完全]
    [SerializeField] private float m_fManualWidth = 0;
    [SerializeField] private float m_fManualHeight = 0;
    [SerializeField] private Transform m_uiTopLeft;
    [SerializeField] private Transform m_uiBottomRight;

    #endregion
    /// <summary> 【只读】当前屏幕比例 </summary>
    public static float CurrentRatio;
    /// <summary>屏幕宽比例 </summary>
    public static float ScaleFactorX;
    /// <summary>屏幕高比例 </summary>
    public static float ScaleFactorY;
    public static float ScaleY;
    public static float OffsetX;
    public static float OffsetY;

    #region 单例
    private static ResolutionRatio m_instance;
    /// <summary>
    /// 静态
    /// </summary>
    public static ResolutionRatio Instance { get { return m_instance; } }
    #endregion
    #region UNITY回调

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// 屏幕检查
    /// </summary>
    public void CalculateResolution()
    {//屏幕检查计算|| 不在刷新中使用，暂时消耗资源多。
        // Example with m_fManualWidth 2560 and markers spanning 2880x1620: CurrentRatio is about
        // 1.78, ScaleFactorX 1.125, ScaleFactorY about 0.79, ScaleY 0.875, OffsetX 160 and OffsetY
        // -101.25. m_fManualWidth must be set above zero, or ScaleFactorX becomes infinite.
        float currentWidth = Mathf.Abs(m_uiBottomRight.localPosition.x) + Mathf.Abs(m_uiTopLeft.localPosition.x);
        float currentHeight = Mathf.Abs(m_uiBottomRight.localPosition.y) + Mathf.Abs(m_uiTopLeft.localPosition.y);
        CurrentRatio = (float)currentWidth / currentHeight;
        ScaleFactorX = currentWidth / m_fManualWidth;
        ScaleFactorY = 1 / (ScaleFactorX * ScaleFactorX);
        ScaleY = 2 - ScaleFactorX;
        OffsetX = (currentWidth - m_fManualWidth) * 0.5f;
        OffsetY = currentHeight * (1 - ScaleFactorX) * 0.5f;
    }
    #endregion
}
#endregion
