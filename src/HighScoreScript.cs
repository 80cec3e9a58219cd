using UnityEngine;
using UnityEngine.UI;

public class HighScoreScript : MonoBehaviour
{
    Text HighScore;
    // Start is called before the first frame update
    void Start()
    {
        HighScore = GetComponent<Text>();
        PlayerPrefs.GetInt("HS", 0);
    }

    // Update is called once per frame
    void Update()
    {
        // A missing key reads as 0, so the first scoring round is always saved.
        if (PlayerPrefs.GetInt("HS") < Score.scoreValue)
        {
            PlayerPrefs.SetInt("HS", Score.scoreValue);
        }

        HighScore.text = "Highscore: " + PlayerPrefs.GetInt("HS");
    }
}
