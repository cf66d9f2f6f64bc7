/*
 * Measures how far the pointer moved since the previous frame while pressed, and publishes that
 * drag delta in GameVar.TouchDist for camera panning. Pointer-down events record which pointer
 * started and where.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchLookInput : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Vector2 TouchDist;
    public Vector2 PointerOld;
    protected int PointerId;
    public bool Pressed; 

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Pressed)
        {
            // A touch id that is a valid index into Input.touches supplies the position; otherwise
            // the mouse is used. Moving from (100, 50) to (110, 45) gives (10, -5).
            if (PointerId >= 0 && PointerId < Input.touches.Length)
            {
                TouchDist = Input.touches[PointerId].position - PointerOld;
                PointerOld = Input.mousePosition;
            }
            else
            {
                TouchDist = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - PointerOld; 
                PointerOld = Input.mousePosition;
            }
        }
        else
        {
            TouchDist = new Vector2();
        }



       
        // Pressed is overwritten from the mouse button every frame, so it takes effect in the next
        // frame's delta.
        if (Input.GetMouseButton(0))
        {
            Pressed = true;
        }
        else
        {
            Pressed = false;
        }


        GameVar.TouchDist = TouchDist; 
        // Resetting every frame keeps the next delta relative to this frame.
        PointerOld = Input.mousePosition;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
        PointerId = eventData.pointerId;
        PointerOld = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
}
