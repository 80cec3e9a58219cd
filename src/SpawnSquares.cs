/*
 * While playing, spawns obstacles just off the screen edges at random gaps that shrink as the
 * score rises. Each Update sets the gap bounds from the score, adds frame time to a timer and,
 * once it passes A, spawns one obstacle and draws the next gap.
 */
using UnityEngine;

public class SpawnSquares : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        blip1 = GetComponent<AudioSource>();
        blip1.Play();
    }
    /// <summary>
    /// A is the current gap in seconds; C and B are the lower and upper bounds it is drawn from.
    /// </summary>
    public float A = 1F;
    public float B = 1.8F;
    public float C = 1F;

    private float timer = 0;
    //This is variables used for square directions below
    public int chance = 0;
    public float rotation = 0;
    private AudioSource blip1;

    // Update is called once per frame
    void Update()
    {
        //Spawning squares more often as score increments
        if (Score.scoreValue >= 10 && Score.scoreValue < 60)
        {
            C = .5F;
        }
        if (Score.scoreValue >= 20 && Score.scoreValue < 40)
        {
            B = 1.5F;
        }
        if (Score.scoreValue >= 40 && Score.scoreValue < 60)
        {
            B = 1.2F;
        }
        if (Score.scoreValue >= 60 && Score.scoreValue < 80)
        {
            B = 1F;
            C = .3F;
        }
        if (Score.scoreValue >= 80 && Score.scoreValue < 200)
        {
            B = .8F;
            C = .3F;
        }
        if (Score.scoreValue >= 200)
        {
            B = .5F;
            C = .3F;
        }


        if (ClickToStart.playing)
        {
            //Square direction variables below
            timer += Time.deltaTime;
            if (timer > A)
            {

                chance = Random.Range(1, 3);
                rotation = Random.Range(0, 360);

                if (chance == 1)
                {
                    // Side spawn: x is 8 or 9, and 9 flips to -9, giving the right or left edge; y
                    // spans -10..9.
                    int x = Random.Range(8, 10);
                    if (x == 9)
                    {
                        x = -9;
                    }
                    int y = Random.Range(-10, 10);
                    Instantiate(Resources.Load("ObstacleFab"), new Vector2(x, y), Quaternion.Euler(0f, 0f, rotation));

                }
                else
                {
                    // Top or bottom spawn: y 10 stays, 11 becomes -10; x spans -9..8.
                    int y = Random.Range(10, 12);
                    if (y == 11)
                    {
                        y = -10;
                    }
                    int x = Random.Range(-9, 9);
                    Instantiate(Resources.Load("ObstacleFab"), new Vector2(x, y), Quaternion.Euler(0f, 0f, rotation));
                }
                // At score 45 C is .5 and B is 1.2, so the next obstacle comes 0.5 to 1.2 seconds
                // later.
                A = Random.Range(C, B);
                timer = 0;
            }
        }
    }
}
