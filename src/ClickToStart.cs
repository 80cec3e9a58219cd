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
        // Int arguments make the maximum exclusive: 6..34 becomes 6..20 or -6..-19 (25 → -10).
        float random = Random.Range(1, 10);
        float random5 = Random.Range(0, 360);
        float speed1 = Random.Range(6, 35);
        if (speed1 > 20)
        {
            speed1 = 15 - speed1;
        }
        // 10..29 becomes 10..20 or -10..-18 (25 → -14), giving the first square an offset start.
        float speed2 = Random.Range(10, 30);
        if (speed2 > 20)
        {
            speed2 = 11 - speed2;
        }
        GameObject[] UI = GameObject.FindGameObjectsWithTag("GameOver");

        foreach (GameObject x in UI) { Destroy(x); }

        Instantiate(Resources.Load("ObstacleFab"), new Vector2(speed1, speed2), Quaternion.Euler(0f, 0f, random5));
    }
    // Update is called once per frame
    void Update()
    {

    }

}
