using UnityEngine;

public class deathSound : MonoBehaviour {

	AudioSource boom2;

	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this object; plays when the object starts.
		boom2 = GetComponent<AudioSource> ();
		boom2.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
