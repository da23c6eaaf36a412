using UnityEngine;

public class MenuManager : BasicMenu
{
    public GameObject gameMusicPrefab;
    // Use this for initialization

    void Start()
    {
        // GameMusic is created only when no object of that name exists, so menus never stack a
        // second copy.
        GameObject g = GameObject.Find("GameMusic");
        if (g == null)
        {
            GameObject a = (GameObject)Instantiate(gameMusicPrefab);
            a.name = "GameMusic";
        }  

    }

    // Update is called once per frame
    void Update()
    {
        DetectInput();
        MenuCycle();
        CheckForSelection();
    }
}
