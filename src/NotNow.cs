/*
 * Dismisses the rating prompt on tap: removes itself and every object tagged rate, then builds the
 * same game-over screen that Obstacle shows when no prompt is drawn.
 */
using UnityEngine;

public class NotNow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseDown()
    {
        Destroy(gameObject);
        GameObject[] UI = GameObject.FindGameObjectsWithTag("rate");
        foreach (GameObject x in UI) { Destroy(x); }

        // Positions match Obstacle's game-over layout; the score and highscore labels share one
        // spot at y -8.
        Instantiate(Resources.Load("GameOverFab"), new Vector2(0f, 0f), Quaternion.identity);
        Instantiate(Resources.Load("homeFab"), new Vector2(3.3f, -6.5f), Quaternion.identity);
        Instantiate(Resources.Load("trophyFab"), new Vector2(-3.3f, -6.5f), Quaternion.identity);
        Instantiate(Resources.Load("RetryFab"), new Vector2(0f, -6.5f), Quaternion.identity);
        Instantiate(Resources.Load("EndScoreFab"), new Vector2(0f, -8f), Quaternion.identity);
        Instantiate(Resources.Load("HighScoreFab"), new Vector2(0f, -8f), Quaternion.identity);
    }
}
