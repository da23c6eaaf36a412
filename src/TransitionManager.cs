/*
 * Loads a level behind a sliding transition object. LoadWithTransition records the level and
 * direction and sets EXECUTE; the next Update spawns the transition beyond one screen edge, kept
 * across loads, and switches to ON_TRANSITION. There it waits until the object reports it has
 * covered the screen and stopped, then loads the level and lets the object move on. In IDLE any
 * leftover transition is destroyed.
 */
using UnityEngine;

public class TransitionManager : MonoBehaviour
{
    public enum states {
        IDLE,
        EXECUTE,
        ON_TRANSITION
    }

    public GameObject transitionObject;
    public states state = states.IDLE;
    public string levelToLoad;
    private TransitionDirection direction;

    /// <summary>
    /// The first Awake sets instance, yet every copy is kept across scene loads.
    /// </summary>
    public static TransitionManager instance;
    public GameObject transition;


    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (state == states.EXECUTE)
        {
            if (transition != null)
            {
                Destroy(transition);
            }
            GameObject newTransition = (GameObject)Instantiate(transitionObject);
            SetCoordinates(newTransition);
            // The transition is still on screen when LoadLevel runs, so it has to survive the
            // load.
            DontDestroyOnLoad(newTransition);
            newTransition.GetComponent<TransitionObject>().direction = direction;
            transition = newTransition;
            state = states.ON_TRANSITION;
        }
        else if (state == states.ON_TRANSITION)
        {
            // The object stops itself once it covers the screen; setting canMove afterwards makes
            // this test false, so the level loads only once.
            if (transition.GetComponent<TransitionObject>().hasCoveredScreen && !transition.GetComponent<TransitionObject>().canMove)
            {
                LoadLevel();
                transition.GetComponent<TransitionObject>().canMove = true;
            }
        }
        else if (state == states.IDLE)
        {
            if (transition != null)
            {
                Destroy(transition);
            }
        }
    }

    void SetCoordinates(GameObject transitionSquare)
    {
        if (direction == TransitionDirection.FORWARD)
        {
            // Forward starts one object width right of the world x for the screen's right edge and
            // ends left of the world x for screen x -Screen.width.
            transitionSquare.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x + transitionSquare.renderer.bounds.size.x, 1, -5);
            transitionSquare.GetComponent<TransitionObject>().finalPosition = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width, 0, 0)).x - transitionSquare.renderer.bounds.size.x / 1.2f, 1, -10);
        }
        else if (direction == TransitionDirection.BACKWARDS)
        {
            // Backwards mirrors this, but starts only half an object width beyond its edge.
            transitionSquare.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width, 0, 0)).x - transitionSquare.renderer.bounds.size.x / 2, 1, -5);
            transitionSquare.GetComponent<TransitionObject>().finalPosition = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x + transitionSquare.renderer.bounds.size.x / 1.2f, 1, -10);
        }
    }

    public void LoadLevel() {
        Debug.Log("LOADING " + levelToLoad);
        Application.LoadLevel(levelToLoad);
    }

    /// <summary>
    /// Only records the request; the work happens in later Updates.
    /// </summary>
    public void LoadWithTransition(string levelName, TransitionDirection myDirection) {
        state = states.EXECUTE;
        levelToLoad = levelName;
        direction = myDirection;
    }

}
