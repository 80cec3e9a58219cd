/*
 * Starts a round on tap: raises the shared playing flag, clears game-over UI and spawns one
 * obstacle off centre.
 */
using UnityEngine;

public class ClickToStart : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    public static bool playing = false;
    private void OnMouseDown()
    {
        Destroy(gameObject);
        playing = true;
        float rotation = Random.Range(0, 360);
        float startX = Random.Range(6, 35);
        if (startX > 20)
        {
            // Folds the upper range to the left: 21 becomes -6 and 34 becomes -19, so x lands in
            // 6..20 or -19..-6.
            startX = 15 - startX;
        }
        float startY = Random.Range(10, 30);
        if (startY > 20)
        {
            startY = 11 - startY;
        }
        GameObject[] UI = GameObject.FindGameObjectsWithTag("GameOver");

        foreach (GameObject x in UI) { Destroy(x); }

        Instantiate(Resources.Load("ObstacleFab"), new Vector2(startX, startY), Quaternion.Euler(0f, 0f, rotation));
    }
    // Update is called once per frame
    void Update()
    {

    }

}
