using UnityEngine;

public class privacyPolicyScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // Opens the page in the device's external browser.
        Application.OpenURL("https://www.unity3d.com/legal/privacy-policy");
    }
}
