using UnityEngine;

/// <summary>
/// An animated part of a model (weapon, cape …) with its own Animation: it plays its clip of the kind the body
/// plays, named by its own AnimationGroup.
/// </summary>
public class AccessoryAnimation : MonoBehaviour
{
    public Animation m_Anim;

    public void Play(AnimationGroup.ClipType type)
    {
        AnimationGroup group = GetComponentInChildren<AnimationGroup>();
        if (m_Anim == null || group == null)
        {
            return;
        }
        string clip = group.GetClipName(type);
        if (clip.Length > 0)
        {
            m_Anim.Play(clip);
        }
    }
}
