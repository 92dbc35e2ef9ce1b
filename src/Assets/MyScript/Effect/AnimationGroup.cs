/*
 * Names animation clips by role: each ClipType value is used as the index of a slot in the clips
 * array set in the inspector.
 */
using UnityEngine;

public class AnimationGroup : MonoBehaviour {
	
	//可配置的动画
	public enum ClipType
	{
		Clip_Attack1 =0,
		Clip_Damage1 =1,
		Clip_Dash    =2,
		Clip_Death1  =3,
		Clip_Idle1   =4,
		Clip_Out 	 =5,
		Clip_Move1   =6,
		Clip_Dizzy   =7,//眩晕
		Clip_Attack_Summon =8,//召唤型攻击
		Clip_Walk    =9,//步行
		Clip_Cheer 	 =10,//展现

	}
	
	public AnimationClip[] clips;
	
	public string GetClipName( AnimationGroup.ClipType _clipType ){
		int index = (int)_clipType;
		// Out-of-range or empty slots give string.Empty; for example, Clip_Cheer (10) with only
		// five clips does so.
		if( index < clips.Length && index >= 0 && clips[index] != null )
			return clips[index].name;
		else return string.Empty;
	}
	
}
