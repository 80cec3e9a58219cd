/*
 * Returns to the start screen on tap: stops play, respawns a Circle, StartFab and pPol, clears
 * game-over UI, zeroes the score and removes itself.
 */
using UnityEngine;

public class homeScript : MonoBehaviour
{

    void Start()
    {

    }

    private void OnMouseDown()
    {

        // Clearing playing halts spawning, aiming and obstacle movement.
        ClickToStart.playing = false;
        Instantiate(Resources.Load("Circle"), new Vector2(0f, 0f), Quaternion.identity);
        Instantiate(Resources.Load("StartFab"), new Vector2(0f, 1.19f), Quaternion.identity);
        GameObject[] UI = GameObject.FindGameObjectsWithTag("GameOver");
        Destroy(GameObject.FindWithTag("GameOver"));
        foreach (GameObject x in UI) { Destroy(x); }
        Instantiate(Resources.Load("pPol"), new Vector2(0f, -8.57f), Quaternion.identity);
        Score.scoreValue = 0;
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
