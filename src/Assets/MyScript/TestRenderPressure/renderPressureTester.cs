/*
 * Stress-tests rendering by keeping mModelCount copies of a model in the scene, playing random
 * animations on them and attaching random effects, while an on-screen panel tunes the counts live.
 * Start spawns the models and adds FPS and FakeMemoryLoad components. Each Update then moves the
 * model list toward mModelCount, restarts animations every animInterval seconds and fires effects
 * from the vfxLast timers. OnGUI writes the same fields that Update reads, so changes take effect
 * on the next frame. All timing uses Time.realtimeSinceStartup, so it runs on unscaled real time.
 */
using UnityEngine;
using System.Collections;

public class RenderPressureTester : MonoBehaviour {

	/// <summary>
	/// Pixel sizes used to lay out the config buttons in OnGUI.
	/// </summary>
	private const int RowHeight = 20;
	private const int RowOffset = 15;
	private const int ButtonWidth = 80;
	private const int ButtonOffset = 10;
	
	public Transform mModelTest;
	public VFXManager mVFX;
	public int mModelCount = 10;
	/// <summary>
	/// Spawn box on the ground plane: x and y give the X range, z and w give the Z range.
	/// </summary>
	public Vector4 mModelSpawnRegion = new Vector4( -5f, 5f, -5f, 15f );
	public float animInterval = 4.0f;
	/// <summary>
	/// One timestamp per effect slot, stored as boxed floats; each slot may fire at most once per
	/// vfxInterval seconds.
	/// </summary>
	private ArrayList vfxLast = new ArrayList();
	public int vfxCountMax = 6;
	public float vfxInterval = 10f;
	private AnimationGroup mAG;
	private ArrayList mModels;
	private float animLast;

	/// <summary>
	/// Index into colors for the info label text; the text color button cycles it.
	/// </summary>
	private int colorOpt = 1;
	private Color[] colors = new Color[]{ Color.red, Color.blue, Color.yellow, Color.white, Color.black};
	
	private FakeMemoryLoad mLoad;
	private bool configOn = false;
	/// <summary>
	/// Turns the added FakeMemoryLoad on or off; it reads false until Start has added that
	/// component.
	/// </summary>
	public bool mScriptLoad
	{
		get { return mLoad != null && mLoad.enabled;}
		set { if( mLoad != null ) mLoad.enabled = value;}
	}
	// Use this for initialization
	void Start () {
		mModels = new ArrayList();
		// May be null; then new models get no extra clips and the idle fallback in CheckAnim is
		// skipped.
		mAG = this.GetComponent<AnimationGroup>() as AnimationGroup;
		for( int i = 0; i < mModelCount; i++){
			newModel();
		}
		animLast = Time.realtimeSinceStartup;
		for( int i =0; i < vfxCountMax; ++i )
		{
			vfxLast.Add( Time.realtimeSinceStartup );
		}
		// FakeMemoryLoad is added with its default counts, and fills its lists when its own Start
		// runs.
		this.gameObject.AddComponent<FPS>();
		mLoad = this.gameObject.AddComponent<FakeMemoryLoad>();
	}
	
	
	// Update is called once per frame
	void Update () {
		CheckModels();
		CheckAnim();
		CheckVFX();
	}
	
	void CheckModels()
	{
		// A negative value means too few models: for example, 7 models against a target of 10
		// gives -3, and the loop spawns three. A positive value removes the oldest models first.
		int check = mModels.Count - mModelCount;
		if( check < 0 )
		{
			for( int i = 0; i > check; i-- )
			{
				newModel();
			}
		}
		else if( check > 0 )
		{
			for( int i = 0; i < check && mModels.Count > 0; i++ )
			{
				GameObject go = (GameObject)mModels[0];
				if( go != null )
				{
					// The model is destroyed half a second later but leaves the list at once, so
					// it gets no further animations or effects.
					Object.Destroy( go, 0.5f);
				}
				mModels.RemoveAt(0);
			}
		}
	}
	
