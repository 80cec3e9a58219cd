using UnityEngine;

public class ShieldScript : MonoBehaviour
{
    private AudioSource boom1;
    // Start is called before the first frame update
    void Start()
    {
        boom1 = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    //Collides with shield 
    void OnCollisionEnter2D(Collision2D col)
    {
        // Only objects tagged "square" trigger the shield sound.
        if (col.gameObject.tag == ("square"))
        {
            boom1.Play();
        }

    }
}
