using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every script and reset only by homeScript and Retry.
    /// </summary>
    public static int scoreValue;
    Text score;
    public static bool IsConnected = false;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
        // Play Games must be activated before Social calls route to it.
        GooglePlayGames.PlayGamesPlatform.Activate();
        if (!Social.localUser.authenticated)
                Social.localUser.Authenticate(success => { IsConnected = success; });
            else
                IsConnected = true;
    }

    // Update is called once per frame
    void Update()
    {
        score.text = scoreValue.ToString();
    }
}
