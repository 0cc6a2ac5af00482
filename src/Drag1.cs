using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// The mouse callbacks need a collider on the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    // Events
    public event Action ActionDownEvent;
    /// <summary>
    /// Raised before the Topping clamp, so listeners see the unclamped position.
    /// </summary>
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    // Global Variables...
    private Vector3 screenPoint;
    /// <summary>
    /// Same grab offset as in Drag.
    /// </summary>
    private Vector3 offset;

    // Method when Mouse click is down..(With the help of Events)
    void OnMouseDown()
    {
        // Give same position to this.gameobject and screen point...
        offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Mouse imh=age will hide form screen when Drag.cs is working...
        Cursor.visible = false;
        // Event calling
        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    // Method when Mouse Drag..(With the help of Events)
    void OnMouseDrag()
    {
        // Take screenPoint from function
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Transform world position to screenPoint
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Follow mouse position according to screen point 
        transform.position = curPosition;

        if (ActionMoveEvent != null)
            ActionMoveEvent();
        // Toppings are held inside x in [-0.7, 0.63] and y in [0.9, 2.26]. Example: (1.0, 3.0)
        // becomes (0.63, 2.26). Writing a Vector2 also sets z to 0. Nothing returns the object on
        // release, so it stays where it was dropped.
        if (this.gameObject.tag == "Topping")
        {
            if (this.gameObject.transform.position.x < -0.7f)
            {
                this.gameObject.transform.position = new Vector2(-0.7f, this.gameObject.transform.position.y);
            }
            if (this.gameObject.transform.position.x > 0.63f)
            {
                this.gameObject.transform.position = new Vector2(0.63f, this.gameObject.transform.position.y);
            }
            if (this.gameObject.transform.position.y > 2.26f)
            {
                this.gameObject.transform.position = new Vector2(this.gameObject.transform.position.x, 2.26f);
            }
            if (this.gameObject.transform.position.y < 0.9f)
            {
                this.gameObject.transform.position = new Vector2(this.gameObject.transform.position.x, 0.9f);
            }
        }
    }
    // Method when Mouse Key comes to Up Position..(With the help of Events)
    void OnMouseUp()
    {
        // Mouse image visibility on
        Cursor.visible = true;
        // Method calling for OnMouseUp
        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
