using UnityEngine;
public class particle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// Removes the whole particle object, not just this component.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
