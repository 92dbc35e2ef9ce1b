/*
 * Holds named groups of animation clips whose array slots are addressed by `ClipType`, and exposes
 * the most recently awakened instance through the static `instance` field.
 */
using UnityEngine;

public class GamePrefab : MonoBehaviour
{
    [System.Serializable]
    public class AnimationGroup
    {
        public enum ClipType
        {
            Clip_Attack1 = 0,
            Clip_Attack2,
            Clip_Attack_Summon,
            Clip_Damage1,
            Clip_Death1,
            Clip_Idle1,
            Clip_Move1,
            Clip_Dizzy,
            Clip_Out,
            Clip_Dash,
        };

        public AnimationClip[] clips;
        public string GroupName = string.Empty;

        /// <summary>
        /// The enum value is used as the array index; for example, `Clip_Idle1` is 5 and needs at
        /// least six clips. An index out of range or an empty slot gives an empty string.
        /// </summary>
        public string GetClipName(ClipType _clipType)
        {
            int index = (int)_clipType;

            if (index < clips.Length && index >= 0 && clips[index] != null)
            {
                return clips[index].name;
            }

            return string.Empty;
        }
    }

    public AnimationGroup[] AnimGroups;

    public static GamePrefab instance = null;

    void Awake()
    {
        instance = this;
    }
}
