using UnityEngine;

public class GPG : MonoBehaviour 
{
	string leaderboardID = "YOUR_LEADERBOARD_ID";
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void PostScore(int score)
	{	
		//Post the score dynamically depending on the score being put into here
		//if the user is authenticated post the score or else do not
		if (Social.localUser.authenticated)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ReportScore(score, leaderboardID, (bool success) =>
			{
			});
		}
	}
	
	public void IncrementAchievements(int wolves, int wood, int iron, float time, int score)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_WOLVES", wolves, (bool success) => 
		{
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_WOOD", wood, (bool success) => 
		{
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_IRON", iron, (bool success) => 
		{
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_TIME", Mathf.RoundToInt(time/5), (bool success) => 
		{
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_GAMES", 1, (bool success) => 
		{
		});
		if(score <= 460)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LOW_SCORE", 100.0, (bool success) => 
			{
			});
		}
	}
}
