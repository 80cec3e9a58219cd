using UnityEngine;
using UnityEngine.UI;
public class EndScore : MonoBehaviour
{
    Text Endscore;



    // Start is called before the first frame update
    void Start()
    {
        Endscore = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so it always tracks Score.scoreValue.
        Endscore.text = "Score: " + Score.scoreValue;
    }
}
