/*
 * Activates the Google Play Games platform and tries to sign in at start. It then toggles the
 * achievements and leaderboards buttons on request and opens the platform's own screens for them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPGSignIn : MonoBehaviour
{
	public Text debug;
	public GameObject achievementsButton, leaderboardsButton;
	private string leaderboardID = "YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Whether the two button images are currently shown. It only flips while the user is signed
	/// in.
	/// </summary>
	bool expanded;
	// Use this for initialization
	void Start()
	{
		expanded = false;
		GooglePlayGames.PlayGamesPlatform.Activate();
		if(!Social.localUser.authenticated)
		{
			SignIn();
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	bool SignIn()
	{
		bool toReturn = false;
		Social.localUser.Authenticate((bool success) =>
		   {
			if(success)
			{
				toReturn = true;
			}
			else
			{
				toReturn = false;
			}
		});
		return toReturn;
	}

	public void Expand()
	{
		if(Social.localUser.authenticated)
		{
			// Both images take the inverse of the current state before it flips, so each call
			// alternates between showing and hiding them.
			achievementsButton.GetComponent<Image>().enabled = !expanded;
			leaderboardsButton.GetComponent<Image>().enabled = !expanded;
			expanded = !expanded;
		}
		else
		{
			// Sign-in answers later: expand once it has succeeded
			Social.localUser.Authenticate((bool success) => { if(success) Expand(); });
		}
	}

	public void ShowLeaderBoard()
	{
		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID);
	}

	public void ShowAchievements()
	{
		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowAchievementsUI();
	}
}
