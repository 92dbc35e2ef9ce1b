/*
 * Captures one mouse-drawn stroke, passes its screen points to HyperGlyph and, on release, checks
 * whether the recognized glyph name equals the expected symbol number. Init sets the expected
 * type, the callback and both textures, and Start loads the serialized gesture set into the
 * recognizer. m_Start and m_End gate Update, so points are added only after a press and a stroke
 * ends only once. On success the success texture's tweeners play. In tutorial mode a failure
 * clears both flags for another try with no callback. Otherwise the callback gets the result after
 * one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GestureControl : MonoBehaviour
{
    public event onGestureEndDel onGestureEnd;

    [SerializeField]
    NGUITexture m_GestureTexture;
    [SerializeField]
    NGUITexture m_SuccessTexture;
    [SerializeField]
    TrailRenderer m_Trailer;
    [SerializeField]
    GestureSet m_GestureSet;

    bool m_Start;
    bool m_End;

    int m_Type;

	// Use this for initialization
	void Start()
    {
        HyperGlyph.Init(m_GestureSet);
        UISoundManager.instance.Play("AbilityCast-Appear");
	}

    void OnDestroy()
    {
        m_GestureTexture.mainTexture = null;
        m_SuccessTexture.mainTexture = null;

        onGestureEnd = null;
    }
	
	// Update is called once per frame
	void Update()
    {
        if (!m_End)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_Start = true;
                m_Trailer.gameObject.SetActive(true);
            }

            if (Input.GetMouseButton(0))
            {
                if (m_Start)
                {
                    // Converts the mouse position to UI-camera world space and keeps the trailer's
                    // own z, so only x and y follow the pointer.
                    Vector3 point = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
                    m_Trailer.transform.position = new Vector3(point.x, point.y, m_Trailer.transform.position.z);
                    HyperGlyph.AddPoint(Input.mousePosition);
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (m_Start)
                {
                    m_End = true;
                    m_Trailer.gameObject.SetActive(false);
                    StartCoroutine(end());
                }
            }
        }
	}

    public void Init(int type, onGestureEndDel del)
    {
        m_Type = type;
        onGestureEnd = del;
        // For type 3 this loads "Symbols/Symbol3", and the success texture loads
        // "Symbols/Symbol3s"; both start hidden at alpha 0.
        m_GestureTexture.mainTexture = Resources.Load("Symbols/Symbol" + type, typeof(Texture)) as Texture;
        m_GestureTexture.alpha = 0;
        m_SuccessTexture.mainTexture = Resources.Load("Symbols/Symbol" + type + "s", typeof(Texture)) as Texture;
        m_SuccessTexture.alpha = 0;
    }

    IEnumerator end()
    {
        HyperGlyphResult result = HyperGlyph.Recognize();

        bool success = false;

        LogManager.Log_Debug(result.glyphname);

        // Matching is by string, so type 3 succeeds only when the glyph name is exactly "3".
        if (result.glyphname == m_Type.ToString())
        {
            success = true;
        }

        if (success)
        {
            NGUITweener[] tween = m_SuccessTexture.GetComponents<NGUITweener>();
            foreach (NGUITweener t in tween)
            {
                t.enabled = true;
            }

            UISoundManager.instance.Play("AbilityCast-Perfect");
        }
        else if (MainGameUnity.instance.IsTutorial == true)
        {
            m_Start = false;
            m_End = false;
            yield break;
        }

        yield return new WaitForSeconds(1f);

        if (onGestureEnd != null)
        {
            onGestureEnd(success);
        }
    }

    void OnHover()
    {
    }

    public delegate void onGestureEndDel(bool result);
}
