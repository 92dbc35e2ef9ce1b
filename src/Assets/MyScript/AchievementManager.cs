/*
 * Tracks per-achievement progress from game data and server messages, and mirrors it to the active
 * social platform. Init installs GPGSocial as Social.Active, may start authentication, and builds
 * one AchievementInfo per entry in DataManager's achievement table. The server callbacks update
 * those entries. Each update reports progress only while the local user is authenticated, and a
 * successful authentication re-reports every entry if the player is logged in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using System.Collections.Generic;


public class AchievementManager 
{
	private const string kUserAuthed = "kUserAuthedGC";
	private static bool mAuthDone = false;
	private static bool mAuthing = false;

	public class AchievementInfo
	{
		public int ID { get; private set; }
		/// <summary>
		/// Percentage from 0 to 100, e.g. CurrentCount 3 of MaxCount 4 gives 75; counts above
		/// MaxCount clamp to 100, and Complete forces 100.
		/// </summary>
		public float Progress
		{
			get
			{
				if( Complete )
					return 100;
				else
					return Mathf.Clamp01( (float)CurrentCount/ MaxCount )*100;
			}
		}
		public string PlatformID { get{ return androidID;} }
		public long CompleteTime { get; private set; }
		public bool Complete { get; private set; }
		public bool RewardGet{ get; private set; }
		public long CriteriaID{ get; private set; }
		public int CurrentCount{ get ; set; }

		private int MaxCount;
		/// <summary>
		/// Counts report callbacks since the last DoReport, which resets it to 0.
		/// </summary>
		private int reportRetryed;
		private string androidID;
		public AchievementInfo( int id )
		{
			ID = id;
			Complete = false;
			RewardGet = false;
			CompleteTime = 0;
			CurrentCount = 0;
			MaxCount = DataManager.Instance.AchivementData[ID].CriteriaValue;
			androidID = DataManager.Instance.AchivementData[ID].AndroidID;
		}

		public void SetComplete( SCompletedAchievementInfo info )
		{
			Complete = true;
			CompleteTime = info.completedtime;
			RewardGet = info.rewardflag;
			DoReport();
		}

		/// <summary>
		/// Marks completion locally with no server time and the reward already taken.
		/// </summary>
		public void DoComplete()
		{
			Complete = true;
			CompleteTime = 0;
			RewardGet = true;
			DoReport();
		}

		public void SetProgress( CriteriaProgress info )
		{
			// Only the matching criteria entry updates the count, which lets OnProgress pass each
			// message to every achievement.
			if( info.ID == DataManager.Instance.AchivementData[ID].CriteriaEntry )
			{
				CurrentCount = info.counter;
				DoReport();
			}
		}

		public void DoReport()
		{
			// Entries whose data has AppleCenter false are never reported; an ID with no data row
			// falls through to reporting.
			if( DataManager.Instance.AchivementData.ContainsKey( ID ) && !DataManager.Instance.AchivementData[ID].AppleCenter )
				return;
			// When not authenticated the report is skipped, and OnAuthUser reports again after a
			// successful sign-in.
			if( Social.localUser.authenticated )
			{
				reportRetryed = 0;
				Social.ReportProgress( PlatformID, Progress, OnReport );
			}
		}

		public void OnReport( bool reported )
		{
			// The counter reaches 1 and then 2 on the first two callbacks, so a failed report is
			// resent at most twice.
			if(( ++reportRetryed ) < 3 )
			{
				if( !reported )
					Social.ReportProgress( PlatformID, Progress, OnReport );
			}
		}
	}

	public static Dictionary<int, AchievementInfo> achievements { get; private set; }

	public static void Init()
	{
		// Runs once until Reset clears inited.
		if( inited )
			return ;
		Social.Active = new GPGSocial();
		mAuthDone = false;
		mAuthing = false;
		tryAuth();
		if( achievements != null )
		{
			achievements.Clear();
			achievements = null;
		}
		achievements = new Dictionary<int, AchievementInfo>();
		foreach(KeyValuePair<int, AchievementData> pair in DataManager.Instance.AchivementData) {
			if( achievements.ContainsKey(pair.Key) )
				continue ;
			AchievementInfo info = new AchievementInfo(pair.Key);
			achievements.Add(pair.Key, info);
		}
		inited = true;
	}

	public static void Reset()
	{
		if( achievements != null )
		{
			achievements.Clear();
			achievements = null;
		}
		inited = false;
		Init();
	}

	public static void Auth()
	{
		// mAuthing blocks overlapping Authenticate calls until OnAuthUser clears it.
		if( mAuthing )
			return ;
		if( !Social.localUser.authenticated )
		{
			mAuthDone = false;
			mAuthing = true;
			Social.localUser.Authenticate(OnAuthUser);
			LogManager.Log_Info("social do auth...");
		}else
		{
			mAuthDone = true;
			mAuthing = false;
		}
	}

	public static void ShowAchievements()
	{
		if( !Social.localUser.authenticated )
		{
			Auth();
		}else{
			Social.ShowAchievementsUI();
		}
	}

	public static void OnInitCompleted( mapCompletedAchievement completedAchivements )
	{
		foreach(KeyValuePair<int, SCompletedAchievementInfo> pair in completedAchivements) {
			if( achievements.ContainsKey(pair.Key) )
			{
				achievements[pair.Key].SetComplete( pair.Value );
			}
		}
	}

	public static void OnInitCriteriaProgress( mapCriteriaProgress criteriaProgress )
	{
		foreach(KeyValuePair<int, CriteriaProgress> pair in criteriaProgress) {
			OnProgress(pair.Value);
		}
	}

	public static void OnComplete( int aID )
	{
		// aID must be a key of the table built by Init.
		achievements[aID].DoComplete();
	}

	public static void OnProgress( CriteriaProgress criteriaProgress )
	{
		foreach(KeyValuePair<int, AchievementInfo> pair in achievements) {
			 pair.Value.SetProgress( criteriaProgress );
		}
	}

	public static void OnAuthUser( bool ack )
	{
		LogManager.Log_Info( "on auth user : "+ack);
		if( ack )
		{
			Social.LoadAchievements(null);
			PlayerPrefs.SetInt(kUserAuthed, 1);
			PlayerPrefs.Save();
			if( achievements != null )
			{
				if( PlayerInfomation.Instance.IsLoggedIn )
				{
					foreach( KeyValuePair<int, AchievementInfo> info in achievements )
					{
						info.Value.DoReport();
					}
				}
			}
		}else
		{
			PlayerPrefs.SetInt(kUserAuthed, 0);
			PlayerPrefs.Save();
		}
		mAuthDone = true;
		mAuthing = false;
	}
	private static bool inited = false;
	private static void tryAuth()
	{
		// Authenticates on first run with no stored flag, or when the last attempt succeeded; a
		// failure stores 0, which stops the automatic attempt until Auth is called directly.
		if( !PlayerPrefs.HasKey(kUserAuthed) || PlayerPrefs.GetInt(kUserAuthed) == 1 )
		{
			Auth();
		}
	}
}
