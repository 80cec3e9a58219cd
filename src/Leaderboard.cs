using UnityEngine;
using UnityEngine.Rendering;

public class LeaderBoard : MonoBehaviour
{
    // Start is called before the first frame update
    private bool start = true;
    void Start()
    {
        // Builds the same start screen that homeScript spawns, at the same positions.
        Instantiate(Resources.Load("StartFab"), new Vector2(0f, 1.19f), Quaternion.identity);
        Instantiate(Resources.Load("pPol"), new Vector2(0f, -8.57f), Quaternion.identity);

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {
        if (!SplashScreen.isFinished)
        {
            // Taps made while Unity's splash screen is still showing stop play.
            ClickToStart.playing = false;
        }
    }
}
