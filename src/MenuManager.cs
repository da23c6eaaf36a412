using UnityEngine;

public class MenuManager : BasicMenu
{
    public GameObject gameMusicPrefab;
    // Use this for initialization

    void Start()
    {
        // GameMusic is created only when no object of that name exists, so menus never stack a
        // second copy.
        if (GameObject.Find("GameMusic") == null)
        {
            GameObject gameMusic = (GameObject)Instantiate(gameMusicPrefab);
            gameMusic.name = "GameMusic";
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
