using UnityEngine;
using UnityEngine.UI;

public class leaderboardScript : MonoBehaviour
{
    private bool IsConnected;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Reports the current score every frame while the player is signed in.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Score.scoreValue, GPGSIds.leaderboard_high_score, success => { });
        }
    }
    private void OnMouseDown()
    {
        // The first tap only signs in; the leaderboard opens on a later tap.
        if (!Social.localUser.authenticated)
            Social.localUser.Authenticate(success => { IsConnected = success; });
        else
            Social.ShowLeaderboardUI();
    }

}
