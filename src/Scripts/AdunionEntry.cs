/*
 * Provides a test screen for an ad plugin reached through AdunionIns.Instance. Awake initializes
 * the plugin, OnGUI draws one full-width button per full-screen placement plus a banner button,
 * and Update destroys the ads and quits on Escape or Home. AdUnionBannerPos supplies the nine
 * integer position codes, 0 to 8, that are passed to ShowBannerAdCs.
 */
using UnityEngine;

public class AdUnionBannerPos  // Ad Panel pos flag
{
	public const int POS_LEFT_TOP = 0;
	public const int POS_MID_TOP = 1;
	public const int POS_RIGHT_TOP = 2;
	public const int POS_LEFT_MID = 3;
	public const int POS_MID_MID = 4;
	public const int POS_MID_RIGHT = 5;
	public const int POS_LEFT_BOTTOM = 6;
	public const int POS_MID_BOTTOM = 7;  // default is bottom
	public const int POS_RIGHT_BOTTOM = 8;
}

/* Adunion entry, here is demo UI entry
 */
public class AdunionEntry : MonoBehaviour 
{
	private long mPreTime;
	private long mCurTime;
	private long mFps;
	
	private void Awake()
	{
		// Runs in Awake so the plugin is ready before the first OnGUI pass calls into it.
		AdunionIns.Instance.InitAdunionInsCs();
	}

	void Start()
	{
	}

	void OnGUI()
	{
		// GUILayout stacks these 80-pixel buttons top to bottom; Button returns true only on the
		// event pass where it is clicked.
		if(GUILayout.Button("Show game start ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			// The string names the placement the plugin should show.
			AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
		}
		
		if(GUILayout.Button("Show game pause ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
		}

		if(GUILayout.Button("Show game exit ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
		}
		
		if(GUILayout.Button("Show game gift", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
		}	

		if(GUILayout.Button("Show default", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
		}

		if(GUILayout.Button("Show banner ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
		{
			// Asks for the bottom-left position, code 6, rather than the bottom-middle code marked
			// as the default.
			AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_LEFT_BOTTOM);
		}
		
		GUILayout.Label("Aldenia adunion for unity.");
	}
	
	void Update()
	{
		// Quit game while [esc] or [quit] pressed.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{
			// Ads are torn down before Quit; Application.Quit has no effect in the editor.
			AdunionIns.Instance.DestroyAdsCs();
		
			Application.Quit();
		}
	}
}
