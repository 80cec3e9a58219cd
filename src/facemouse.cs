/*
 * While playing and the mouse button is held, turns the object so its up axis points at the
 * cursor.
 */
using UnityEngine;

public class FaceMouse : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (ClickToStart.playing && Input.GetMouseButton(0))
        {
            facemouse();
        }
    }
    void facemouse()
    {

        Vector3 mousePos = Input.mousePosition;

        // Converts to world space; z is dropped below, so the aim stays flat.
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);

        Vector2 direction = new Vector2(
        mousePos.x - transform.position.x,
        mousePos.y - transform.position.y
        );

        transform.up = direction;
    }
}
