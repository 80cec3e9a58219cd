using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public Vector2 aPosition1 = new Vector2(0f, 0f);
    private float speed = 3f;
    private AudioSource boom2;
    private int rateDraw;

    // Use this for initialization
    void Start()
    {
        boom2 = GetComponent<AudioSource>();
    }


    // Update is called once per frame
    void Update()
    {
        if (ClickToStart.playing)
        {
            //This gives variable speed based on score
            speed = 3 + (0.01f * Score.scoreValue);
            // Squares home in on aPosition1 (the origin by default). Speed grows 0.01 per point:
            // at score 50, speed = 3.5 units per second.
            transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), aPosition1, speed * Time.deltaTime );
        }
    }
    #pragma warning disable 618
    void OnCollisionEnter2D(Collision2D other)
    {
        //Collides with obstacle


        if (other.gameObject.tag == "protect")
        {
            // Touching the core ends the round: the shield and every square are cleared, with a
            // particle burst for each square.
            Destroy(GameObject.FindWithTag("protect"));
            ClickToStart.playing = false;
            GameObject[] squares = GameObject.FindGameObjectsWithTag("square");

            foreach (GameObject x in squares) {
                Instantiate(Resources.Load("ParticleFab"), x.transform.position, x.transform.rotation);
                Destroy(x);
            }
            Destroy(GameObject.FindWithTag("square"));
            DeathAnimation();
            Destroy(gameObject);
            Instantiate(Resources.Load("deathSound"), new Vector2(0f, 0f), Quaternion.identity);
            // A stored 1 means never ask again. Otherwise rateDraw is 1..5, so the rating prompt
            // appears on one game over in five.
            int rate = PlayerPrefs.GetInt("rate");
            if (!rate.Equals(1))
            {
                rateDraw = Random.Range(1, 6);
            }
            if (!rate.Equals(1) && rateDraw == 2)
            {
                Instantiate(Resources.Load("totalRate"), new Vector2(-.48f, 0f), Quaternion.identity);
            }
            else
            {

                Instantiate(Resources.Load("GameOverFab"), new Vector2(0f, 0f), Quaternion.identity);
                Instantiate(Resources.Load("homeFab"), new Vector2(3.3f, -6.5f), Quaternion.identity);
                Instantiate(Resources.Load("trophyFab"), new Vector2(-3.3f, -6.5f), Quaternion.identity);
                Instantiate(Resources.Load("RetryFab"), new Vector2(0f, -6.5f), Quaternion.identity);
                Instantiate(Resources.Load("EndScoreFab"), new Vector2(0f, -8f), Quaternion.identity);
                Instantiate(Resources.Load("HighScoreFab"), new Vector2(0f, -8f), Quaternion.identity);
            }

        }
        else if (other.gameObject.tag == "shield")
        {
            // Blocked by the shield: one point, then the square is removed.
            Score.scoreValue++;
            DeathAnimation();
            Destroy(gameObject);
        }

    }
    void DeathAnimation()
    {
        Instantiate(Resources.Load("ParticleFab"), transform.position, transform.rotation);
    }
}