	void CheckVFX()
	{
		//check list len
		int check = vfxLast.Count - vfxCountMax;
		// Resizes the timer list to vfxCountMax; new slots start at the current time, so they wait
		// a full interval before they first fire.
		if( check < 0 )
		{
			for( int i = 0; i > check; i-- )
			{
				vfxLast.Add( Time.realtimeSinceStartup );
			}
		}
		else if( check > 0 )
		{
			for( int i = 0; i < check && mModels.Count > 0; i++ )
			{
				vfxLast.RemoveAt(0);
			}
		}
		
		for( int i = 0; i < vfxLast.Count; i++ )
		{
			// This slot is not due yet: its last time plus vfxInterval is still ahead.
			if( (float)vfxLast[i] + vfxInterval >= Time.realtimeSinceStartup )
				continue;
			// The timer restarts even when the draw below skips the effect.
			vfxLast[i] = Time.realtimeSinceStartup;
			
			// Skips when the first draw is at least the second, so an effect fires just under half
			// the time.
			if( Random.Range( 0, 100 ) >= Random.Range(0, 100 ) )
				continue ;
			
			if( mModels.Count > 0 ){
				int r = Random.Range( 0, mModels.Count );
				randomVFX( (GameObject) mModels[r] );
			}
		}
	}
	
	void newModel(){
		// Spawns at a random point in the region, facing a random blend between +Z and -Z.
		GameObject clone = Instantiate(mModelTest.gameObject , 
		                      new Vector3( Random.Range(mModelSpawnRegion.x, mModelSpawnRegion.y), 0, 
		            				  		Random.Range(mModelSpawnRegion.z, mModelSpawnRegion.w) ), 
		                			Quaternion.Slerp( Quaternion.identity, Quaternion.LookRotation(new Vector3(0, 0, -1), Vector3.up),
								             Random.Range(0.0f, 1.0f) ) )as GameObject;
	    if( clone != null ){
			// The clone is then moved to a second random point in the region and set to identity
			// rotation, which replaces the spawn pose.
			clone.transform.position = new Vector3(Random.Range(mModelSpawnRegion.x, mModelSpawnRegion.y), 0,
				                     			   Random.Range(mModelSpawnRegion.z, mModelSpawnRegion.w));
			clone.transform.rotation = Quaternion.identity;
			if( mAG ){
				// Registers each non-empty clip under its own name, so the Play calls by name in
				// CheckAnim and randomAnimation can find it.
				foreach( AnimationClip ac in mAG.clips ){
					if( ac != null )
						clone.animation.AddClip(ac, ac.name);
				}
			}
			mModels.Add( clone );
		}
	}
	
	void CheckAnim()
	{
		// Runs at most once per animInterval seconds, not every frame.
		if( animLast + animInterval < Time.realtimeSinceStartup ){
			animLast = Time.realtimeSinceStartup;
			
			//random animate 
			foreach( GameObject go in mModels ){
				// Uses the same two-draw coin as CheckVFX: about half the models try a random
				// clip, and the rest fall back to the idle clip only if they have stopped playing.
				if( Random.Range( 0, 100 ) >= Random.Range(0,100) ){
					randomAnimation( go);
				}else if( go.animation && !go.animation.isPlaying && mAG )
				{
					go.animation.Play(mAG.GetClipName(AnimationGroup.ClipType.Clip_Idle1));
				}
			}
		}
		
	}
	
	
	
	void randomAnimation( GameObject go){
		// Starts a new clip only once isFinished reports the current one done; the new clip then
		// plays a single time.
		if( go && go.animation && isFinished(go.animation)){
			// Random.Range with ints excludes the upper bound, so this picks one of clip slots 0
			// to 8.
			go.animation.Play( mAG.clips[Random.Range(0,9)].name );	
			go.animation.wrapMode = WrapMode.Once;
		}
	}
	
