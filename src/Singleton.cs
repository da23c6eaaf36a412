using UnityEngine;

/// <summary>
/// Base for a component used through one live copy: GetInstance finds it in the level when none is
/// held or the held one was destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<T>();
        }
        return instance;
    }
}
