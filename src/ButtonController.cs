using UnityEngine;
 
/// <summary>
/// Raises onButtonPress with the name of the HUD-layer object the ray hits under each touch and
/// under the left mouse button.
/// </summary>
public class ButtonController : Singleton<ButtonController> {

    public delegate void ButtonPress(string name);
    public event ButtonPress onButtonPress;
    public Camera cameraToCastRays;
 
	// Use this for initialization
	void Start () {
        
	}
 
	// Update is called once per frame
	void Update () {
            // invoke for each finger on the screen
            if (Input.touchCount > 0)
            {
                // Each finger casts its own ray, so two fingers on buttons raise two events in one
                // frame.
                foreach (Touch touch in Input.touches)
                {
                    CastRay(touch.position);
                }
            }

            // invoke if mouse is clicked
            if (Input.GetMouseButton(0))
            {
                // GetMouseButton is true on every held frame, so holding a click raises the event
                // every frame.
                CastRay(Input.mousePosition);
            }
	}

	// invokes the button handles if any
	void CastRay (Vector3 position)
	{

		Ray ray = new Ray (cameraToCastRays.ScreenToWorldPoint (position), Vector3.forward);
        Debug.DrawRay(cameraToCastRays.ScreenToWorldPoint(position), Vector3.forward, Color.red, 10);
		RaycastHit hit;

		// The event fires only when something was hit and at least one handler is subscribed.
		if (Physics.Raycast (ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer ("HUD")) && onButtonPress != null) {
			onButtonPress(hit.collider.gameObject.name);
		}
	}
}
