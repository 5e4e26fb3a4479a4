/*
 * Signs in the local Game Center player on Start and offers static calls to report a score and
 * open the leaderboard UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class GameCenter : MonoBehaviour {
	

    static GameCenterPlatform gcp = null;

    void Start()
    {
        gcp = new GameCenterPlatform();

        if (false == gcp.localUser.authenticated)
        {
            gcp.localUser.Authenticate(
                (bool success) =>
                {
                });
        }
    }

    void Update()
    {

    }


    static System.Action<bool> ck;
    public static void ReportScore(long score, string leaderboardId)
    {
        // The score is silently dropped when the player is not signed in.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardId, null);
        }
    }

    public static void showgamecenter()
    {
        // Does nothing until Start has created the platform.
        if (gcp != null)
        {
            gcp.ShowLeaderboardUI();
        }
    }
}
