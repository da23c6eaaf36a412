using UnityEngine;

/// <summary>
/// Keeps this object alive across level loads from its first Start.
/// </summary>
public class PersistentObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
