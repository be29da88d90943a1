/*
 * Routes dashboard, leaderboard, achievement, score and game-feed requests either to one shared
 * OpenFeintFacade instance (Android) or to the static OpenFeint class (iOS), using platform flags
 * that Init sets. Init has to run first: until it does, every other public method returns at once,
 * and GetUserHighScore returns -999. All calls also stop early in the editor, so nothing reaches
 * either backend there. The static fields hold all the state, including the single facade and a
 * feed-visibility flag shared by both SwitchGameFeed overloads.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexOpenFeintManager {
	
	// Singleton Object
	private static BelvevexOpenFeintManager m_instance;
	
	/// <summary>
	/// Set only by Init and never cleared; every public call checks it first.
	/// </summary>
	protected static bool m_bInitialized = false;
	protected static bool m_bLoggedIn = false;
	
	// OpenFeintFacade object
	private static OpenFeintFacade openFeint;
	
	/// <summary>
	/// Set from Application.platform in Init and never reset, so at most one of the two flags is
	/// true for a given runtime.
	/// </summary>
	protected static bool m_bAndroid = false;
	protected static bool m_bIOS = false;
	
	/// <summary>
	/// Only the Android paths and the iOS branch of the bool overload update this; the
	/// parameterless iOS toggle leaves it as it was.
	/// </summary>
	private static bool m_bFeedVisible = false;

	// Application Specific
	private static string appName = "OVERTURN";
	private static string key = "YOUR_OPENFEINT_PRODUCT_KEY";
	private static string secret = "YOUR_OPENFEINT_PRODUCT_SECRET";
	private static string id = "YOUR_OPENFEINT_APP_ID";
	private static int orientation = 6;
	
	
	/// <summary>
	/// Only the first instance stores itself and creates the facade, so later instances share that
	/// facade.
	/// </summary>
	public BelvevexOpenFeintManager(){
		if( m_instance == null ){
			m_instance = this;
			openFeint = new OpenFeintFacade();
		}
	}
	
	public static void Init()
	{
		Debug.Log( "---- INIT OpenFeint ----" );
		
		// Creates the facade that the Android calls below depend on.
		if( m_instance == null ){ new BelvevexOpenFeintManager(); }
		
		if( Application.platform == RuntimePlatform.Android )	{ m_bAndroid = true; }		
		if( Application.platform == RuntimePlatform.IPhonePlayer ) { m_bIOS = true; }
		
		// Set before the editor check, so in the editor later calls pass the init gate and then
		// stop at their own editor check.
		m_bInitialized = true;
		
		if( !Application.isEditor )
		{
			// Facade setup and feed creation are skipped if a user is already logged in, which
			// keeps repeated Init calls from starting them twice.
			if( m_bAndroid && !openFeint.isUserLoggedIn() )
			{
				Debug.Log( "OpenFeint Init : Initializing Facade" );
				openFeint.Init( appName, key, secret, id, orientation );
				openFeint.CreateGameFeed();
			}

			// IsLoggedIn works here because m_bInitialized is already true; on iOS it reads
			// OpenFeint.isOnline.
			if( m_bIOS && !IsLoggedIn() )
				OpenFeint.Init();
		}
	}
	
	public static bool IsLoggedIn(){ 
		if( !m_bInitialized )
			return false;		
				
		if( Application.isEditor )
			return false;
		
		if( m_bAndroid )
			return openFeint.isUserLoggedIn();
		
		if( m_bIOS )
			return OpenFeint.isOnline;
		
		return false;
	}
	
	public static void ViewDashboard(){ 
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
			openFeint.OpenDashboard();
		if( m_bIOS )
			OpenFeint.LaunchDashboard();
	}
	
	public static void ViewLeaderBoards(){ 
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
			openFeint.LaunchLeaderboards();
		if( m_bIOS )
			OpenFeint.LaunchDashboard( OpenFeint.eDashboardPage.Leaderboards );		
	}
	
	public static void ViewLeaderBoard( string leaderboard ){ 
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
			openFeint.LaunchDashboardWithLeaderboardID( leaderboard );
		if( m_bIOS )
			OpenFeint.LaunchDashboardWithLeaderboardID( leaderboard );
	}
	
	public static void VeiwAchivements(){ 
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
			openFeint.LaunchAchievements();
		if( m_bIOS )
			OpenFeint.LaunchDashboard( OpenFeint.eDashboardPage.Achievements );
	}
	
	public static void SwitchGameFeed(){
		
		if( !m_bInitialized )
			return;
		Debug.Log( "SwitchGameFeed" );
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
		{
			// Flips the stored flag and shows or hides the feed to match, e.g. false becomes true,
			// so ShowGameFeed runs.
			m_bFeedVisible = !m_bFeedVisible;
			if( m_bFeedVisible )
				openFeint.ShowGameFeed();
			else
				openFeint.HideGameFeed();
		}
		
		// The iOS toggle is left entirely to OpenFeint.
		if( m_bIOS )
			OpenFeint.SwitchGameFeed();
	}
	
	public static void SwitchGameFeed( bool val ){
		
		if( !m_bInitialized )
			return;
		
		Debug.Log( "SwitchGameFeed" );
		
		if( Application.isEditor )
			return;
		
		if( m_bAndroid )
		{
			m_bFeedVisible = val;
			if( m_bFeedVisible )
				openFeint.ShowGameFeed();
			else
				openFeint.HideGameFeed();
		}
		
		if( m_bIOS )
		{
			m_bFeedVisible = val;
			if( m_bFeedVisible )
				OpenFeint.ShowGameFeed();
			else
				OpenFeint.HideGameFeed();
		}
	}

	/// <summary>
	/// Only Android returns a real score; -999 comes back when not initialized, in the editor, on
	/// iOS, or on any other platform.
	/// </summary>
	public static long GetUserHighScore( string leaderboard ){ 
		
		if( !m_bInitialized )
			return -999;
		
		if( Application.isEditor )
			return -999;
		
		if( m_bAndroid )
			return openFeint.GetUserHighScore( leaderboard );
		
		if( m_bIOS )			
			return -999;
				
		return -999;
	}
	
	public static void SubmitScore( int score, string leaderboard ){
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		// On Android the score is sent only for a logged-in user; the iOS branch does not check.
		if( m_bAndroid && openFeint.isUserLoggedIn() )
			openFeint.SubmitHighScore( score, string.Empty, leaderboard, true );
		
		if( m_bIOS )
			OpenFeint.SubmitHighScore( score, leaderboard );
	}
	
	public static void UnlockAchievement( int achievementID ){
		
		if( !m_bInitialized )
			return;
		
		if( Application.isEditor )
			return;
		
		// The same login check as SubmitScore applies to Android unlocks.
		if( m_bAndroid && openFeint.isUserLoggedIn() )
			openFeint.UnlockAchievement( achievementID );
		
		if( m_bIOS )
			OpenFeint.UnlockAchievement( achievementID );		
	}
	
	
	/// <summary>
	/// Null until the first instance exists, which Init creates on demand.
	/// </summary>
	public static OpenFeintFacade GetFacade() { return openFeint; }
	public virtual void Main(){}
}
