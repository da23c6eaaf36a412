/*
 * Slides the transition toward finalPosition each frame. When it crosses world x 0 in its
 * direction it sets hasCoveredScreen and stops, waiting for the manager to set canMove again;
 * hasCoveredScreen keeps that stop from happening twice.
 */
using UnityEngine;

public class TransitionObject : MonoBehaviour {

    public Vector3 finalPosition;
    public TransitionDirection direction;
    public float transitionLifetime;
    public float lerpStep;
    public float mylerp;
    private float transitionTimer = 0;
    public bool hasCoveredScreen = false;
    public bool canMove = true;
   

	// Update is called once per frame
	void Update () {
        if (transform.position.x != finalPosition.x && canMove) {
            // Closing a fraction of the gap each frame slows it near the target; e.g. lerpStep 5
            // at 60 fps closes about 8% per frame.
            transform.position = Vector2.Lerp(transform.position, finalPosition, lerpStep * Time.deltaTime);

            if (direction == TransitionDirection.FORWARD && transform.position.x <= 0 && !hasCoveredScreen)
            {
                hasCoveredScreen = true;
                canMove = false;
            }
            else if (direction == TransitionDirection.BACKWARDS && transform.position.x >= 0 && !hasCoveredScreen)
            {
                hasCoveredScreen = true;
                canMove = false;
            }
        }
	}
}
