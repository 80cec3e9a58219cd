/*
 * Restarts play on tap: raises playing, spawns a Circle at the origin, clears game-over objects
 * and zeroes the score.
 */
using UnityEngine;

public class Retry : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    private void OnMouseDown()
    {
        Destroy(gameObject);
        ClickToStart.playing = true;
        Instantiate(Resources.Load("Circle"), new Vector2(0f, 0f), Quaternion.identity);
        Destroy(GameObject.FindWithTag("GameOver"));

        GameObject[] UI = GameObject.FindGameObjectsWithTag("GameOver");
        foreach (GameObject x in UI) { Destroy(x); }
        // Zeroed last; SpawnSquares reads it each frame for pacing.
        Score.scoreValue = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
