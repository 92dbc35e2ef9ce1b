/*
 * Keeps lists of 1024*1024-char buffers to put memory pressure on the app. A C# char is two bytes,
 * so each buffer takes 2 MB. Start fills both lists up to their starting counts. Each frame,
 * Update then runs mLoadOperationCycle random add-or-remove steps on each list, never growing one
 * past mLoadCountMax.
 */
using UnityEngine;
using System.Collections;

public class FakeMemoryLoad : MonoBehaviour {
	
	private class MemoryLoadPile1MB
	{
		public char[] data = new char[1024 * 1024];
	}
	private struct MemoryLoadStack1MB
	{
		public char[] data;
		public MemoryLoadStack1MB( bool dummy )
		{
			data = new char[1024 * 1024];
		}
	}
	
	public int mLoadOperationCycle = 0;
	public int mLoadCountStack = 5;
	public int mLoadCountPile = 5;
	public int mLoadCountMax  = 200;
	public int mThreshold = 5;


	public ArrayList mDataPile = new ArrayList();
	public ArrayList mDataStack = new ArrayList();
	// Use this for initialization
	void Start () {
		for ( int i = 0; i < mLoadCountStack && i < mLoadCountMax; ++i )
		{
			mDataStack.Add( new MemoryLoadStack1MB( true ) );
		}
		for ( int i = 0; i < mLoadCountPile && i < mLoadCountMax; ++i )
		{
			mDataPile.Add( new MemoryLoadPile1MB() );
		}
	}
	
	// Update is called once per frame
	void Update () {
		// With zero cycles, the default, both lists stay as they are every frame.
		for ( int i = 0; i < mLoadOperationCycle; ++i )
		{
			// mThreshold out of 10 is the chance of adding: with 5, Random.Range(0, 10) gives 0 to
			// 9, so about half the steps add. Below the minimum count a step always adds;
			// otherwise the oldest buffer is dropped.
			if ( Random.Range( 0, 10 ) < mThreshold || mDataPile.Count < mLoadCountPile)
			{
				if ( mDataPile.Count < mLoadCountMax )
					mDataPile.Add( new MemoryLoadPile1MB() );
			}
			else
			{
				if( mDataPile.Count > 0 )
					mDataPile.RemoveAt( 0 );
			}
			if ( Random.Range( 0, 10 ) < mThreshold ||mDataStack.Count < mLoadCountStack )
			{
				if ( mDataStack.Count < mLoadCountMax )
					mDataStack.Add( new MemoryLoadStack1MB( true ) );
			}
			else 
			{
				if( mDataStack.Count > 0 )
					mDataStack.RemoveAt( 0 );
			}
		}
	}
}