	void randomVFX( GameObject go ){
		if( mVFX ){
			int r = Random.Range(0,mVFX.skillVFX.Length);
			// Attaches each impact effect of a randomly chosen skill 2 units above the model,
			// stopping at the first empty prefab; each effect is destroyed after 10 seconds.
			foreach( VFXManager.sVFX impact in mVFX.skillVFX[r].impactVFX ){
				if( impact.vfxPrefab == null )
					break;
				Transform newVFX = Instantiate(impact.vfxPrefab) as Transform;
				newVFX.parent = go.transform;
				newVFX.localPosition = Vector3.up * 2;
				newVFX.localRotation = Quaternion.identity;
				Destroy( newVFX.gameObject, 10 );
			}
		}
	}
	
	/// <summary>
	/// Returns true when nothing is playing; otherwise it returns true only if the component's wrap
	/// mode is not Once and some state has run past its length.
	/// </summary>
	bool isFinished(Animation anim){
		if( !anim.isPlaying ) return true;
		bool ret = false;
		foreach( AnimationState state in anim ){
			if( anim.wrapMode != WrapMode.Once ){
				if( state.time > state.length ) ret = true;
			}
		}
		return ret;
	}
	
	void OnGUI(){
		string info = string.Empty;
		if( mLoad != null )
		{
			// The load panel is shown only when FakeMemoryLoad exists; the Randomize line shows
			// mThreshold.
			info = string.Format("Models: {0}\nVFX:\n    Max: {1}\n    Interval: {2}\n\nScript Load:\n    Stack: {3}\n    Pile: {4}\n    Max:  {5}\n    Cycle:  {6}\n    Randomize:  {7}", mModelCount, 
				                 vfxCountMax, vfxInterval, mLoad.mLoadCountStack, 
				                mLoad.mLoadCountPile, mLoad.mLoadCountMax, 
								mLoad.mLoadOperationCycle, mLoad.mThreshold );
		}
		else{
			info = string.Format( "Models: {0}\nVFX:\n    Max: {1}\n    Interval: {2}\n", mModelCount, vfxCountMax, vfxInterval );
		}
		
		var col = GUI.color;
		// Tints only the label; the saved color is restored afterwards so the buttons keep theirs.
		GUI.color = colors[colorOpt];
		GUI.Label(new Rect(0,50,200,200), info);
		GUI.color = col;
		if( !configOn ){
			// The config button turns edit mode on; in edit mode the same spot shows done, which
			// turns it off.
			configOn = GUI.Button( new Rect( Screen.width - ButtonWidth, 0, 80, RowHeight ), "config" );
		}else{
			configOn = !GUI.Button( new Rect( Screen.width-ButtonWidth, 0, 80, RowHeight ), "done");
			if( GUI.Button( new Rect( Screen.width - 2*ButtonWidth- ButtonOffset, 0, 80, RowHeight ), "text color" ))
			{
				// Wraps back to the first color after the last one.
				if( ++colorOpt > colors.Length-1 )
					colorOpt = 0;	
			}
			var opts = new bool[14];
			// RepeatButton keeps returning true while it is held, so a held button keeps stepping
			// its value.
			opts[0] = GUI.RepeatButton(new Rect( Screen.width - 3*ButtonWidth-RowHeight, Screen.height - RowHeight, 80, RowHeight ), "Model--");
			opts[1] = GUI.RepeatButton(new Rect( Screen.width - 2*ButtonWidth-ButtonOffset, Screen.height - RowHeight, 80, RowHeight ), "Model++");
			opts[2] = GUI.RepeatButton(new Rect( Screen.width - 4*ButtonWidth-40, Screen.height - RowOffset - 2*RowHeight, 80, RowHeight ), "vfxMax--");
			opts[3] = GUI.RepeatButton(new Rect( Screen.width - 3*ButtonWidth-30, Screen.height - RowOffset - 2*RowHeight, 80, RowHeight ), "vfxMax++");
			opts[4] = GUI.RepeatButton(new Rect( Screen.width - 2*ButtonWidth-RowHeight, Screen.height - RowOffset - 2*RowHeight, 80, RowHeight ), "vfxInt--");
			opts[5] = GUI.RepeatButton(new Rect( Screen.width - ButtonWidth-ButtonOffset, Screen.height - RowOffset - 2*RowHeight, 80, RowHeight ), "vfxInt++");
			
			// Each value moves by one per step and is clamped: models to 0 to 300, effect slots to
			// 0 to 300, and the interval to 0 to 30 seconds.
			mModelCount = mModelCount.checkValue( opts[0], opts[1], 0, 300 );
			vfxCountMax = vfxCountMax.checkValue( opts[2], opts[3], 0, 300 );
			vfxInterval = vfxInterval.checkValue( opts[4], opts[5], 0.0f, 30f );
			
			if( mLoad != null )
			{
				opts[6] = GUI.RepeatButton(new Rect( Screen.width - 4*ButtonWidth-40, Screen.height - 3*RowHeight-30, 80, RowHeight ), "Cycle--");
				opts[7] = GUI.RepeatButton(new Rect( Screen.width - 3*ButtonWidth-30, Screen.height - 3*RowHeight-30, 80, RowHeight ), "Cycle++");
				opts[8] = GUI.RepeatButton(new Rect( Screen.width - 2*ButtonWidth-RowHeight, Screen.height - 3*RowHeight-30, 80, RowHeight ), "Rand--");
				opts[9] = GUI.RepeatButton(new Rect( Screen.width - ButtonWidth-ButtonOffset, Screen.height - 3*RowHeight-30, 80, RowHeight ), "Rand++");
				opts[10] = GUI.RepeatButton(new Rect( Screen.width - 4*ButtonWidth-40, Screen.height - ButtonWidth-45, 80, RowHeight ), "Stack--");
				opts[11] = GUI.RepeatButton(new Rect( Screen.width - 3*ButtonWidth-30, Screen.height - ButtonWidth-45, 80, RowHeight ), "Stack++");
				opts[12] = GUI.RepeatButton(new Rect( Screen.width - 2*ButtonWidth-RowHeight, Screen.height - ButtonWidth-45, 80, RowHeight ), "Pile--");
				opts[13] = GUI.RepeatButton(new Rect( Screen.width - ButtonWidth-ButtonOffset, Screen.height - ButtonWidth-45, 80, RowHeight ), "Pile++");
			
				// Load limits are 0 to 100 cycles, threshold 0 to 10 to match FakeMemoryLoad's 0
				// to 9 draw, stack 0 to 30 and pile 0 to 100.
				mLoad.mLoadOperationCycle = mLoad.mLoadOperationCycle.checkValue( opts[6], opts[7], 0, 100 );
				mLoad.mThreshold = mLoad.mThreshold.checkValue( opts[8], opts[9], 0, 10 );
				mLoad.mLoadCountStack = mLoad.mLoadCountStack.checkValue( opts[10], opts[11], 0, 30 );
				mLoad.mLoadCountPile = mLoad.mLoadCountPile.checkValue( opts[12], opts[13], 0, 100 );
			}
		}
			
	}
}

/// <summary>
/// Step helpers for the GUI: exactly one of the two flags moves the value by one, clamped to the
/// range, while both or neither leave it unchanged.
/// </summary>
public static class DataExtentions
{
	/// <summary>
	/// For example, 300 with incress set becomes 301 and is clamped back to 300.
	/// </summary>
	public static int checkValue( this int v, bool decress, bool incress, int vMin, int vMax )
	{
		if( decress ^ incress )
		{
			if( decress ){
				if( (v-=1) < vMin ) 
					v = vMin;
			}else
			{
				if( (v+=1) > vMax )
					v = vMax;
			}
		}
		return v;
	}
	/// <summary>
	/// The float version also steps by a whole 1, so vfxInterval moves in one-second steps.
	/// </summary>
	public static float checkValue( this float v, bool decress, bool incress, float vMin, float vMax )
	{
		if( decress ^ incress )
		{
			if( decress ){
				if( (v-=1f) < vMin ) 
					v = vMin;
			}else
			{
				if( (v+=1f) > vMax )
					v = vMax;
			}
		}
		return v;
	}
}
