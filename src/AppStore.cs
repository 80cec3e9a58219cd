/*
 * On click, sets the "rate" PlayerPref to 1, opens the store page, removes this object and every
 * "rate"-tagged object, then spawns the game-over screen from Resources prefabs.
 */
using UnityEngine;

public class AppStore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnMouseDown () {
		PlayerPrefs.SetInt ("rate", 1);
		Application.OpenURL ("market://details?id=com.ZalriZa.Protect");
		// Destroy takes effect at the end of the frame, so the rest of this method still runs.
		Destroy (gameObject);
		GameObject[] ratePrompts = GameObject.FindGameObjectsWithTag ("rate");
		foreach (GameObject ratePrompt in ratePrompts) {
			Destroy (ratePrompt);
		}
		Instantiate (Resources.Load ("GameOverFab"), new Vector2 (0f, 0f), Quaternion.identity);
		// Home, trophy and retry form one row at y -6.5, at x 3.3, -3.3 and 0.
		Instantiate (Resources.Load ("homeFab"), new Vector2 (3.3f, -6.5f), Quaternion.identity);
		Instantiate (Resources.Load ("trophyFab"), new Vector2 (-3.3f, -6.5f), Quaternion.identity);
		Instantiate (Resources.Load ("RetryFab"), new Vector2 (0f, -6.5f), Quaternion.identity);
		Instantiate (Resources.Load ("EndScoreFab"), new Vector2 (0f, -8f), Quaternion.identity);
		Instantiate (Resources.Load ("HighScoreFab"), new Vector2 (0f, -8f), Quaternion.identity);
	}
}
